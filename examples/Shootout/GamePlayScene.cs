/*
 * Creates the match's objects with small helpers that name, parent, place and tag each one. It
 * then fills the public fields of the cup, swipe, keeper, notification and menu scripts, and of
 * the manager it returns. Objects the game spawns later go through EngineHost.Prefab, which takes
 * their whole subtree out of the live scene so they serve only as originals for cloning. These are
 * the ball, hit particle, notification, effects, game-over and pause screens, and fades; the rest
 * stay in the scene. Swipe and Tap feed Input one touch per frame and advance the host between
 * touches.
 */
using UnityEngine;

/// <summary>
/// The host's part for the match scene (GamePlay): builds its objects from the game's own scripts
/// and wires their public fields, as the engine's scene file would. The sizes and places are this
/// builder's: the ball on the spot at z 0, a touch wall just beyond it, the keeper's trigger zones
/// at z 8.5, the keeper at z 9, the goal and miss colliders behind the line at z 10, and the pitch
/// the ball rests on. Camera_Main carries the cup's between-rounds versus menu. Missing
/// art is a blank placeholder texture with a name.
/// </summary>
public static class GamePlayScene
{
	/// <summary>
	/// Each script mask is 1 shifted by one of these, e.g. 1 &lt;&lt; 8 = 256 for the touch wall,
	/// so a layer and the mask that selects it must change together.
	/// </summary>
	public const int TouchLayer = 8, ZoneLayer = 9, VersusLayer = 12;
	/// <summary>
	/// Row-major 3 by 3 order, top row first; the build loop turns each index into a grid place, so
	/// reordering moves the zones.
	/// </summary>
	static readonly string[] ZoneTags = {
		"a_highleft", "a_up", "a_highright",
		"a_left", "a_jump_l", "a_right",
		"a_lowerleft", "a_down", "a_lowerright"
	};

