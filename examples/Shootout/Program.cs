using System;
using UnityEngine;

/// <summary>
/// The start: does the engine host's part for one league shootout. It builds the match scene,
/// sets the choices a player would have saved (countries, sound), then lets time pass: the
/// computer kicks by itself, the player's kicks are touch swipes aimed left, right or centre and
/// its keeping turns are drags over the keeper's zones. It prints each outcome and the game over.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		EngineHost.Reset ();
		UnityEngine.Random.InitState (args.Length > 0 ? int.Parse (args [0]) : 7);
		PlayerPrefs.SetInt ("mySound", 1);
		PlayerPrefs.SetInt ("GameMode", 1);
		PlayerPrefs.SetInt ("PlayerName", 3);
		PlayerPrefs.SetInt ("PlayerTexture", 3);
		PlayerPrefs.SetInt ("AIName", 9);
		PlayerPrefs.SetInt ("AITexture", 9);
		_FoolBallManager fm = GamePlayScene.Build ();
		GUIText message = GameObject.Find ("GM").GetComponent<GUIText> ();
		Camera keeperCamera = GameObject.Find ("Camera_GoalKeeper").GetComponent<Camera> ();
		string[] aims = { "left", "right", "centre" };
		float[] aimX = { 500, 780, 640 };
		int kick = 0, swipes = 0, drags = 0;
		GameObject shown = null;
		for (float t = 0; t < 600 && GameObject.FindWithTag ("gameover") == null; t += 0.02f) {
			GameObject ball = GameObject.FindWithTag ("football");
			if (fm.isCanSwipe && !fm.IsPlayerTurn && ball != null && ball.GetComponent<SwipeController> ().isTouchByPlayer == false && fm.IsGameReset) {
				int aim = swipes++ % 3;
				Console.WriteLine ("You swipe " + aims [aim]);
				GamePlayScene.Swipe (new Vector2 (640, 300), new Vector2 (aimX [aim], 480));
			} else if (fm.IsPlayerTurn && fm.IsGoalKeeperMove) {
				Vector3 zone = keeperCamera.WorldToViewportPoint (GameObject.Find ("Zone_" + (drags++ % 2 == 0 ? "a_left" : "a_highright")).transform.position);
				GamePlayScene.Swipe (new Vector2 (640, 360), new Vector2 (zone.x * Screen.width, zone.y * Screen.height), 3);
				Console.WriteLine ("You keep: the keeper dives " + fm.GoalKeeper.GetComponent<Animation> ().playing);
			} else
				EngineHost.Advance (0.02f);
			GameObject notice = GameObject.Find ("GameNotification(Clone)");
			if (notice != null && notice != shown) {
				shown = notice;
				kick++;
				EngineHost.Advance (0.02f);
				Console.WriteLine (string.Format ("Kick {0,2}: {1,-8} {2,-12} score {3} - {4}", kick, fm.IsPlayerTurn ? "computer" : "you", message.text, fm.ScorePlayer, fm.ScoreAI));
			}
		}
		EngineHost.Advance (1f);
		GameObject over = GameObject.FindWithTag ("gameover");
		Console.WriteLine ("Game over: " + over.transform.Find ("GameStatus").GetComponent<GUITexture> ().texture.name
			+ "  " + over.transform.Find ("NamePlayer").GetComponent<GUIText> ().text + " " + over.transform.Find ("OverScore").GetComponent<GUIText> ().text
			+ " " + over.transform.Find ("NameAI").GetComponent<GUIText> ().text);
		Console.WriteLine (over.transform.Find ("EarnMessage").GetComponent<GUIText> ().text);
	}
}
