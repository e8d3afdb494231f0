/*
 * Checks the shootout rules of _FoolBallManager through the Match helpers: when regulation ends,
 * golden goal, how each ball contact scores and which message shows, the player's time-out, and
 * how team strength sets keeper reach and kick speed. The fact tests mostly set the manager's
 * fields through Kick and call Judge instead of playing real kicks. The theories let the match run
 * with Match.Until and read values at chosen turn states.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchRuleTests
{
	[Fact]
	public void RegulationEndsAfterFiveKicksEachOnlyWhenScoresDifferElseGoldenGoalDecidesAPair ()
	{
		_FoolBallManager fm = Match.Start ();
		EngineHost.Advance (0.1f);
		// Eleven Kick calls follow, with only the last false-flagged one scoring 1. After Judge,
		// no gameover-tagged object is expected.
		for (int i = 0; i < 4; i++) {
			Match.Kick (fm, true, 0);
			Match.Kick (fm, false, 0);
		}
		Match.Kick (fm, true, 0);
		Match.Kick (fm, false, 1);
		Match.Kick (fm, true, 0);
		Match.Judge (fm);
		Assert.Null (GameObject.FindWithTag ("gameover"));

		fm = Match.Start ();
		EngineHost.Advance (0.1f);
		// One goal each leaves the sides level. One second later the GM text is expected to read
		// "Golden Goal", with no game-over yet.
		Match.Regulation (fm, 1, 1);
		EngineHost.Advance (1f);
		Assert.Equal ("Golden Goal", Match.Message ());
		Assert.Null (GameObject.FindWithTag ("gameover"));
		EngineHost.Advance (2f);
		// The true-flagged goal raises ScoreAI from 1 to 2 while the other side misses. Judge then
		// produces the game-over object and a 1–2 score.
		Match.Kick (fm, true, 1);
		Match.Kick (fm, false, 0);
		Match.Judge (fm);
		Assert.NotNull (GameObject.FindWithTag ("gameover"));
		Assert.Equal (new[] { 1, 2 }, new[] { fm.ScorePlayer, fm.ScoreAI });
	}

	[Fact]
	public void EachContactScoresForTheSideThatKickedAndShowsItsMessage ()
	{
		var outcomes = new List<string> ();
		foreach (bool computerKicks in new[] { true, false })
			foreach (string tag in new[] { "goal", "goalkeeper", "miss" }) {
				_FoolBallManager fm = Match.Start ();
				EngineHost.Advance (0.1f);
				fm.IsPlayerTurn = computerKicks;
				Match.BallHits (fm, tag);
				outcomes.Add (Match.Message () + " " + fm.ScorePlayer + "-" + fm.ScoreAI);
			}
		// The order follows the loops: IsPlayerTurn true first, then false, each with goal,
		// goalkeeper and miss. A goal adds to ScoreAI when the flag is true and to ScorePlayer
		// when it is false. A miss reads "Saved" in the first case and "Missed" in the second.
		Assert.Equal (new[] { "Goal 0-1", "Saved 0-0", "Saved 0-0", "Goal 1-0", "Saved 0-0", "Missed 0-0" }, outcomes);
	}

	[Fact]
	public void WhenThePlayersClockRunsOutTheKickCountsAsAMissAndTheComputerKicksNext ()
	{
		_FoolBallManager fm = Match.Start ();
		Match.Until (() => fm.isCanSwipe && !fm.IsPlayerTurn);
		Assert.Equal (1, fm.TotalKick);
		// Within 12 s the time-out is expected to move TotalKick from 1 to 2 without a player goal
		// and to set HitIndex to 4. The match then returns to IsPlayerTurn with TotalKick 3.
		Match.Until (() => Match.Message () == "Time Out", 12);
		Assert.Equal (2, fm.TotalKick);
		Assert.Equal (0, fm.ScorePlayer);
		Assert.Equal (4, fm.HitIndex);
		Match.Until (() => fm.IsPlayerTurn && fm.TotalKick == 3, 12);
	}

	/// <summary>
	/// Each row pairs an opponent with its DifficultyLevel and two radii for the keeper's first
	/// capsule. The radius measured while IsPlayerTurn is true shrinks as the level rises (level 4
	/// gives 0.20, level 7 gives 0.10). The radius on the other turn grows by 0.02 per level (level
	/// 4 gives 0.22, level 7 gives 0.28). The floats are compared exactly.
	/// </summary>
	[Theory]
	[InlineData (2, 7, 0.10f, 0.28f)]
	[InlineData (1, 6, 0.14f, 0.26f)]
	[InlineData (6, 5, 0.18f, 0.24f)]
	[InlineData (8, 4, 0.20f, 0.22f)]
	public void TheOpponentsStrengthSetsTheKeeperReachForEachSide (int opponent, int level, float playerKeeps, float computerKeeps)
	{
		_FoolBallManager fm = Match.Start (3, opponent);
		CapsuleCollider body = fm.GoalKeeper.GetComponentsInChildren<CapsuleCollider> () [0];
		Match.Until (() => fm.IsPlayerTurn);
		Assert.Equal (level, fm.DifficultyLevel);
		Assert.Equal (playerKeeps, body.radius);
		Match.Until (() => fm.isCanSwipe && !fm.IsPlayerTurn);
		Assert.Equal (computerKeeps, body.radius);
	}

	/// <summary>
	/// The computer's kick is read once the keeper starts moving. The upward speed must equal the
	/// row value exactly, and the forward speed must fall in the row's range.
	/// </summary>
	[Theory]
	[InlineData (2, 5.6f, 15, 22)]
	[InlineData (6, 6.1f, 10, 18)]
	[InlineData (8, 6.2f, 12, 14)]
	public void TheComputersKickSpeedFollowsItsLevel (int opponent, float up, float minForward, float maxForward)
	{
		_FoolBallManager fm = Match.Start (3, opponent);
		Match.Until (() => fm.IsGoalKeeperMove);
		Vector3 v = GameObject.FindWithTag ("football").GetComponent<Rigidbody> ().velocity;
		Assert.Equal (up, v.y);
		Assert.InRange (v.z, minForward, maxForward);
	}

	[Theory]
	[InlineData (2, 14, 17)]
	[InlineData (6, 12, 13)]
	[InlineData (8, 10, 11)]
	public void ThePlayersKickSpeedFollowsTheStrengthOfTheirOwnTeam (int team, int min, int max)
	{
		_FoolBallManager fm = Match.Start (team, 9);
		Match.Until (() => fm.isCanSwipe && !fm.IsPlayerTurn && GameObject.FindWithTag ("football") != null);
		Rigidbody ball = GameObject.FindWithTag ("football").GetComponent<Rigidbody> ();
		// An upward swipe of 180 pixels at x 640 is followed by 150 steps of 0.02 s, 3 s in all.
		// The highest forward speed seen is kept.
		GamePlayScene.Swipe (new Vector2 (640, 300), new Vector2 (640, 480));
		float forward = 0;
		for (int i = 0; i < 150; i++) {
			EngineHost.Advance (0.02f);
			forward = System.Math.Max (forward, ball.velocity.z);
		}
		Assert.InRange (forward, min, max);
		// The peak must be a whole number as well as inside the team's range, for example 14 to 17
		// for team 2.
		Assert.Equal (forward, (int)forward);
	}

	[Fact]
	public void BelowLevelFourTheComputerKeeperSometimesIgnoresTheZoneTheBallEnters ()
	{
		// Mode 2 against team 9, with RoundName 1, gives DifficultyLevel 2. Twelve balls are
		// dropped into Zone_a_up and the keeper's playing animation is recorded for each.
		// "ch_save_up" must appear at least once, alongside at least one other animation.
		_FoolBallManager fm = Match.Start (3, 9, 2);
		PlayerPrefs.SetInt ("RoundName", 1);
		EngineHost.Advance (0.1f);
		var dives = new HashSet<string> ();
		for (int i = 0; i < 12; i++) {
			GameObject ball = (GameObject)Object.Instantiate (fm.FootBall);
			EngineHost.Advance (0.02f);
			ball.transform.position = GameObject.Find ("Zone_a_up").transform.position;
			EngineHost.Advance (0.02f);
			dives.Add (fm.GoalKeeper.GetComponent<Animation> ().playing);
			Object.Destroy (ball);
		}
		Assert.Equal (2, fm.DifficultyLevel);
		Assert.Contains ("ch_save_up", dives);
		Assert.True (dives.Count > 1);
	}
}