	public static _FoolBallManager Build ()
	{
		// Same place as the keeper camera below; only this one is tagged as the main camera and
		// carries the cup script.
		GameObject camMain = Make ("Camera_Main", null, "MainCamera", 0, 1, -3);
		camMain.AddComponent<Camera> ();
		camMain.AddComponent<Animation> ();
		WorldCupManager cup = camMain.AddComponent<WorldCupManager> ();
		cup.VersesMenu = Make ("VersesMenu", null);
		WorldCupIngameVersesMenu vs = cup.VersesMenu.AddComponent<WorldCupIngameVersesMenu> ();
		vs.vsMenuLm = 1 << VersusLayer;
		vs.VersesFlag1 = cup.VersesFlag1 = Part ("VersesFlag1", cup.VersesMenu);
		vs.VersesFlag2 = cup.VersesFlag2 = Part ("VersesFlag2", cup.VersesMenu);
		vs.VersesBackButton = Part ("VersesBack", cup.VersesMenu);
		vs.VersesBG = Part ("VersesBG", cup.VersesMenu);
		// Only this part gets the versus layer and a collider, which matches the mask 1 << 12 =
		// 4096 given to the versus menu above.
		vs.VersesReady = Part ("VersesReady", cup.VersesMenu, "VersesReady");
		vs.VersesReady.transform.position = new Vector3 (0, 1, -1);
		vs.VersesReady.transform.localScale = new Vector3 (1, 0.4f, 0.1f);
		vs.VersesReady.layer = VersusLayer;
		vs.VersesReady.AddComponent<BoxCollider> ();
		vs.Round2Title = Part ("Round2Title", cup.VersesMenu);
		vs.Round3Title = Part ("Round3Title", cup.VersesMenu);
		vs.Round16Title = Part ("Round16Title", cup.VersesMenu);
		vs.QuarterFinalTitle = Part ("QuarterFinalTitle", cup.VersesMenu);
		vs.SemiFinalTitle = Part ("SemiFinalTitle", cup.VersesMenu);
		vs.FinalTitle = Part ("FinalTitle", cup.VersesMenu);
		// Built inactive with all its parts, so the host wakes none of them until the menu is
		// activated.
		cup.VersesMenu.SetActive (false);
		// Material i carries a texture named Flag(i + 1), so index 0 is Flag1 and index 31 is
		// Flag32.
		cup.MatArray = new Material[32];
		for (int i = 0; i < 32; i++)
			cup.MatArray [i] = new Material { name = "Flag" + (i + 1), mainTexture = new Texture2D ("Flag" + (i + 1)) };

		GameObject managerObject = Make ("_FootBallManager", null);
		managerObject.AddComponent<AudioSource> ();
		_FoolBallManager fm = managerObject.AddComponent<_FoolBallManager> ();

		GameObject keeper = Make ("GoalKeeper", null, "aigoalkeeper", 0, 0, 9);
		keeper.AddComponent<Animation> ();
		keeper.AddComponent<_KeeperController> ();
		GameObject body = Make ("GK_Body", keeper.transform, "goalkeeper", 0, 1, 0);
		body.transform.localScale = new Vector3 (6, 5, 3);
		body.AddComponent<CapsuleCollider> ().radius = 0.2f;
		GameObject player = Make ("Player", null, "Player", 0, 0, -1);
		player.AddComponent<Animation> ();
		player.AddComponent<_PlayerController> ().fm = fm;
		player.AddComponent<PlayerAction> ();

		// Untagged, and its keeper script gets the zone layer's mask, 1 << 9 = 512.
		GameObject camKeeper = Make ("Camera_GoalKeeper", null, null, 0, 1, -3);
		camKeeper.AddComponent<Camera> ();
		_PlayerGoalKeeper pgk = camKeeper.AddComponent<_PlayerGoalKeeper> ();
		pgk.Player_GK = keeper;
		pgk.fm = fm;
		pgk.lm = 1 << ZoneLayer;

		GameObject gm = Make ("GM", null, "GM");
		gm.AddComponent<GUIText> ();
		GameMessanger messanger = gm.AddComponent<GameMessanger> ();
		messanger.GoalNotification = gm.GetComponent<GUIText> ();
		Make ("ShockWavePoint", null, "shockwave", 0, 0, 9);
		Make ("CBManager", null, "cbm").AddComponent<ChartboostExample> ();

		// Trigger wall just in front of the ball (z 1.05 against 0), 20 by 10 centred at y 5, so
		// it spans x −10 to 10 and y 0 to 10. It is the only object on the touch layer.
		GameObject wall = Make ("TouchPlane", null, "touchplan", 0, 5, 1.05f);
		wall.layer = TouchLayer;
		wall.transform.localScale = new Vector3 (20, 10, 0.1f);
		wall.AddComponent<BoxCollider> ().isTrigger = true;
		// The pitch top is at y 0: its centre is at −0.5, plus half of its height of 1.
		Box ("Pitch", null, 0, -0.5f, 0, 60, 1, 80);
		// The goal stands 7.32 wide by 2.44 high from the ground up (centre 1.22), spanning x
		// −3.66 to 3.66.
		Box ("Goal", "goal", 0, 1.22f, 10, 7.32f, 2.44f, 1);
		// The side boxes start where the goal ends: −8.66 + 5 = −3.66, and they reach out to
		// ±13.66. The top box spans y 2.44 to 10 and overlaps the sides above the crossbar.
		Box ("MissLeft", "miss", -8.66f, 2, 10, 10, 4, 1);
		Box ("MissRight", "miss", 8.66f, 2, 10, 10, 4, 1);
		Box ("MissTop", "miss", 0, 6.22f, 10, 27.32f, 7.56f, 1);
		for (int i = 0; i < 9; i++) {
			// Column i % 3 gives x −2.44, 0 or 2.44, and row i / 3 gives y 2.03, 1.217 or 0.404;
			// e.g. i = 5, a_right, sits at (2.44, 1.217). At 2.44 by 0.813 each, the nine zones
			// tile the goal mouth at z 8.5.
			GameObject zone = Box ("Zone_" + ZoneTags [i], ZoneTags [i], -2.44f + 2.44f * (i % 3), 2.03f - 0.813f * (i / 3), 8.5f, 2.44f, 0.813f, 0.4f);
			zone.layer = ZoneLayer;
			zone.GetComponent<BoxCollider> ().isTrigger = true;
			zone.AddComponent<_PreBallTriggerEnter> ();
		}

		// A centre at y 0.11 equal to the 0.11 radius rests the ball on the pitch top.
		GameObject ball = Make ("FootBall", null, "football", 0, 0.11f, 0);
		ball.AddComponent<SphereCollider> ().radius = 0.11f;
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<AudioSource> ();
		SwipeController swipe = ball.AddComponent<SwipeController> ();
		swipe.lm = 1 << TouchLayer;
		// The particle is a child of the ball, so it leaves the scene with it at Prefab, and Clone
		// points each copy's field at that copy's own child.
		swipe.BallParticle = Make ("BallParticle", ball.transform);
		// Components added after Prefab still belong to this original, since Prefab only takes the
		// object out of the live list.
		swipe.HitParticle = EngineHost.Prefab (Make ("HitParticle", null));
		swipe.HitParticle.AddComponent<AudioSource> ();
		swipe.HitParticle.AddComponent<DestroyTimerParticle> ();
		swipe.KickSound = Clip ("KickSound");
		swipe.MissSound = Clip ("MissSound");
		swipe.BallSaveSound = Clip ("BallSaveSound");
		swipe.GoalPostSound = Clip ("GoalPostSound");

		GameObject notification = Make ("GameNotification", null);
		notification.AddComponent<AudioSource> ();
		_GameNotification gn = notification.AddComponent<_GameNotification> ();
		gn.ShockWave = Effect ("ShockWave");
		gn.GoalWave = Effect ("GoalWave");
		gn.GoalMissSound = Clip ("GoalMissSound");
		gn.GoalSavedSound = Clip ("GoalSavedSound");
		gn.GoalSound = Clip ("GoalSound");
		// The ball and the manager (below) share this one notification original.
		swipe.GameNotification = EngineHost.Prefab (notification);

		GameObject ui = Make ("GameUI", null, "gameui");
		fm.GameUI = ui;
		fm.GM = messanger;
		fm.AchievementObj = Make ("Achievement", null);
		fm.AchievementObj.AddComponent<Animation> ();
		fm.AchievementObj.AddComponent<AchievementDisplay> ().AchieveBG = fm.AchievementObj.AddComponent<GUITexture> ();
		fm.AchievementText = Text ("AchievementText", fm.AchievementObj.transform);
		// Hidden only after its text child exists, so the child is hidden with it.
		fm.AchievementObj.SetActive (false);
		fm.MainCamera = camMain.transform;
		fm.playerGK = pgk;
		fm.FootBall = EngineHost.Prefab (ball);
		fm.textTimer = Text ("Timer", ui.transform);
		fm.TextGoalDiaplay = Text ("Score", ui.transform);
		fm.PlayerTeamNameText = Text ("PlayerTeamName", ui.transform);
		fm.AITeamNameText = Text ("AITeamName", ui.transform);
		fm.GetReady = Clip ("GetReady");
		fm.AchievementSound = Clip ("AchievementSound");
		fm.Model_GK_HairStyle = new GameObject[10];
		fm.Model_Player_HairStyle = new GameObject[10];
		// Ten hair objects per side, named from 1 and parented so they move with the keeper and
		// the player.
		for (int i = 0; i < 10; i++) {
			fm.Model_GK_HairStyle [i] = Make ("GK_Hair" + (i + 1), keeper.transform);
			fm.Model_Player_HairStyle [i] = Make ("Player_Hair" + (i + 1), player.transform);
		}
		fm.Texture_S_TShirt = Art ("S_TShirt", 10);
		fm.Texture_S_HairStyle = Art ("S_HairStyle", 10);
		fm.Texture_S_Shoe = Art ("S_Shoe", 10);
		fm.Texture_S_Skin = Art ("S_Skin", 10);
		fm.Texture_S_Shorts = Art ("S_Shorts", 10);
		fm.Texture_TShirt = Art ("TShirt", 32);
		fm.Texture_HairStyle = Art ("HairStyle", 32);
		fm.Texture_Shoe = Art ("Shoe", 32);
		fm.Texture_Skin = Art ("Skin", 32);
		fm.Texture_Shorts = Art ("Shorts", 32);
		fm.MAT_GK_TShirt = new Material { name = "GK_TShirt" };
		fm.MAT_GK_HairStyle = new Material { name = "GK_HairStyle" };
		fm.MAT_GK_Shoe = new Material { name = "GK_Shoe" };
		fm.MAT_GK_Skin = new Material { name = "GK_Skin" };
		fm.MAT_GK_Shorts = new Material { name = "GK_Shorts" };
		fm.MAT_Player_TShirt = new Material { name = "Player_TShirt" };
		fm.MAT_Player_HairStyle = new Material { name = "Player_HairStyle" };
		fm.MAT_Player_Shoe = new Material { name = "Player_Shoe" };
		fm.MAT_Player_Skin = new Material { name = "Player_Skin" };
		fm.MAT_Player_Shorts = new Material { name = "Player_Shorts" };
		fm.GameNotification = swipe.GameNotification;
		fm.gameOver = GameOver ();
		fm._FlagImage = Art ("Flag", 32);
		fm._FlagPlayer = Gui ("FlagPlayer", ui.transform, 0.05f, 0.9f);
		fm._FlagAI = Gui ("FlagAI", ui.transform, 0.3f, 0.9f);
		fm.UIHUD = Gui ("HUD", ui.transform, 0, 0.83f);
		fm.pauseBtn = Gui ("PauseButton", ui.transform, 0.9f, 0.85f);
		fm.pTurnIcon = Gui ("PlayerTurnIcon", ui.transform, 0.02f, 0.9f);
		fm.aiTurnIcon = Gui ("AITurnIcon", ui.transform, 0.28f, 0.9f);
		fm.kickIndexPlayer = new GUITexture[5];
		fm.kickIndexAI = new GUITexture[5];
		// Five markers per side, 0.04 apart: the player's run from x 0.1 to 0.26 and the
		// computer's from 0.35 to 0.51.
		for (int i = 0; i < 5; i++) {
			fm.kickIndexPlayer [i] = Gui ("KickPlayer" + i, ui.transform, 0.1f + 0.04f * i, 0.86f);
			fm.kickIndexAI [i] = Gui ("KickAI" + i, ui.transform, 0.35f + 0.04f * i, 0.86f);
		}
		fm.ballImg = Art ("Ball", 3);
		fm.PauseMenu = PauseMenu ();
		fm.gameTime = 10;
		fm.turnChangeDelay = 5;
		fm.Player = player;
		fm.GoalKeeper = keeper;
		fm.CroseFadeTransition = EngineHost.Prefab (Make ("CroseFadeTransition", null));
		fm.CroseFadeTransition.AddComponent<GUITexture> ();
		fm.CroseFadeTransition.AddComponent<_CroseFadeTransition> ().LoadingSplitter = 1;
		fm.CFT = EngineHost.Prefab (Make ("CFAnimOver", null));
		fm.CFT.AddComponent<GUITexture> ();
		fm.CFT.AddComponent<_fadeOut> ().LoadingSplitter = 0.5f;
		// Index 0 is the keeper's spot at z 9 and index 1 the kicker's at z −1, the places where
		// the keeper and player are built.
		fm.GoalKeeperPosition = new[] { Make ("KeeperSpot", null, null, 0, 0, 9).transform, Make ("KickerSpot", null, null, 0, 0, -1).transform };
		fm.LoaderImage = Make ("LoaderImage", null);
		return fm;
	}

