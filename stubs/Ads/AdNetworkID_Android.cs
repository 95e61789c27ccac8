// Stand-in for the ad SDK: each call only logs itself; no ad is shown and no connection is made.
using UnityEngine;

public static class AdNetworkID_Android
{
	public static void ShowChartboostAd(string location)
	{
		Debug.Log("AdNetworkID_Android.ShowChartboostAd " + location);
	}

	public static void ShowADMobBanner()
	{
		Debug.Log("AdNetworkID_Android.ShowADMobBanner");
	}

	public static void LoadAdNetworks()
	{
		Debug.Log("AdNetworkID_Android.LoadAdNetworks");
	}

	public static void LoadMainMenuAd()
	{
		Debug.Log("AdNetworkID_Android.LoadMainMenuAd");
	}

	public static void ShowHeyzapAd()
	{
		Debug.Log("AdNetworkID_Android.ShowHeyzapAd");
	}
}
