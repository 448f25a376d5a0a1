// Stand-in for the Google Play Games plug-in (sign-in, leaderboards, achievements): a plain stand-in of the service.
// Every call is logged; sign-in answers true with a local player; scores (the best per player) and achievement
// progress are kept in memory for this run; nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		internal const string LocalPlayerId = "local-player";
		static PlayGamesPlatform instance;
		readonly PlayerProfile player = new PlayerProfile(LocalPlayerId, "Player");
		readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get { if (instance == null) instance = new PlayGamesPlatform(); return instance; }
		}

		public static PlayGamesPlatform Activate()
		{
			Log("Activate");
			Social.Active = Instance;
			return Instance;
		}

		internal static void Log(string text)
		{
			Debug.Log("[PlayGames] " + text);
		}

		public ILocalUser localUser { get { return player; } }

		internal void SignIn(Action<bool> callback)
		{
			player.authenticated = true;
			Log("Authenticate: signed in as " + player.userName + " (" + player.id + ")");
			if (callback != null) callback(true);
		}

		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			Log("LoadUsers " + string.Join(",", userIDs));
			callback(userIDs.Select(id => id == LocalPlayerId ? player : new PlayerProfile(id, id)).ToArray<IUserProfile>());
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool done = player.authenticated;
			if (done)
			{
				Dictionary<string, long> scores;
				if (!boards.TryGetValue(board, out scores)) boards[board] = scores = new Dictionary<string, long>();
				long best;
				if (!scores.TryGetValue(LocalPlayerId, out best) || score > best) scores[LocalPlayerId] = score;
			}
			Log("ReportScore " + score + " to " + board + (done ? "" : ": not signed in"));
			if (callback != null) callback(done);
		}

		public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
			LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			// start, collection and timeSpan only reach the log; the plug-in uses them to choose
			// which scores are returned.
			IScore[] ranked = Ranked(leaderboardId);
			LeaderboardScoreData data = new LeaderboardScoreData();
			data.Valid = true;
			data.Scores = ranked.Take(rowCount).ToArray();
			data.PlayerScore = ranked.FirstOrDefault(s => s.userID == LocalPlayerId) ?? new LeaderboardScore(LocalPlayerId, 0, 0);
			Log("LoadScores " + leaderboardId + " " + start + " " + collection + " " + timeSpan + ": " + data.Scores.Length + " of " + ranked.Length);
			callback(data);
		}

		IScore[] Ranked(string board)
		{
			Dictionary<string, long> scores;
			if (!boards.TryGetValue(board, out scores)) return new IScore[0];
			return scores.OrderByDescending(s => s.Value).Select((s, i) => (IScore)new LeaderboardScore(s.Key, s.Value, i + 1)).ToArray();
		}

		/// <summary>
		/// With no id the plug-in opens its list of all leaderboards; this stub instead logs each
		/// leaderboard that holds scores.
		/// </summary>
		public void ShowLeaderboardUI()
		{
			foreach (string board in boards.Keys.ToArray()) ShowLeaderboardUI(board);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Log("ShowLeaderboardUI " + leaderboardId + ": " + string.Join(", ", Ranked(leaderboardId).Select(s => s.rank + ". " + s.userID + " " + s.value)));
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool done = player.authenticated;
			if (done)
			{
				double before;
				achievements.TryGetValue(achievementID, out before);
				achievements[achievementID] = Math.Max(before, progress);
			}
			Log("ReportProgress " + achievementID + " " + progress + (!done ? ": not signed in" : progress >= 100 ? ": unlocked" : ""));
			if (callback != null) callback(done);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			Log("LoadAchievements: " + achievements.Count);
			// Each entry is an empty record with no id or progress, whereas the plug-in returns
			// each achievement's id and completion.
			callback(achievements.Select(a => (IAchievement)new PlayerAchievement()).ToArray());
		}
	}
}
