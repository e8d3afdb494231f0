using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Helpers the tests share: a fresh engine, and taps on what a camera sees.</summary>
static class Host
{
	public static void Fresh ()
	{
		EngineHost.Reset ();
	}

	/// <summary>The screen point where the camera sees the object's centre.</summary>
	public static Vector2 ScreenPoint (GameObject target, Camera cam = null)
	{
		Vector3 v = (cam ?? Camera.main).WorldToViewportPoint (target.transform.position);
		return new Vector2 (v.x * Screen.width, v.y * Screen.height);
	}

	public static void TapOn (GameObject target, Camera cam = null)
	{
		GamePlayScene.Tap (ScreenPoint (target, cam));
	}

	/// <summary>A right click over the object, as the editor's mouse gives it.</summary>
	public static void RightClick (GameObject target)
	{
		foreach (bool down in new[] { true, false })
			Input.SetMouse (1, ScreenPoint (target), down);
		EngineHost.Advance (0.02f);
	}

	/// <summary>A short finger swipe over the object, down unless up is set.</summary>
	public static void SwipeOn (GameObject target, bool up = false)
	{
		Vector2 at = ScreenPoint (target), d = new Vector2 (0, up ? -15 : 15);
		GamePlayScene.Swipe (at + d, at - d, 3);
		EngineHost.Advance (0.02f);
	}
}

/// <summary>The match scene as the example builds it, with a league player's saved choices.</summary>
static class Match
{
	public static _FoolBallManager Start (int player = 3, int ai = 9, int mode = 1)
	{
		Host.Fresh ();
		PlayerPrefs.SetInt ("mySound", 1);
		PlayerPrefs.SetInt ("GameMode", mode);
		PlayerPrefs.SetInt ("PlayerName", player);
		PlayerPrefs.SetInt ("PlayerTexture", player);
		PlayerPrefs.SetInt ("AIName", ai);
		PlayerPrefs.SetInt ("AITexture", ai);
		return GamePlayScene.Build ();
	}

	/// <summary>Lets time pass until the condition holds (at most the given seconds).</summary>
	public static void Until (System.Func<bool> condition, float seconds = 30)
	{
		for (float t = 0; t < seconds && !condition (); t += 0.02f)
			EngineHost.Advance (0.02f);
		Xunit.Assert.True (condition ());
	}

	/// <summary>Scores a kick for the side whose turn the flag names, as the ball's contact does, and counts it.</summary>
	public static void Kick (_FoolBallManager fm, bool computerKicks, int score)
	{
		fm.IsPlayerTurn = computerKicks;
		fm.currentScore = score;
		fm.TotalKick = 1;
	}

	/// <summary>A new ball, as the game spawns one, put where it touches the collider with the tag.</summary>
	public static GameObject BallHits (_FoolBallManager fm, string tag)
	{
		GameObject ball = (GameObject)Object.Instantiate (fm.FootBall);
		EngineHost.Advance (0.02f);
		ball.transform.position = GameObject.FindWithTag (tag).transform.position;
		EngineHost.Advance (0.04f);
		return ball;
	}

	/// <summary>Ten kicks, the given goals for each side, then the turn change that judges them.</summary>
	public static void Regulation (_FoolBallManager fm, int playerGoals, int aiGoals)
	{
		for (int i = 0; i < 5; i++) {
			Kick (fm, true, i < aiGoals ? 1 : 0);
			Kick (fm, false, i < playerGoals ? 1 : 0);
		}
		Judge (fm);
	}

	/// <summary>The turn change after a kick: the clock re-armed as a kick does, then the kicks judged.</summary>
	public static void Judge (_FoolBallManager fm)
	{
		fm.turnResponder ();
		fm.TurnChange ();
		EngineHost.Advance (0.1f);
	}

	/// <summary>Taps a GUITexture button by its screen rect.</summary>
	public static void Tap (GUITexture button)
	{
		Vector3 p = button.transform.position;
		GamePlayScene.Tap (new Vector2 (p.x * Screen.width + button.pixelInset.x + 5, p.y * Screen.height + button.pixelInset.y + 5));
	}

	public static string Message ()
	{
		return GameObject.Find ("GM").GetComponent<GUIText> ().text;
	}
}
