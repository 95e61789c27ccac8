// Stand-in for the ad SDK: the call only logs itself; no mail is sent.
using UnityEngine;

public static class AdNetwork
{
	public static void SendFeedbackMail()
	{
		Debug.Log("AdNetwork.SendFeedbackMail");
	}
}
