using System;
using System.Collections.Generic;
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
		Play (GamePlayScene.Build (), Console.WriteLine);
		GameObject over = GameObject.FindWithTag ("gameover");
		Console.WriteLine ("Game over: " + over.transform.Find ("GameStatus").GetComponent<GUITexture> ().texture.name
			+ "  " + over.transform.Find ("NamePlayer").GetComponent<GUIText> ().text + " " + over.transform.Find ("OverScore").GetComponent<GUIText> ().text
			+ " " + over.transform.Find ("NameAI").GetComponent<GUIText> ().text);
		Console.WriteLine (over.transform.Find ("EarnMessage").GetComponent<GUIText> ().text);
	}

	/// <summary>
	/// Plays the built match to its game-over screen as a player would, and returns each kick as
	/// "computer Goal 0-1": who kicked, the message shown and the score after it.
	/// </summary>
	public static List<string> Play (_FoolBallManager fm, Action<string> say)
	{
		List<string> kicks = new List<string> ();
		GUIText message = GameObject.Find ("GM").GetComponent<GUIText> ();
		Camera keeperCamera = GameObject.Find ("Camera_GoalKeeper").GetComponent<Camera> ();
		string[] aims = { "left", "right", "centre" };
		float[] aimX = { 500, 780, 640 };
		GameObject shown = null;
		for (float t = 0; t < 600 && GameObject.FindWithTag ("gameover") == null; t += 0.02f) {
			GameObject ball = GameObject.FindWithTag ("football");
			if (fm.isCanSwipe && !fm.IsPlayerTurn && fm.IsGameReset && ball != null && !ball.GetComponent<SwipeController> ().isTouchByPlayer) {
				int aim = kicks.Count / 2 % 3;
				say ("You swipe " + aims [aim]);
				GamePlayScene.Swipe (new Vector2 (640, 300), new Vector2 (aimX [aim], 480));
			} else if (fm.IsPlayerTurn && fm.IsGoalKeeperMove) {
				string zone = kicks.Count % 4 == 0 ? "a_left" : "a_highright";
				Vector3 v = keeperCamera.WorldToViewportPoint (GameObject.Find ("Zone_" + zone).transform.position);
				GamePlayScene.Swipe (new Vector2 (640, 360), new Vector2 (v.x * Screen.width, v.y * Screen.height), 3);
				say ("You keep: the keeper dives " + fm.GoalKeeper.GetComponent<Animation> ().playing);
			} else
				EngineHost.Advance (0.02f);
			GameObject notice = GameObject.Find ("GameNotification(Clone)");
			if (notice != null && notice != shown) {
				shown = notice;
				EngineHost.Advance (0.02f);
				kicks.Add ((fm.IsPlayerTurn ? "computer " : "you ") + message.text + " " + fm.ScorePlayer + "-" + fm.ScoreAI);
				say (string.Format ("Kick {0,2}: {1}", kicks.Count, kicks [kicks.Count - 1]));
			}
		}
		EngineHost.Advance (1f);
		return kicks;
	}
}