	/// <summary>
	/// Builds the end screen as an original; overImg holds the textures named Won and Lost, in that
	/// order.
	/// </summary>
	static GameObject GameOver ()
	{
		GameObject over = Make ("GameOver", null, "gameover");
		over.AddComponent<AudioSource> ();
		_GameOver go = over.AddComponent<_GameOver> ();
		go.bg = Gui ("OverBG", over.transform, 0, 0);
		go.GameStatus = Gui ("GameStatus", over.transform, 0.33f, 0.7f);
		go.overImg = new[] { new Texture2D ("Won"), new Texture2D ("Lost") };
		go.TextScoreDisplay = Text ("OverScore", over.transform);
		go.LostWorldCupMsg = Text ("LostWorldCupMsg", over.transform);
		go.BtnHome = Gui ("BtnHome", over.transform, 0, 0);
		go.BtnRestart = Gui ("BtnRestart", over.transform, 0, 0);
		go.BtnNext = Gui ("BtnNext", over.transform, 0, 0);
		go._FlagAI = Gui ("OverFlagAI", over.transform, 0.6f, 0.5f);
		go._FlagPlayer = Gui ("OverFlagPlayer", over.transform, 0.2f, 0.5f);
		go._FlagImage = Art ("Flag", 32);
		go.NamePlayerText = Text ("NamePlayer", over.transform);
		go.NameAIText = Text ("NameAI", over.transform);
		go.EarnMessage = Text ("EarnMessage", over.transform);
		go.GameLostSound = Clip ("GameLostSound");
		return EngineHost.Prefab (over);
	}

