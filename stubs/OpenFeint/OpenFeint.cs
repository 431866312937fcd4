// Stand-in for the OpenFeint plug-in (achievements and leaderboards service), which can't be had.
// It keeps the unlocks and the scores on this machine and answers as the service would.
using System;
using System.Collections.Generic;
using UnityEngine.Native;

namespace OpenFeint
{
	/// <summary>The settings the game hands to Initialize.</summary>
	public class env
	{
		public env(string key, string secret, string gameName, object options) {}
	}

	public static class OpenFeintURL
	{
		public static string URLForUserGameSpecificSettings = "";
	}

	public static class OpenFeint
	{
		internal static env settings;
		internal static bool Initialized { get { return settings != null; } }
		static readonly NativeSettings _nativeSettings = new NativeSettings();

		public static void Initialize(env initSettings)
		{
			settings = initSettings;
			Console.WriteLine("OpenFeint: initialized");
		}

		public static NativeSettings Settings() { return _nativeSettings; }

		/// <summary>Forgets the unlocks, the boards and the initialisation.</summary>
		public static void Reset()
		{
			settings = null;
			NativeAchievement.unlocked.Clear();
			NativeScore.boards.Clear();
			NativeScore._lastRank.Clear();
			NativeNotifications.dashboardLaunches = 0;
		}
	}
}

namespace UnityEngine.Native
{
	public class NativeSettings {}

	public static class NativeNotifications
	{
		public static int dashboardLaunches;

		public static void LaunchDashboard()
		{
			dashboardLaunches++;
			Console.WriteLine("OpenFeint: dashboard");
		}

		public static void RankingNotification(string leaderboardId, int rank)
		{
			Console.WriteLine("OpenFeint: board " + leaderboardId + " rank " + rank);
		}
	}

	public class NativeAchievement
	{
		/// <summary>The achievements unlocked, in the order they were.</summary>
		public static readonly List<string> unlocked = new List<string>();
		readonly string _id;
		public Action OnSuccess;
		public Action<string> OnFailure;

		public NativeAchievement(string achievementId) { _id = achievementId; }

		public void Unlock()
		{
			if (!global::OpenFeint.OpenFeint.Initialized)
			{
				if (OnFailure != null) OnFailure("OpenFeint is not initialized");
				return;
			}
			if (!unlocked.Contains(_id))
			{
				unlocked.Add(_id);
				Console.WriteLine("OpenFeint: achievement " + _id + " unlocked");
			}
			if (OnSuccess != null) OnSuccess();
		}
	}

	public class NativeScore
	{
		/// <summary>Each board's scores, in the order they came.</summary>
		public static readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();
		internal static readonly Dictionary<string, int> _lastRank = new Dictionary<string, int>();
		readonly long _score;
		readonly string _displayText, _leaderboardId;
		public Action<int> OnSuccess;
		public Action<string> OnFailure;
		public Action<int, int> OnRankChange;

		public NativeScore(long score, double blob, string leaderboardId) : this(score, score.ToString(), (long)blob, leaderboardId) {}

		public NativeScore(long score, string displayText, long blob, string leaderboardId)
		{
			_score = score; _displayText = displayText; _leaderboardId = leaderboardId;
		}

		/// <summary>Records the score; its rank is one more than the number of higher scores on the board.</summary>
		public void Submit()
		{
			if (!global::OpenFeint.OpenFeint.Initialized)
			{
				if (OnFailure != null) OnFailure("OpenFeint is not initialized");
				return;
			}
			List<long> board;
			if (!boards.TryGetValue(_leaderboardId, out board)) boards[_leaderboardId] = board = new List<long>();
			board.Add(_score);
			int rank = 1;
			foreach (long s in board) if (s > _score) rank++;
			Console.WriteLine("OpenFeint: board " + _leaderboardId + " score " + _displayText + " rank " + rank);
			int oldRank;
			bool moved = _lastRank.TryGetValue(_leaderboardId, out oldRank) && oldRank != rank;
			_lastRank[_leaderboardId] = rank;
			if (OnSuccess != null) OnSuccess(rank);
			if (moved && OnRankChange != null) OnRankChange(oldRank, rank);
		}
	}
}
