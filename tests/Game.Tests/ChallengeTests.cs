/*
 * Builds the ChallengeMode scene in code and registers it with EngineHost, then plays it by moving
 * the live ball onto tagged boxes and advancing the engine clock. Start sets the coin, level and
 * round keys in PlayerPrefs after Host.Fresh and before the scene loads, so the manager in the new
 * scene starts from them. The facts check the game clock, the coin and progress keys, how many
 * boxes carry the target and danger tags, and whether a new manager object shows that the scene
 * was reloaded. The last fact builds the older layout and ball by hand, next to a deactivated
 * manager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChallengeTests
{
	/// <summary>
	/// Makes a named object, tagged if a tag is given, and turns it into a prefab through
	/// EngineHost.Prefab.
	/// </summary>
	static GameObject Prefab (string name, string tag = null)
	{
		return EngineHost.Prefab (GamePlayScene.Make (name, null, tag));
	}

	/// <summary>The ChallengeMode scene: the manager, 21 boxes in a wall, the ball and its stack, the kicker.</summary>
	static void BuildChallenge ()
	{
		Menus.Camera ();
		GamePlayScene.Make ("AdColony", null, "adm").AddComponent<_AdColonyManager> ();
		GamePlayScene.Make ("CBManager", null, "cbm").AddComponent<ChartboostExample> ();
		GamePlayScene.Make ("Player", null, "Player").AddComponent<Animation> ();
		GameObject manager = GamePlayScene.Make ("CHManager", null, "CHmanager");
		manager.AddComponent<AudioSource> ();
		_ChallengeManager cm = manager.AddComponent<_ChallengeManager> ();
		cm.TargetTexture = GamePlayScene.Art ("Box", 3);
		cm.PauseBtn = GamePlayScene.Gui ("Pause", manager.transform, 0.9f, 0.85f);
		cm.UIBG = GamePlayScene.Gui ("UIBG", manager.transform, 0, 0.9f);
		cm.CoinsBG = GamePlayScene.Gui ("CoinsBG", manager.transform, 0.8f, 0.9f);
		cm.TextTimer = GamePlayScene.Text ("Timer", manager.transform);
		cm.CoinsText = GamePlayScene.Text ("Coins", manager.transform);
		cm.BallStack = Prefab ("BallStack", "ballstack");
		GameObject ball = GamePlayScene.Make ("ChallengeBall", null, "football", 0, 0.11f, 0);
		ball.AddComponent<SphereCollider> ().radius = 0.11f;
		ball.AddComponent<Rigidbody> ().useGravity = false;
		ball.AddComponent<AudioSource> ();
		_CH_SwipeController swipe = ball.AddComponent<_CH_SwipeController> ();
		swipe.FireParticle = GamePlayScene.Make ("Fire", ball.transform);
		swipe.ShockWave = Prefab ("ShockWave", "wave");
		// The ball and the ball stack stay on the manager as prefabs, and one instance of each
		// goes into the scene. Hit moves the first object it finds tagged "football".
		cm.FootBall = EngineHost.Prefab (ball);
		Object.Instantiate (cm.FootBall);
		Object.Instantiate (cm.BallStack);
		GameObject over = GamePlayScene.Make ("CHGameOver", null);
		_CHGameOver go = over.AddComponent<_CHGameOver> ();
		go.bg = GamePlayScene.Gui ("OverBG", over.transform, 0, 0);
		go.GameStatus = GamePlayScene.Gui ("OverStatus", over.transform, 0.25f, 0.7f);
		go.BtnHome = GamePlayScene.Gui ("BtnHome", over.transform, 0.35f, 0.2f);
		go.BtnRestart = GamePlayScene.Gui ("BtnRestart", over.transform, 0.58f, 0.2f);
		go.TextScoreDisplay = GamePlayScene.Text ("OverScore", over.transform);
		cm.GameOver = EngineHost.Prefab (over);
		// Lays 21 boxes out as 7 columns by 3 rows at z 15. x = -6 + 2*(i%7) runs from -6 to 6 and
		// y = 1 + 2*(i/7) is 1, 3 or 5, so box 9 sits at (-2, 3, 15). All boxes start tagged
		// "box", and the facts expect some of them to become target or danger.
		for (int i = 0; i < 21; i++) {
			GameObject box = GamePlayScene.Part ("Box" + i, null);
			box.tag = "box";
			box.transform.position = new Vector3 (-6 + 2 * (i % 7), 1 + 2 * (i / 7), 15);
			box.AddComponent<BoxCollider> ();
			_BoxController bc = box.AddComponent<_BoxController> ();
			bc.ScorePop = Prefab ("ScorePop");
			bc.ScorePop.AddComponent<GUIText> ();
			bc.Blustparticle = bc.TimeParticle = bc.HitParticle = bc.Explosion = Prefab ("Particle");
		}
	}

	static _ChallengeManager Start (int level, int round)
	{
		Host.Fresh ();
		PlayerPrefs.SetInt ("TotalCoins", 100);
		PlayerPrefs.SetInt ("LEVELNO", level);
		PlayerPrefs.SetInt ("ROUNDINDEX", round);
		EngineHost.RegisterScene ("ChallengeMode", BuildChallenge);
		EngineHost.LoadScene ("ChallengeMode");
		// The 0.1 s advance lets the loaded scene start before its manager is looked up by the
		// CHmanager tag.
		EngineHost.Advance (0.1f);
		return GameObject.FindWithTag ("CHmanager").GetComponent<_ChallengeManager> ();
	}

	/// <summary>Puts the live ball against the first box with the tag, as a kick that reaches it.</summary>
	static void Hit (string tag)
	{
		// Puts the ball 0.6 units short of the box on the z axis, on the kicker's side, and the
		// 0.04 s advance lets the contact register.
		GameObject.FindWithTag ("football").transform.position = GameObject.FindGameObjectsWithTag (tag) [0].transform.position - new Vector3 (0, 0, 0.6f);
		EngineHost.Advance (0.04f);
	}

	[Fact]
	public void ATargetAddsTimeAndCoinsAdvancesTheRoundAndReloadsAndTheClockEndsTheGame ()
	{
		// At level 1, round 3, there is one target and three dangers. A target hit adds 10 s,
		// turns 100 coins into 105 and moves ROUNDINDEX from 3 to 4.
		_ChallengeManager cm = Start (1, 3);
		Assert.Single (GameObject.FindGameObjectsWithTag ("target"));
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("danger").Length);
		float time = cm.GameTime;
		Hit ("target");
		Assert.Equal (time + 10, cm.GameTime);
		Assert.Equal (105, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (4, PlayerPrefs.GetInt ("ROUNDINDEX"));
		_ChallengeManager before = cm;
		// About 3 s after the hit the scene reloads: the manager is a new object and its clock
		// starts at 70.
		EngineHost.Advance (3.2f);
		cm = GameObject.FindWithTag ("CHmanager").GetComponent<_ChallengeManager> ();
		Assert.NotSame (before, cm);
		Assert.Equal (70, cm.GameTime);

		// 76 more seconds run the 70 s clock out. This sets timeScale to 0 and shows "00:00", and
		// Restart sets timeScale back to 1 and reloads ChallengeMode.
		EngineHost.Advance (76f);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal ("00:00", cm.TextTimer.text);
		_CHGameOver over = GameObject.Find ("CHGameOver(Clone)").GetComponent<_CHGameOver> ();
		Match.Tap (over.BtnRestart);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("ChallengeMode", Application.loadedLevelName);
	}

	/// <summary>
	/// Level 1 has 1 target and 3 dangers, level 4 has 3 and 8, level 7 has 4 and 12, and level 10
	/// has 5 and 16.
	/// </summary>
	[Theory]
	[InlineData (1, 1, 3)]
	[InlineData (4, 3, 8)]
	[InlineData (7, 4, 12)]
	[InlineData (10, 5, 16)]
	public void EachLevelTagsItsCountOfTargetAndDangerBoxes (int level, int targets, int dangers)
	{
		Start (level, 0);
		Assert.Equal (targets, GameObject.FindGameObjectsWithTag ("target").Length);
		Assert.Equal (dangers, GameObject.FindGameObjectsWithTag ("danger").Length);
	}

	[Fact]
	public void TheTenthRoundMovesToTheNextLevelAndADangerHitWipesProgress ()
	{
		// A target hit in round 9, the tenth round, moves level 3 to 4 and resets the round to 0.
		// At level 10 the level stays at 10.
		Start (3, 9);
		Hit ("target");
		Assert.Equal (new[] { 4, 0 }, new[] { "LEVELNO", "ROUNDINDEX" }.Select (PlayerPrefs.GetInt));
		Start (10, 9);
		Hit ("target");
		Assert.Equal (new[] { 10, 0 }, new[] { "LEVELNO", "ROUNDINDEX" }.Select (PlayerPrefs.GetInt));

		_ChallengeManager cm = Start (3, 5);
		float time = cm.GameTime;
		// A danger hit takes 5 s off the clock and sets both LEVELNO and ROUNDINDEX to 0.
		Hit ("danger");
		Assert.Equal (time - 5, cm.GameTime);
		Assert.Equal (new[] { 0, 0 }, new[] { "LEVELNO", "ROUNDINDEX" }.Select (PlayerPrefs.GetInt));
	}

	[Fact]
	public void EachBallShowsOneShockWaveAndUsingUpTheKicksStartsANewTry ()
	{
		_ChallengeManager first = Start (1, 0);
		Hit ("box");
		Hit ("danger");
		Assert.Single (GameObject.FindGameObjectsWithTag ("wave"));
		// After 3.1 s the same manager is still in place and the wall again holds one target and
		// three dangers. The third kick then brings a reload within 3.5 s.
		EngineHost.Advance (3.1f);
		Assert.Same (first, GameObject.FindWithTag ("CHmanager").GetComponent<_ChallengeManager> ());
		Assert.Single (GameObject.FindGameObjectsWithTag ("target"));
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("danger").Length);
		Hit ("box");
		EngineHost.Advance (3.5f);
		Assert.NotSame (first, GameObject.FindWithTag ("CHmanager").GetComponent<_ChallengeManager> ());
	}

	[Fact]
	public void TheOlderLayoutAdvancesAfterThreeTriesAndTheOlderBallReplaysItsDrag ()
	{
		// With TRYINDEX 3 at level 1, _RandomTarget moves to level 2 with TRYINDEX 0 and lays out
		// one target and four dangers. The challenge manager is switched off, so only this layout
		// script acts.
		Host.Fresh ();
		PlayerPrefs.SetInt ("LEVELNO", 1);
		PlayerPrefs.SetInt ("TRYINDEX", 3);
		BuildChallenge ();
		GameObject.FindWithTag ("CHmanager").SetActive (false);
		GamePlayScene.Make ("Layout", null).AddComponent<_RandomTarget> ();
		GameObject plane = GamePlayScene.Make ("TouchPlane", null, "touchplan", 0, 0, 5);
		plane.transform.localScale = new Vector3 (30, 30, 0.1f);
		plane.layer = 8;
		plane.AddComponent<BoxCollider> ().isTrigger = true;
		GameObject ball = GamePlayScene.Make ("OldBall", null, null, 0, 0.11f, 0);
		ball.AddComponent<Rigidbody> ().useGravity = false;
		ball.AddComponent<AudioSource> ();
		CH_SwipeController old = ball.AddComponent<CH_SwipeController> ();
		// The mask 1 << 8 is the bit for layer 8 alone, the layer the trigger plane is on.
		old.lm = 1 << 8;
		old.HitParticle = Prefab ("Particle");
		EngineHost.Advance (0.1f);
		Assert.Equal (new[] { 2, 0 }, new[] { "LEVELNO", "TRYINDEX" }.Select (PlayerPrefs.GetInt));
		Assert.Single (GameObject.FindGameObjectsWithTag ("target"));
		Assert.Equal (4, GameObject.FindGameObjectsWithTag ("danger").Length);

		old.isTouchByPlayer = false;
		// A drag from (640, 300) to (700, 500) leaves the old ball moving with positive z velocity
		// after 2.1 s, and 4 s later the ball object is gone.
		GamePlayScene.Swipe (new Vector2 (640, 300), new Vector2 (700, 500));
		EngineHost.Advance (2.1f);
		Assert.True (ball.GetComponent<Rigidbody> ().velocity.z > 0);
		EngineHost.Advance (4f);
		Assert.Null (GameObject.Find ("OldBall"));
	}
}
