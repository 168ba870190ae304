// Stand-in for the Google Play Games plug-in: one in-memory service with what GPSManager calls
// (sign in, achievements, increments, leaderboard scores, the two UIs, one saved game).
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public static class PlayGamesService
	{
		static readonly HashSet<string> unlocked = new HashSet<string>();
		static readonly Dictionary<string, int> increments = new Dictionary<string, int>();
		static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		static byte[] savedGame;

		public static bool isSignedIn { get; private set; }
		public static IReadOnlyCollection<string> Unlocked { get { return unlocked; } }
		public static IReadOnlyDictionary<string, int> Increments { get { return increments; } }
		/// <summary>The last score posted to each leaderboard.</summary>
		public static IReadOnlyDictionary<string, long> Scores { get { return scores; } }

		static PlayGamesService()
		{
			EngineHost.resetting += () => { unlocked.Clear(); increments.Clear(); scores.Clear(); savedGame = null; isSignedIn = false; };
		}

		public static void SignIn() { isSignedIn = true; }
		public static void UnlockAchievement(string id) { unlocked.Add(id); }
		public static void IncrementAchievement(string id, int steps) { increments.TryGetValue(id, out int n); increments[id] = n + steps; }
		public static void ReportScore(string id, long score) { scores[id] = score; }
		public static void ShowAchievementsUI() { Debug.Log("Play Games: achievements UI shown"); }
		public static void ShowLeaderboardUI() { Debug.Log("Play Games: leaderboards UI shown"); }
		public static void WriteSavedGame(byte[] data) { savedGame = (byte[])data.Clone(); }
		/// <summary>The saved game, or null when none was written.</summary>
		public static byte[] ReadSavedGame() { return savedGame; }
	}
}