	static GameObject PauseMenu ()
	{
		GameObject pause = Make ("PauseMenu", null);
		_PauseMenu pm = pause.AddComponent<_PauseMenu> ();
		pm.bg = Gui ("PauseBG", pause.transform, 0, 0);
		pm.PauseTitle = Gui ("PauseTitle", pause.transform, 0.33f, 0.7f);
		pm.BtnResume = Gui ("BtnResume", pause.transform, 0.35f, 0.4f);
		pm.BtnHome = Gui ("BtnHome", pause.transform, 0.58f, 0.4f);
		return EngineHost.Prefab (pause);
	}

	/// <summary>
	/// Each call makes its own original that carries _DestroyCrowdParticle.
	/// </summary>
	static GameObject Effect (string name)
	{
		GameObject effect = Make (name, null);
		effect.AddComponent<_DestroyCrowdParticle> ();
		return EngineHost.Prefab (effect);
	}

	/// <summary>
	/// Size is applied as scale, so a box centred at (x, y, z) reaches half of each size on either
	/// side.
	/// </summary>
	static GameObject Box (string name, string tag, float x, float y, float z, float width, float height, float depth)
	{
		GameObject box = Make (name, null, tag, x, y, z);
		box.transform.localScale = new Vector3 (width, height, depth);
		box.AddComponent<BoxCollider> ();
		return box;
	}

