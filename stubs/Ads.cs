// Stand-in for the ConsoliAds ad SDK (ConsoliAds, namespace ConsoliDLL): no ad network here, so it
// prints the slots that it is asked for, and a rewarded video shown completes at once.
using System;
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds ();
	public static event Action onRewardedVideoAdCompletedEvent;

	public void ShowBanner (int slot)
	{
		Debug.Log ("ad banner " + slot);
	}

	public void ShowInterstitial (int slot)
	{
		Debug.Log ("ad interstitial " + slot);
	}

	public void LoadRewarded (int slot)
	{
		Debug.Log ("ad load rewarded " + slot);
	}

	public void ShowRewardedVideo (int slot)
	{
		Debug.Log ("ad rewarded video " + slot);
		onRewardedVideoAdCompletedEvent?.Invoke ();
	}
}

namespace ConsoliDLL
{
	class Namespace
	{
	}
}
