// Stand-in for the Google Play Games plug-in: the player, score and achievement records of the stand-in service,
// the leaderboard query's answer and options, and the plug-in's log switch.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	internal class PlayerProfile : ILocalUser
	{
		public PlayerProfile(string id, string userName)
		{
			this.id = id;
			this.userName = userName;
		}

		public string id { get; private set; }
		public string userName { get; private set; }
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			PlayGamesPlatform.Instance.SignIn(callback);
		}
	}

	internal class LeaderboardScore : IScore
	{
		public LeaderboardScore(string userID, long value, int rank)
		{
			this.userID = userID;
			this.value = value;
			this.rank = rank;
		}

		public string userID { get; private set; }
		public long value { get; private set; }
		public int rank { get; private set; }
	}

	internal class PlayerAchievement : IAchievement
	{
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart { TopScores }

	public enum LeaderboardCollection { Public }

	public enum LeaderboardTimeSpan { AllTime }

	public class LeaderboardScoreData
	{
		public bool Valid;
		public IScore[] Scores;
		public IScore PlayerScore;
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Logger
	{
		public static bool DebugLogEnabled { get; set; }
	}
}
