// Stand-in for the GameAnalytics SDK: a plain stand-in of the analytics service; each event asked of it is logged,
// nothing is sent anywhere.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Start, Complete, Fail }

	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName)
		{
			Debug.Log("[GameAnalytics] NewDesignEvent " + eventName);
		}

		public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
		{
			Debug.Log("[GameAnalytics] NewProgressionEvent " + status + " " + Join(progression01, progression02, progression03) + " score " + score);
		}

		static string Join(string progression01, string progression02, string progression03)
		{
			string text = progression01;
			if (progression02 != null) text += ":" + progression02;
			if (progression03 != null) text += ":" + progression03;
			return text;
		}
	}
}
