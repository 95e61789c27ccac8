// Stand-in for the ad SDK: the call only logs itself; no ad is shown.
using UnityEngine;

public static class AdMob
{
	public static void showInterstitial()
	{
		Debug.Log("AdMob.showInterstitial");
	}
}
