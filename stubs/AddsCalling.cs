// Stand-in for the ad network call: the request is logged; no ad is shown and nothing is granted.
using UnityEngine;

public static class AddsCalling {
	public static void RewardedVideo()
	{
		Debug.Log("Rewarded video requested");
	}
}
