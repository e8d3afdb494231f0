// Stand-in for the game engine's social API (Social and UnityEngine.SocialPlatforms): the active
// platform is by default a local one that keeps reported scores and progress in memory, as the
// engine does outside a device.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate (Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; }
		string formattedValue { get; }
		DateTime date { get; }
	}

	public interface ILeaderboard
	{
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void LoadScores (string leaderboardID, Action<IScore[]> callback);
		void ShowAchievementsUI ();
		void ShowLeaderboardUI ();
		ILeaderboard CreateLeaderboard ();
	}

	public class Score : IScore
	{
		public string leaderboardID;
		public long value;
		public string userID { get; set; }
		public string formattedValue { get { return value.ToString (); } }
		public DateTime date { get; set; }
	}

	public class Leaderboard : ILeaderboard
	{
	}

	/// <summary>The engine's platform outside a device: one local user, scores and progress kept in memory.</summary>
	public class Local : ISocialPlatform, ILocalUser
	{
		public bool authenticated;
		public List<Score> scores = new List<Score> ();
		public Dictionary<string, double> progress = new Dictionary<string, double> ();
		public List<string> shown = new List<string> ();

		public ILocalUser localUser { get { return this; } }

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			callback (true);
		}

		/// <summary>
		/// Scores are kept for any board id, and the callback gets true, even before Authenticate
		/// has run. Unity's Local platform instead refuses a score until the user is authenticated
		/// and fails on an unknown leaderboard.
		/// </summary>
		public void ReportScore (long score, string board, Action<bool> callback)
		{
			scores.Add (new Score { leaderboardID = board, value = score, userID = "0", date = DateTime.Now });
			callback (true);
		}

		public void ReportProgress (string achievementID, double value, Action<bool> callback)
		{
			progress [achievementID] = value;
			callback (true);
		}

		public void LoadScores (string leaderboardID, Action<IScore[]> callback)
		{
			callback (scores.Where (s => s.leaderboardID == leaderboardID).ToArray ());
		}

		public void ShowAchievementsUI ()
		{
			shown.Add ("achievements");
		}

		public void ShowLeaderboardUI ()
		{
			shown.Add ("leaderboard");
		}

		public ILeaderboard CreateLeaderboard ()
		{
			return new Leaderboard ();
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active = new Local ();

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Active.ReportScore (score, board, callback);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress (achievementID, progress, callback);
		}

		public static void LoadScores (string leaderboardID, Action<IScore[]> callback)
		{
			Active.LoadScores (leaderboardID, callback);
		}

		public static void ShowAchievementsUI ()
		{
			Active.ShowAchievementsUI ();
		}

		public static void ShowLeaderboardUI ()
		{
			Active.ShowLeaderboardUI ();
		}

		public static ILeaderboard CreateLeaderboard ()
		{
			return Active.CreateLeaderboard ();
		}
	}
}
