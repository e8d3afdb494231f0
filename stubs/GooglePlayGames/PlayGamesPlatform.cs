// Stand-in for the Google Play Games plug-in (GooglePlayGames.PlayGamesPlatform and the
// Multiplayer Invitation type). The games service is not rebuilt: this records what was asked and
// answers as a device without the service would (sign-in and reports fail).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance = new PlayGamesPlatform ();
		/// <summary>Every call the game made, in order, e.g. "ReportScore 100 board".</summary>
		public List<string> asked = new List<string> ();

		public static PlayGamesPlatform Activate ()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate (Action<bool> callback)
		{
			asked.Add ("Authenticate");
			callback (false);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			asked.Add ("ReportScore " + score + " " + board);
			callback (false);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			asked.Add ("ReportProgress " + achievementID + " " + progress);
			callback (false);
		}

		public void LoadScores (string leaderboardID, Action<IScore[]> callback)
		{
			asked.Add ("LoadScores " + leaderboardID);
			callback (new IScore[0]);
		}

		public void ShowAchievementsUI ()
		{
			asked.Add ("ShowAchievementsUI");
		}

		public void ShowLeaderboardUI ()
		{
			asked.Add ("ShowLeaderboardUI");
		}

		public void ShowLeaderboardUI (string leaderboardId)
		{
			asked.Add ("ShowLeaderboardUI " + leaderboardId);
		}

		public ILeaderboard CreateLeaderboard ()
		{
			asked.Add ("CreateLeaderboard");
			return new Leaderboard ();
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}
