/*
 * Static calls into Unity's Social API. Sign-in saves its success result in HasLogIn, and
 * achievements are reported at 100 percent progress, which completes them.
 */
using UnityEngine;

public class PlayServicesManager
{
	public static void SignIn()
	{
		Social.localUser.Authenticate((bool success) => {
			PreferenceManager.HasLogIn = success;
			Debug.Log("PlayServicesManager: SignIn " + success);
		});
	}

	public static bool isSignedIN()
	{
		return Social.localUser.authenticated;
	}

	public static void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	public static void UnlockAchievement(string achievementId)
	{
		Social.ReportProgress(achievementId, 100.0, (bool success) => {
			Debug.Log("PlayServicesManager: UnlockAchievement " + achievementId + " " + success);
		});
	}
}
