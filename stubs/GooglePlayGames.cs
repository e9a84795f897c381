// Stand-in for the Play Games plugin, a sign-in service: a local player signs in at once, and the
// achievements and best leaderboard scores reported while signed in are kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public HashSet<string> achievements = new HashSet<string>();
		public Dictionary<string, long> scores = new Dictionary<string, long>();
		bool signedIn;

		public static void Activate() => Debug.Log("Play Games activated");

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			callback(true);
		}

		public bool IsAuthenticated() => signedIn;

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (signedIn && progress >= 100)
				achievements.Add(achievementID);
			callback(signedIn);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn && (!scores.ContainsKey(board) || scores[board] < score))
				scores[board] = score;
			callback(signedIn);
		}

		public void ShowAchievementsUI() => Debug.Log("Achievements: " + string.Join(", ", achievements));
		public void ShowLeaderboardUI() => Debug.Log("Leaderboard: " + string.Join(", ", scores));
	}
}
