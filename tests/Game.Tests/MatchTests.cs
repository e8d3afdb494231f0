/*
 * Plays whole matches or single events through the Match helpers and checks what the player sees.
 * This covers alternating turns and the game-over score, keeper dives by drag or by zone, goal and
 * save rewards with their achievements, the game-over screen and its buttons, win and loss streak
 * achievements, and pausing. Each test begins with Match.Start. PlayerPrefs values set after that
 * call are the inputs the assertions are measured against.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
	[Fact]
	public void AShootoutAlternatesTurnsScoresEachSideAndEndsOnTheGameOverScreen ()
	{
		_FoolBallManager fm = Match.Start ();
		// Play is given a callback that does nothing and returns one string per kick, starting
		// "computer " or "you ". Ten kicks are expected with the computer first, and the goal
		// strings must match each side's score.
		var kicks = Program.Play (fm, s => { });
		Assert.Equal (10, kicks.Count);
		Assert.All (kicks.Where ((k, i) => i % 2 == 0), k => Assert.StartsWith ("computer ", k));
		Assert.All (kicks.Where ((k, i) => i % 2 == 1), k => Assert.StartsWith ("you ", k));
		Assert.Equal (kicks.Count (k => k.StartsWith ("you Goal")), fm.ScorePlayer);
		Assert.Equal (kicks.Count (k => k.StartsWith ("computer Goal")), fm.ScoreAI);
		GameObject over = GameObject.FindWithTag ("gameover");
		// The OverScore text is the player score, " - ", then the AI score.
		Assert.Equal (fm.ScorePlayer + " - " + fm.ScoreAI, over.transform.Find ("OverScore").GetComponent<GUIText> ().text);
	}

	[Fact]
	public void KeepersDiveByThePlayersDragOrByTheZoneTheBallEntersAndTheirReachFollowsDifficulty ()
	{
		_FoolBallManager fm = Match.Start (3, 9);
		// Against team 9, the first capsule under the keeper has radius 0.14 while IsPlayerTurn is
		// true and 0.26 on the other turn. These are the level-6 values from MatchRuleTests.
		CapsuleCollider body = fm.GoalKeeper.GetComponentsInChildren<CapsuleCollider> () [0];
		Match.Until (() => fm.IsPlayerTurn && fm.IsGoalKeeperMove);
		Assert.Equal (0.14f, body.radius);
		Camera cam = GameObject.Find ("Camera_GoalKeeper").GetComponent<Camera> ();
		// A drag from screen point (640, 360) to where Camera_GoalKeeper sees Zone_a_lowerright is
		// expected to start the "ch_mid_d_r" dive.
		GamePlayScene.Swipe (new Vector2 (640, 360), Host.ScreenPoint (GameObject.Find ("Zone_a_lowerright"), cam), 3);
		Assert.Equal ("ch_mid_d_r", fm.GoalKeeper.GetComponent<Animation> ().playing);

		Match.Until (() => fm.isCanSwipe && !fm.IsPlayerTurn && GameObject.FindWithTag ("football") != null);
		Assert.Equal (0.26f, body.radius);
		GameObject ball = GameObject.FindWithTag ("football");
		// Moving the live ball into Zone_a_highleft is expected, 0.04 s later, to retag it
		// "footballx" and start "ch_high_l".
		ball.transform.position = GameObject.Find ("Zone_a_highleft").transform.position;
		EngineHost.Advance (0.04f);
		Assert.Equal ("footballx", ball.tag);
		Assert.Equal ("ch_high_l", fm.GoalKeeper.GetComponent<Animation> ().playing);
	}
}

public class MatchRewardTests
{
	[Fact]
	public void AGoalAndASavePayTheirRewardsAndTheFirstOfEachUnlocksItsAchievementOnce ()
	{
		_FoolBallManager fm = Match.Start ();
		EngineHost.Advance (0.1f);
		// Starting from 100 coins, the goal is expected to give LeagueScore and CurrentPoints 200,
		// CurrentGold 10, TotalCoins 110 and Ach_Trainee 1. The save then adds 100, 100, 5 and 5,
		// giving 300, 300, 15 and 115.
		PlayerPrefs.SetInt ("TotalCoins", 100);
		fm.IsPlayerTurn = false;
		Match.BallHits (fm, "goal");
		Assert.Equal ("Goal", Match.Message ());
		Assert.Equal (new[] { 200, 200, 10, 110, 1 }, new[] { "LeagueScore", "CurrentPoints", "CurrentGold", "TotalCoins", "Ach_Trainee" }.Select (PlayerPrefs.GetInt));
		Assert.True (fm.AchievementObj.activeSelf);
		Assert.Equal ("Trainee", fm.AchievementText.text);

		fm.IsPlayerTurn = true;
		Match.BallHits (fm, "goalkeeper");
		Assert.Equal ("Saved", Match.Message ());
		Assert.Equal (new[] { 300, 300, 15, 115, 1 }, new[] { "LeagueScore", "CurrentPoints", "CurrentGold", "TotalCoins", "Ach_BuddingKeeper" }.Select (PlayerPrefs.GetInt));
		Assert.Equal ("Budding Keeper", fm.AchievementText.text);
	}

	[Fact]
	public void TheFifthGoalAndFifthSaveUnlockTheirAchievementsAndNoneIsShownTwice ()
	{
		_FoolBallManager fm = Match.Start ();
		EngineHost.Advance (0.1f);
		// With both counts at 4, the next goal and the next save are the fifth of each.
		PlayerPrefs.SetInt ("GoalCount", 4);
		PlayerPrefs.SetInt ("GoalSaved", 4);
		fm.IsPlayerTurn = false;
		Match.BallHits (fm, "goal");
		Assert.Equal ("Penalty Expert", fm.AchievementText.text);
		fm.IsPlayerTurn = true;
		Match.BallHits (fm, "goalkeeper");
		Assert.Equal ("Super Goalie", fm.AchievementText.text);

		// The text is cleared and GoalCount is put back to 4 so the fifth goal happens again.
		// Because Ach_PenaltyExpert is already 1, the text is expected to stay empty.
		fm.AchievementText.text = "";
		PlayerPrefs.SetInt ("GoalCount", 4);
		fm.IsPlayerTurn = false;
		Match.BallHits (fm, "goal");
		Assert.Equal ("", fm.AchievementText.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("Ach_PenaltyExpert"));
	}
}

public class GameOverTests
{
	[Fact]
	public void TheGameOverScreenShowsTheResultAndItsButtonsGoHomeOrRestart ()
	{
		_FoolBallManager fm = Match.Start (3, 9);
		EngineHost.Advance (0.1f);
		PlayerPrefs.SetInt ("CurrentGold", 30);
		PlayerPrefs.SetInt ("CurrentPoints", 500);
		// A 2–1 win for team 3 over team 9 is expected to show "Won", BRAZIL against ITALY, and
		// flags 3 and 9. The earn message repeats the CurrentGold 30 and CurrentPoints 500 stored
		// just before.
		Match.Regulation (fm, 2, 1);
		_GameOver over = GameObject.FindWithTag ("gameover").GetComponent<_GameOver> ();
		Assert.Equal ("Won", over.GameStatus.texture.name);
		Assert.Equal ("2 - 1", over.TextScoreDisplay.text);
		Assert.Equal ("BRAZIL", over.NamePlayerText.text);
		Assert.Equal ("ITALY", over.NameAIText.text);
		Assert.Equal ("Flag3", over._FlagPlayer.texture.name);
		Assert.Equal ("Flag9", over._FlagAI.texture.name);
		Assert.Equal ("You earned 30 coins and 500 points", over.EarnMessage.text);
		// Restart is expected to load GamePlay, and Home on a lost match to load UI.
		Match.Tap (over.BtnRestart);
		Assert.Equal ("GamePlay", Application.loadedLevelName);

		fm = Match.Start ();
		EngineHost.Advance (0.1f);
		Match.Regulation (fm, 0, 1);
		over = GameObject.FindWithTag ("gameover").GetComponent<_GameOver> ();
		Assert.Equal ("Lost", over.GameStatus.texture.name);
		Match.Tap (over.BtnHome);
		Assert.Equal ("UI", Application.loadedLevelName);
	}

	/// <summary>
	/// Each row stores earlier win and loss counts, plays one more result, and names the
	/// achievement key expected to be set to 1 along with its shown text. For example, 2 stored
	/// wins plus a 1–0 win unlock Striker.
	/// </summary>
	[Theory]
	[InlineData (2, 0, 1, 0, "Ach_Striker", "Striker")]
	[InlineData (9, 0, 1, 0, "Ach_StarStriker", "Star Striker")]
	[InlineData (14, 0, 1, 0, "Ach_ElitePlayer", "Elite Player")]
	[InlineData (0, 2, 0, 1, "Ach_Newbie", "Newbie")]
	public void LeagueNextCountsWinAndLossStreaksForTheirAchievements (int wins, int losses, int playerGoals, int aiGoals, string key, string shown)
	{
		_FoolBallManager fm = Match.Start ();
		EngineHost.Advance (0.1f);
		PlayerPrefs.SetInt ("WinMatchCount", wins);
		PlayerPrefs.SetInt ("LoseMatchCount", losses);
		Match.Regulation (fm, playerGoals, aiGoals);
		Match.Tap (GameObject.FindWithTag ("gameover").GetComponent<_GameOver> ().BtnNext);
		EngineHost.Advance (2.1f);
		Assert.Equal (1, PlayerPrefs.GetInt (key));
		Assert.Equal (shown, fm.AchievementText.text);
		// After Next and 2.1 s, the counter for the opposite result is expected to be 0.
		Assert.Equal (0, PlayerPrefs.GetInt (playerGoals > aiGoals ? "LoseMatchCount" : "WinMatchCount"));
	}
}

public class PauseTests
{
	[Fact]
	public void PauseStopsTimeResumeRestartsItAndHomeAsksTheAdAndLeaves ()
	{
		_FoolBallManager fm = Match.Start ();
		EngineHost.Advance (0.1f);
		// Pausing sets timeScale to 0, and Time.time must not move across a 1 s advance. Resume
		// restores 1 and removes the PauseMenu clone.
		Match.Tap (fm.pauseBtn);
		EngineHost.Advance (0.02f);
		Assert.Equal (0f, Time.timeScale);
		float time = Time.time;
		EngineHost.Advance (1f);
		Assert.Equal (time, Time.time);
		Match.Tap (GameObject.Find ("PauseMenu(Clone)").GetComponent<_PauseMenu> ().BtnResume);
		Assert.Equal (1f, Time.timeScale);
		Assert.Null (GameObject.Find ("PauseMenu(Clone)"));

		// The cbm-tagged object's ads recorder is taken before leaving. Home from the pause menu
		// is expected to restore timeScale 1, load UI and record the show call.
		ChartboostExample ads = GameObject.FindWithTag ("cbm").GetComponent<ChartboostExample> ();
		Match.Tap (fm.pauseBtn);
		EngineHost.Advance (0.02f);
		Match.Tap (GameObject.Find ("PauseMenu(Clone)").GetComponent<_PauseMenu> ().BtnHome);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("UI", Application.loadedLevelName);
		Assert.Contains ("showChartBoost", ads.asked);
	}
}