	/// <summary>
	/// Parent is set before position, so x, y and z are local to the parent, or world when it is
	/// null; a null tag keeps the default.
	/// </summary>
	public static GameObject Make (string name, Transform parent, string tag = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, z);
		if (tag != null)
			go.tag = tag;
		return go;
	}

	/// <summary>A menu part: an object with an animation and a material of its name.</summary>
	public static GameObject Part (string name, GameObject parent, string tag = null)
	{
		// A null parent makes a root object.
		GameObject go = Make (name, parent == null ? null : parent.transform, tag);
		go.AddComponent<Animation> ();
		go.AddComponent<Renderer> ().material = new Material { name = name };
		return go;
	}

	public static GUITexture Gui (string name, Transform parent, float x, float y)
	{
		// Its texture is named after the object, and it is placed at (x, y) under its parent.
		GUITexture gui = Make (name, parent, null, x, y).AddComponent<GUITexture> ();
		gui.texture = new Texture2D (name);
		return gui;
	}

	public static GUIText Text (string name, Transform parent)
	{
		return Make (name, parent).AddComponent<GUIText> ();
	}

	public static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Names run from prefix1 to prefixN, e.g. ("Ball", 3) gives Ball1, Ball2, Ball3; a count of
	/// zero gives an empty array.
	/// </summary>
	public static Texture2D[] Art (string prefix, int count)
	{
		Texture2D[] art = new Texture2D[count];
		for (int i = 0; i < count; i++)
			art [i] = new Texture2D (prefix + (i + 1));
		return art;
	}

	/// <summary>A finger swipe: down at one screen point, moved over a few frames to another, then lifted.</summary>
	public static void Swipe (Vector2 from, Vector2 to, int moves = 10)
	{
		// Each Advance of 0.02 s is one frame while Time.fixedDeltaTime is 0.02, so a default
		// swipe lasts 12 frames.
		Input.SetTouch (TouchPhase.Began, from);
		EngineHost.Advance (0.02f);
		for (int i = 1; i <= moves; i++) {
			// Step i lies i / moves of the way, so the last Moved touch is exactly at to; e.g.
			// (640, 300) to (500, 480) in 10 moves puts step 1 at (626, 318). The touch is set
			// every frame because Input.EndFrame turns a held finger Stationary.
			Input.SetTouch (TouchPhase.Moved, from + (to - from) * (i / (float)moves));
			EngineHost.Advance (0.02f);
		}
		// Also releases mouse button 0, which Began pressed, since SetTouch mirrors the finger on
		// the mouse.
		Input.SetTouch (TouchPhase.Ended, to);
		EngineHost.Advance (0.02f);
	}

	/// <summary>A tap: one frame down, the next frame up, at the same screen point.</summary>
	public static void Tap (Vector2 at)
	{
		// Down and up need separate frames: SetTouch replaces the first finger, so setting both
		// before one frame would leave only Ended.
		Input.SetTouch (TouchPhase.Began, at);
		EngineHost.Advance (0.02f);
		Input.SetTouch (TouchPhase.Ended, at);
		EngineHost.Advance (0.02f);
	}
}
