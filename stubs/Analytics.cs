// Stand-in for the analytics SDKs (GA_Analytics, GameAnalyticsSDK): no service here, so each call
// prints what it would send.
using UnityEngine;

public static class GA_Analytics
{
	public static void LogScreen (string screen)
	{
		Debug.Log ("analytics screen " + screen);
	}

	public static void LogEvent (string category, string action, int value)
	{
		Debug.Log ("analytics event " + category + " " + action + " " + value);
	}
}

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Start, Complete, Fail }

	public static class GameAnalytics
	{
		public static void NewProgressionEvent (GAProgressionStatus status, string progression)
		{
			Debug.Log ("analytics progression " + status + " " + progression);
		}
	}
}
