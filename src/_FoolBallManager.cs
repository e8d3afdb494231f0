/*
 * Runs a penalty shootout between the user's team and a computer team. Start reads team, kit and
 * difficulty choices from PlayerPrefs and sizes the HUD; about four seconds later StartNewGame,
 * then waitForResponse, then TurnChange begin the first turn. Each turn swaps kicker and keeper
 * between the same two character models by swapping their kit textures. It then starts the
 * opponent's kick or enables swipes for the user, and resizes the keeper's colliders by
 * difficulty. Update runs a per-turn countdown that records a miss when time runs out;
 * currentScore, TotalKick and turnResponder are the public entry points for recording a kick and
 * ending a turn. RoundCalculation ends the match after five kicks each if the scores differ, or
 * else switches to golden goal, and the end leads to a game-over prefab and a win or loss
 * animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class _FoolBallManager : MonoBehaviour
{
	public GameObject GameUI;
	public GameMessanger GM;
	public GameObject AchievementObj;
	public GUIText AchievementText;
	public Transform MainCamera;
	public _PlayerGoalKeeper playerGK;
	public GameObject FootBall;
	public GUIText textTimer;
	public GUIText TextGoalDiaplay;
	public GUIText PlayerTeamNameText;
	public GUIText AITeamNameText;
	public AudioClip GetReady;
	public AudioClip AchievementSound;

	/// <summary>
	/// INDEX_PLAYER and INDEX_AI are zero-based team indices, because the stored PlayerPrefs values
	/// are one-based. In the kit INDEX_ fields, 0 means no bought piece.
	/// </summary>
	int INDEX_PLAYER, INDEX_AI;
	int INDEX_TShirt, INDEX_HairStyle, INDEX_Shoe, INDEX_Skin, INDEX_Shorts;

	public GameObject[] Model_GK_HairStyle, Model_Player_HairStyle;
	public Texture[] Texture_S_TShirt, Texture_S_HairStyle, Texture_S_Shoe, Texture_S_Skin, Texture_S_Shorts;
	public Texture[] Texture_TShirt, Texture_HairStyle, Texture_Shoe, Texture_Skin, Texture_Shorts;

	public List<Texture> Current_TShirt = new List<Texture> (), Current_HairStyle = new List<Texture> (), Current_Shoe = new List<Texture> (), Current_Skin = new List<Texture> (), Current_Shorts = new List<Texture> ();
	public Material MAT_GK_TShirt, MAT_GK_HairStyle, MAT_GK_Shoe, MAT_GK_Skin, MAT_GK_Shorts, MAT_Player_TShirt, MAT_Player_HairStyle, MAT_Player_Shoe, MAT_Player_Skin, MAT_Player_Shorts;


	/// <summary>
	/// One entry per kick in the current row: above 0 for a goal, 0 for a miss. currentScore caps
	/// each row at five, and a golden-goal reset clears it.
	/// </summary>
	private List<int> scoreBoardPlayer = new List<int> ();
	private List<int> scoreBoardAI = new List<int> ();

	public GameObject GameNotification;
	public GameObject gameOver;
	/// <summary>
	/// Holds the result of the tag lookup for an existing game-over object, which is separate from
	/// the gameOver prefab that gets instantiated.
	/// </summary>
	private GameObject GameOver;
	public Texture2D[] _FlagImage;

	public GUITexture _FlagPlayer;
	public GUITexture _FlagAI;
	public GUITexture UIHUD;
	public GUITexture pauseBtn;
	public GUITexture pTurnIcon;
	public GUITexture aiTurnIcon;
	private float pSplitter;
	public GameObject GK_Ragdoll;
	public GameObject PauseMenu;
	public float gameTime;
	public float turnChangeDelay;
	public GameObject Player;
	public GameObject GoalKeeper;
	public GameObject CroseFadeTransition;
	public GameObject CFT;
	/// <summary>
	/// Kicks taken by both sides together since kick-off or since the last golden-goal reset.
	/// </summary>
	private int totalKick;
	/// <summary>
	/// isGoldenGoal switches RoundCalculation to sudden-death rules. isGoldPause stops the turn
	/// timer and makes TurnChange hand setup to WaitForGoldenGoal, which clears it.
	/// </summary>
	private bool isGoldenGoal;
	private bool isGoldPause;
	/// <summary>
	/// currentTurnTime builds up toward the next one-unit drop of elapseTime, which holds the
	/// seconds left in the turn.
	/// </summary>
	private float currentTurnTime;
	/// <summary>
	/// True while the opponent kicks and the user keeps goal. TurnChange sets it right after
	/// scheduling waitForAIKick, and currentScore then credits scoreAI.
	/// </summary>
	private bool isPlayerTurn;
	private bool isGoalKeeperMove;
	public bool isCanSwipe;
	private bool isGameReset;
	private float elapseTime;
	public bool TimeOut;
	public int HitIndex;
	private int scorePlayer;
	private int scoreAI;
	/// <summary>
	/// Guards the timeout miss in gameTimerTick; only turnResponder clears it.
	/// </summary>
	private bool scoreAutoSet;
	public GUITexture[] kickIndexPlayer;
	public GUITexture[] kickIndexAI;
	public Texture2D[] ballImg;
	public Transform[] GoalKeeperPosition;
	public bool isGameEnd;
	private string PlayerCountry;
	private string AICountry;
	/// <summary>
	/// Static, so the value survives scene reloads; the DifficultyLevel setter leaves it unchanged
	/// for inputs its table lacks.
	/// </summary>
	private static int difficultyLevel;
	public GameObject LoaderImage;
	public bool isNextEnable;
	/// <summary>
	/// Keeps waitForGameOver from creating the game-over prefab more than once per match.
	/// </summary>
	private bool isGameOverShown;
	/// <summary>
	/// Cycle counters for the reaction clips in WaitForExpression, each advanced before use.
	/// </summary>
	private int GKAP_Index = 0;
	private int PLAP_Index = 0;
	private int GKAP_Index_SAD = 0;
	private int PLAP_Index_SAD = 0;
	/// <summary>
	/// Radius given to every capsule collider under GoalKeeper by DifficultySet.
	/// </summary>
	private float AI_Radius;
	private bool isFirstKick;
	private float width;
	private float height;
	private int GameFontSize;
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so this is 0 to 8. It picks the hair model
	/// and special hair texture for whichever model wears the opponent's kit, for the whole match.
	/// </summary>
	private int RandHair;
	public int PlayerDiff;

	void Start ()
	{
		PlayerPrefs.SetInt ("CurrentPoints", 0);
		PlayerPrefs.SetInt ("CurrentGold", 0);

		RandHair = Random.Range (0, 9);

		width = Screen.width;
		height = Screen.height;

		// At width 1280 the size is 25, because the width is not above 1280. The score and timer
		// then get 25 * 2 - 10 = 40.
		if (width > 1920) {
			GameFontSize = 64;
		} else if (width > 1280) {
			GameFontSize = 42;
		} else if (width > 800) {
			GameFontSize = 25;
		} else {
			GameFontSize = 16;
		}
       
		PlayerTeamNameText.fontSize = GameFontSize;
		AITeamNameText.fontSize = GameFontSize;
		TextGoalDiaplay.fontSize = (GameFontSize * 2) - 10;
		textTimer.fontSize = (GameFontSize * 2) - 10;

		isGameOverShown = false;
		PlayIngameBGSound ();

		// Sizes are fractions of the screen. The pause, turn and kick icons use integer division,
		// so at a height of 720 the pause button is 90 px and each kick ball is 45 px. Both loops
		// need at least five kick icons per side.
		UIHUD.pixelInset = new Rect (0, 0, (Screen.width / 1.6f), Screen.height / 6f);
		_FlagAI.pixelInset = new Rect (0, 0, Screen.height / 7f, (Screen.height / 11f));
		_FlagPlayer.pixelInset = new Rect (0, 0, Screen.height / 7f, (Screen.height / 11f));
		pauseBtn.pixelInset = new Rect (0, 0, Screen.height / 8, Screen.height / 8);
		pTurnIcon.pixelInset = new Rect (0, 0, Screen.height / 18, Screen.height / 18);
		aiTurnIcon.pixelInset = new Rect (0, 0, Screen.height / 18, Screen.height / 18);
		for (int i = 0; i < 5; i++) {
			kickIndexAI [i].pixelInset = new Rect (0, 0, (Screen.height / 16), (Screen.height / 16));
		}
		for (int i = 0; i < 5; i++) {
			kickIndexPlayer [i].pixelInset = new Rect (0, 0, (Screen.height / 16), (Screen.height / 16));
		}

		// The minus one turns the stored one-based team numbers into indices for the per-team
		// texture arrays.
		INDEX_AI = PlayerPrefs.GetInt ("AITexture") - 1;
		INDEX_PLAYER = PlayerPrefs.GetInt ("PlayerTexture") - 1;
		INDEX_TShirt = PlayerPrefs.GetInt ("SPECIAL_TSHIRT");
		INDEX_HairStyle = PlayerPrefs.GetInt ("SPECIAL_HAIRSTYLE");
		INDEX_Shoe = PlayerPrefs.GetInt ("SPECIAL_SHOE");
		INDEX_Skin = PlayerPrefs.GetInt ("SPECIAL_SKIN");
		INDEX_Shorts = PlayerPrefs.GetInt ("SPECIAL_SHORTS");
		// Slot 0 is the player's kit (a bought piece n is Texture_S_x[n - 1]), slot 1 the
		// opponent's; switchTexture picks the special hair itself.
		Current_TShirt.Add (INDEX_TShirt > 0 ? Texture_S_TShirt [INDEX_TShirt - 1] : Texture_TShirt [INDEX_PLAYER]);
		Current_HairStyle.Add (Texture_HairStyle [INDEX_PLAYER]);
		Current_Shoe.Add (INDEX_Shoe > 0 ? Texture_S_Shoe [INDEX_Shoe - 1] : Texture_Shoe [INDEX_PLAYER]);
		Current_Skin.Add (INDEX_Skin > 0 ? Texture_S_Skin [INDEX_Skin - 1] : Texture_Skin [INDEX_PLAYER]);
		Current_Shorts.Add (INDEX_Shorts > 0 ? Texture_S_Shorts [INDEX_Shorts - 1] : Texture_Shorts [INDEX_PLAYER]);
		Current_TShirt.Add (Texture_TShirt [INDEX_AI]);
		Current_HairStyle.Add (Texture_HairStyle [INDEX_AI]);
		Current_Shoe.Add (Texture_Shoe [INDEX_AI]);
		Current_Skin.Add (Texture_Skin [INDEX_AI]);
		Current_Shorts.Add (Texture_Shorts [INDEX_AI]);

		// CountrySerilize returns England for 0 or any unknown number.
		PlayerTeamNameText.text = CountrySerilize (PlayerPrefs.GetInt ("PlayerName")).ToUpper ();
		AITeamNameText.text = CountrySerilize (PlayerPrefs.GetInt ("AIName")).ToUpper ();
		PlayerPrefs.SetString ("PNAME", PlayerTeamNameText.text);
		PlayerPrefs.SetString ("AINAME", AITeamNameText.text);

		_FlagPlayer.texture = _FlagImage [PlayerPrefs.GetInt ("PlayerTexture") - 1];
		_FlagAI.texture = _FlagImage [PlayerPrefs.GetInt ("AITexture") - 1];
		// The user's team number goes through the same table as the opponent's. PlayerDiff keeps
		// its previous value for numbers the table omits, and the result is saved as PDIF.
		PlayerDIFSET = PlayerPrefs.GetInt ("PlayerName");
		PlayerPrefs.SetInt ("PDIF", PlayerDIFSET);

		// Above GameMode 1 the round number plus one becomes the level directly, skipping the
		// setter's table. Otherwise the opponent's team number maps to a level of 4 to 7.
		if (PlayerPrefs.GetInt ("GameMode") > 1) {
			DifficultyLevel = PlayerPrefs.GetInt ("RoundName") + 1;
		} else {
			DifficultyLevel = PlayerPrefs.GetInt ("AIName");
		}

		GameUI.SetActive (true);
		// StartNewGame waits 2 s and starts waitForResponse, which waits 2 s more, so the first
		// turn begins about 4 s after Start.
		StartCoroutine ("StartNewGame", 2f);
	}

	IEnumerator HideLoadingScreen (float timer)
	{
		yield return new WaitForSeconds (timer);
		LoaderImage.SetActive (false);
	}

	/// <summary>
	/// Maps a team number to its display name. 0, 10 and any number outside 1 to 32 give England.
	/// </summary>
	public string CountrySerilize (int index)
	{
		string name = "England";
		switch (index) {
		case 1:
			name = "Spain";
			break;
		case 2:
			name = "Germany";
			break;
		case 3:
			name = "Brazil";
			break;
		case 4:
			name = "Portugal";
			break;
		case 5:
			name = "Argentina";
			break;
		case 6:
			name = "Switzerland";
			break;
		case 7:
			name = "Uruguay";
			break;
		case 8:
			name = "Columbia";
			break;
		case 9:
			name = "Italy";
			break;
		case 10:
			name = "England";
			break;
		case 11:
			name = "Belgium";
			break;
		case 12:
			name = "Greece";
			break;
		case 13:
			name = "USA";
			break;
		case 14:
			name = "Chile";
			break;
		case 15:
			name = "Netherlands";
			break;
		case 16:
			name = "France";
			break;
		case 17:
			name = "Croatia";
			break;
		case 18:
			name = "Russia";
			break;
		case 19:
			name = "Mexico";
			break;
		case 20:
			name = "Bosnia";
			break;
		case 21:
			name = "Algeria";
			break;
		case 22:
			name = "CoteIvoire";
			break;
		case 23:
			name = "Ecuador";
			break;
		case 24:
			name = "Costarica";
			break;
		case 25:
			name = "Honduras";
			break;
		case 26:
			name = "Ghana";
			break;
		case 27:
			name = "Iran";
			break;
		case 28:
			name = "Nigeria";
			break;
		case 29:
			name = "Japan";
			break;
		case 30:
			name = "Cameron";
			break;
		case 31:
			name = "Korea";
			break;
		case 32:
			name = "Australia";
			break;
		}
		return name;
	}

	/// <summary>
	/// The setter maps a team number to a strength of 4 to 7; for example, 2 gives 7 and 8 gives 4.
	/// </summary>
	public int PlayerDIFSET {
		get { return PlayerDiff; }
		set {
			switch (value) {
			case 2:
				PlayerDiff = 7;
				break;
			case 3:
				PlayerDiff = 7;
				break;
			case 5:
				PlayerDiff = 7;
				break;
			case 15:
				PlayerDiff = 7;
				break;
			case 1:
				PlayerDiff = 6;
				break;
			case 4:
				PlayerDiff = 6;
				break;
			case 9:
				PlayerDiff = 6;
				break;
			case 10:
				PlayerDiff = 6;
				break;
			case 14:
				PlayerDiff = 6;
				break;
			case 16:
				PlayerDiff = 6;
				break;
			case 19:
				PlayerDiff = 6;
				break;
			case 6:
				PlayerDiff = 5;
				break;
			case 7:
				PlayerDiff = 5;
				break;
			case 11:
				PlayerDiff = 5;
				break;
			case 12:
				PlayerDiff = 5;
				break;
			case 13:
				PlayerDiff = 5;
				break;
			case 17:
				PlayerDiff = 5;
				break;
			case 18:
				PlayerDiff = 5;
				break;
			case 21:
				PlayerDiff = 5;
				break;
			case 24:
				PlayerDiff = 5;
				break;
			case 26:
				PlayerDiff = 5;
				break;
			case 28:
				PlayerDiff = 5;
				break;
			case 32:
				PlayerDiff = 5;
				break;
			case 8:
				PlayerDiff = 4;
				break;
			case 20:
				PlayerDiff = 4;
				break;
			case 22:
				PlayerDiff = 4;
				break;
			case 23:
				PlayerDiff = 4;
				break;
			case 25:
				PlayerDiff = 4;
				break;
			case 27:
				PlayerDiff = 4;
				break;
			case 29:
				PlayerDiff = 4;
				break;
			case 30:
				PlayerDiff = 4;
				break;
			case 31:
				PlayerDiff = 4;
				break;
			}
		}
	}

	/// <summary>
	/// The setter's table matches PlayerDIFSET: team 9 gives level 6 and team 30 gives 4, while 0
	/// or numbers above 32 change nothing.
	/// </summary>
	public int DifficultyLevel {
		get { return difficultyLevel; }
		set {
			if (PlayerPrefs.GetInt ("GameMode") > 1) {
				difficultyLevel = value;
			} else {
				switch (value) {
				case 2:
					difficultyLevel = 7;
					break;
				case 3:
					difficultyLevel = 7;
					break;
				case 5:
					difficultyLevel = 7;
					break;
				case 15:
					difficultyLevel = 7;
					break;
				case 1:
					difficultyLevel = 6;
					break;
				case 4:
					difficultyLevel = 6;
					break;
				case 9:
					difficultyLevel = 6;
					break;
				case 10:
					difficultyLevel = 6;
					break;
				case 14:
					difficultyLevel = 6;
					break;
				case 16:
					difficultyLevel = 6;
					break;
				case 19:
					difficultyLevel = 6;
					break;
				case 6:
					difficultyLevel = 5;
					break;
				case 7:
					difficultyLevel = 5;
					break;
				case 11:
					difficultyLevel = 5;
					break;
				case 12:
					difficultyLevel = 5;
					break;
				case 13:
					difficultyLevel = 5;
					break;
				case 17:
					difficultyLevel = 5;
					break;
				case 18:
					difficultyLevel = 5;
					break;
				case 21:
					difficultyLevel = 5;
					break;
				case 24:
					difficultyLevel = 5;
					break;
				case 26:
					difficultyLevel = 5;
					break;
				case 28:
					difficultyLevel = 5;
					break;
				case 32:
					difficultyLevel = 5;
					break;
				case 8:
					difficultyLevel = 4;
					break;
				case 20:
					difficultyLevel = 4;
					break;
				case 22:
					difficultyLevel = 4;
					break;
				case 23:
					difficultyLevel = 4;
					break;
				case 25:
					difficultyLevel = 4;
					break;
				case 27:
					difficultyLevel = 4;
					break;
				case 29:
					difficultyLevel = 4;
					break;
				case 30:
					difficultyLevel = 4;
					break;
				case 31:
					difficultyLevel = 4;
					break;
				}
			}

		}
	}


	IEnumerator StartNewGame (float tm)
	{
		yield return new WaitForSeconds (tm);
		StartCoroutine ("waitForResponse", 2f);
	}

	/// <summary>
	/// Paints the user's kick balls: ballImg[0] for a goal and ballImg[1] for a miss. Slots past
	/// the list's count keep their current texture.
	/// </summary>
	void PlayerKickCounter ()
	{
		for (int i = 0; i < scoreBoardPlayer.Count; i++) {
			if (scoreBoardPlayer [i] > 0) {
				kickIndexPlayer [i].texture = ballImg [0];
			} else {
				kickIndexPlayer [i].texture = ballImg [1];
			}
		}
	}

	/// <summary>
	/// Does the same as PlayerKickCounter for the opponent's row.
	/// </summary>
	void AIKickCounter ()
	{
		for (int i = 0; i < scoreBoardAI.Count; i++) {
			if (scoreBoardAI [i] > 0) {
				kickIndexAI [i].texture = ballImg [0];
			} else {
				kickIndexAI [i].texture = ballImg [1];
			}

		}
	}

	/// <summary>
	/// The setter adds rather than assigns, so TotalKick = 1 counts one more kick. Only direct
	/// writes to totalKick reset it.
	/// </summary>
	public int TotalKick {
		get { return totalKick; }
		set { totalKick += value; }
	}

	public int ScorePlayer {
		get { return scorePlayer; }
	}

	public int ScoreAI {
		get { return scoreAI; }
	}
    
	/// <summary>
	/// Credits the side that is kicking, going by IsPlayerTurn. A score grows only while it is
	/// below 100. For example, with the opponent kicking, currentScore = 1 adds one to scoreAI and
	/// appends 1 to scoreBoardAI.
	/// </summary>
	public int currentScore {
		set {
			if (IsPlayerTurn) {
				if (scoreAI < 100) {
					scoreAI += value;
				}
				if (scoreBoardAI.Count < 5) {
					scoreBoardAI.Add (value);
				}
			} else {
				if (scorePlayer < 100) {
					scorePlayer += value;
				}

				if (scoreBoardPlayer.Count < 5) {
					scoreBoardPlayer.Add (value);
				}
			}
		}
	}


	/// <summary>
	/// While true, and unless the match has ended or a golden-goal pause is on, Update ticks the
	/// turn timer. turnResponder sets it false to freeze the timer between turns.
	/// </summary>
	public bool IsGameReset {
		get { return isGameReset; }
		set { isGameReset = value; }
	}

	public bool IsPlayerTurn {
		get { return isPlayerTurn; }
		set { isPlayerTurn = value; }
	}
    public bool IsGoalKeeperMove {
		get { return isGoalKeeperMove; }
		set { isGoalKeeperMove = value; }
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.G)) {
			Application.LoadLevel ("WorldCup");
		}

		TextGoalDiaplay.text = "" + scorePlayer + " - " + scoreAI;

		if (Input.GetMouseButtonDown (0)) {
			Vector3 tapPos = Input.mousePosition;
			// HitTest checks the tap against the button's screen rect. The menu is only created
			// while time is running, so a tap while paused adds none.
			if (pauseBtn.HitTest (tapPos)) {
				if (Time.timeScale > 0) {
					Instantiate (PauseMenu);
				}
			}
		}

		// Each frame repaints only the row of the side that is kicking now.
		if (!IsPlayerTurn && !isGameEnd) {
			PlayerKickCounter ();
		}
		if (IsPlayerTurn && !isGameEnd) {
			AIKickCounter ();
		}	
		if (isGameReset && !isGameEnd && !isGoldPause) {
			gameTimerTick ();
		}

	}

	/// <summary>
	/// Normal play: once more than 9 kicks are taken and the count is even, differing scores end
	/// the match. A tie instead clears both rows and starts golden goal. In golden goal, each even
	/// count ends the match if the scores differ, and after 10 more tied kicks the rows are cleared
	/// again because each holds five. For example, 3-3 after 10 kicks starts golden goal, and 4-3
	/// after the next pair ends it.
	/// </summary>
	void RoundCalculation ()
	{
		if (isGoldenGoal) {

			if (TotalKick % 2 == 0) {
				if (ScoreAI > ScorePlayer || ScoreAI < ScorePlayer) {
					isGameEnd = true;
					totalKick = 0;
					// isGameEnd is already set here, so this frame the timer and kick counters
					// stop.
					StartCoroutine ("waitForGameOver", .05f);
				}

				else if (TotalKick > 8) {
					for (int i = 0; i < 5; i++) {
						kickIndexAI [i].texture = ballImg [2];
						kickIndexPlayer [i].texture = ballImg [2];
					}
					totalKick = 0;
					scoreBoardPlayer.Clear ();
					scoreBoardAI.Clear ();
				}
			}
		} else if (TotalKick > 9) {
			if (TotalKick % 2 == 0) {
				if (scoreAI > scorePlayer || scoreAI < scorePlayer) {
					isGameEnd = true;
					totalKick = 0;
					StartCoroutine ("waitForGameOver", .05f);
				} else {
					for (int i = 0; i < 5; i++) {
						kickIndexAI [i].texture = ballImg [2];
						kickIndexPlayer [i].texture = ballImg [2];
					}
					// isGoldPause makes the TurnChange that called this defer the next turn by 3
					// s, and the message appears after 1 s.
					isGoldPause = true;
					isGoldenGoal = true;
					totalKick = 0;
					scoreBoardPlayer.Clear ();
					scoreBoardAI.Clear ();
					StartCoroutine ("WaitForGoldenGoalMessage", 1f);

				}
			}
		}
    
	}

	IEnumerator WaitForGoldenGoalMessage (float tm)
	{
		yield return new WaitForSeconds (tm);
		GM.P_GoldenGoal_Message ();
	}

	/// <summary>
	/// The tag lookup and isGameOverShown together stop a second game-over screen from appearing;
	/// the end animation follows 2 s later.
	/// </summary>
	IEnumerator waitForGameOver (float tm)
	{
		yield return new WaitForSeconds (tm);
	
		isGameEnd = true;
		IsGameReset = true;
		GameOver = GameObject.FindWithTag ("gameover");
		if (GameOver == null) {
			if (!isGameOverShown) {
				isGameOverShown = true;
				Instantiate (gameOver);
				StartCoroutine (WaitForEndGameAnimation ());
			}
		}
	}

	IEnumerator WaitForEndGameAnimation ()
	{
		yield return new WaitForSeconds (2f);
		GameOverAnimationTrigger ();

	}

	/// <summary>
	/// Random.Range(0, 4) yields 0 to 3, so a win plays the fist pump one time in four and the
	/// slide otherwise. Any other result plays the defeat clip.
	/// </summary>
	void GameOverAnimationTrigger ()
	{
		MainCamera.position = new Vector3 (-0.855f, -.53f, 5.76f);
		MainCamera.rotation = Quaternion.Euler (4.8f, 187.370f, 2.6f);

		if (ScorePlayer > ScoreAI) {
			int index = Random.Range (0, 4);
			if (index > 2) {
				Player.GetComponent<Animation> ().Play ("ch_fistpump");
			} else {
				Player.GetComponent<Animation> ().Play ("ch_slide");
			}

		} else {
			Player.GetComponent<Animation> ().Play ("ch_gamelost");
		}
		Player.GetComponent<Animation> ().wrapMode = WrapMode.Once;

		StartCoroutine (WaitForNormalExpression (3f));
	}

	/// <summary>
	/// After 3 s the kicker loops its idle clip and isNextEnable is raised. Above GameMode 1 the
	/// camera first returns to its default pose.
	/// </summary>
	IEnumerator WaitForNormalExpression (float tm)
	{
		yield return new WaitForSeconds (tm);
		if (PlayerPrefs.GetInt ("GameMode") > 1) {
			ResetCam ();
		}
		Player.GetComponent<Animation> ().Play ("ch_kick_idle");
		Player.GetComponent<Animation> ().wrapMode = WrapMode.Loop;
		isNextEnable = true;
	}

	/// <summary>
	/// currentTurnTime grows at twice real time, and elapseTime drops by one each time it passes 2,
	/// so about once a second. With gameTime 10, the timeout miss fires when elapseTime reaches 1,
	/// after about 9 s.
	/// </summary>
	public void gameTimerTick ()
	{
		currentTurnTime += Time.deltaTime * 2f;
		if (currentTurnTime > 2) {
			elapseTime--;
			currentTurnTime = 0;
		}

		if (elapseTime > 0) {
			// The custom numeric format pads with zeros around a literal colon, so 14 shows as
			// 00:14. The text stops changing once elapseTime reaches 0.
			textTimer.text = string.Format ("{00:00:00}", this.elapseTime);
		}

		// When fewer than two seconds remain, the turn is forced as a miss: currentScore = 0
		// records a zero kick that counts in TotalKick like any other, and scoreAutoSet keeps this
		// from firing again on later frames of the same turn.
		if (elapseTime < 2 && !scoreAutoSet) {
			isCanSwipe = false;
			currentScore = 0;
			TotalKick = 1;
			scoreAutoSet = true;
			HitIndex = 4;
			Instantiate (GameNotification);
			// WaitForTurnOver raises TimeOut after 0.5 s, and the next tick below starts the turn
			// change.
			StartCoroutine ("WaitForTurnOver");
		}

		// Clearing TimeOut first starts the change only once, with half the normal delay.
		if (TimeOut) {
			TimeOut = false;
			StartCoroutine ("waitForResponse", turnChangeDelay / 2);
			isGameReset = true;

		}
	}

	void CountDownTimer ()
	{

	}

	IEnumerator WaitForTurnOver ()
	{
		yield return new WaitForSeconds (.5f);
		TimeOut = true;
	}

	/// <summary>
	/// Ends a turn: it freezes and resets the timer, rearms the timeout miss, and after
	/// turnChangeDelay waitForResponse starts the next turn.
	/// </summary>
	public void turnResponder ()
	{
		currentTurnTime = 0;
		elapseTime = gameTime;
		IsGameReset = false;
		scoreAutoSet = false;
		StartCoroutine ("waitForResponse", turnChangeDelay);

	}

	/// <summary>
	/// Restarts the timer and spawns a ball only if none tagged football exists, so repeated calls
	/// do not stack balls. TurnChange is skipped once the match has ended.
	/// </summary>
	IEnumerator waitForResponse (float tm)
	{
		yield return new WaitForSeconds (tm);
		IsGameReset = true;
		currentTurnTime = 0;
		elapseTime = gameTime;

		var ballExist = GameObject.FindWithTag ("football");
		if (!ballExist) {
			Instantiate (FootBall);
		}
		if (!isGameEnd) {
			TurnChange ();
		}

	}

	public void ResetCam ()
	{

		MainCamera.position = new Vector3 (0f, 2.19f, -16.68f);
		MainCamera.rotation = Quaternion.Euler (0, 0, 0);
		Camera.main.fieldOfView = 22;
       
	}

	/// <summary>
	/// The first call skips the cross-fade. Later calls add one unless an instance of that prefab,
	/// named with Unity's (Clone) suffix, already exists. RoundCalculation runs first so that an
	/// ended match or a new golden goal is known before setup.
	/// </summary>
	public void TurnChange ()
	{

		if (isFirstKick) {
			var cft = GameObject.Find ("CroseFadeTransition(Clone)");
			if (!cft) {
				Instantiate (CroseFadeTransition);
			}
		}

		RoundCalculation ();

		if (!isGoldPause) {

			if (!isGameEnd) {
				StartCoroutine (resetMainCamera (.2f));
			}

			GoalKeeper.transform.position = GoalKeeperPosition [0].position;
			GoalKeeper.GetComponent<Animation> ().CrossFade ("ch_idle", 0.2f);
			GoalKeeper.GetComponent<Animation> ().wrapMode = WrapMode.Loop;

			Player.GetComponent<Animation> ().CrossFade ("ch_kick_idle", 0.2f);
			Player.GetComponent<Animation> ().wrapMode = WrapMode.Loop;

			StartCoroutine ("getReadyWhistle");

			// The flag is read before it flips, so turns alternate and the opponent kicks first.
			// switchTexture(1, 0) dresses the kicker in the opponent's kit and the keeper in the
			// user's kit.
			if (!isPlayerTurn) {
				isCanSwipe = false;
				switchTexture (1, 0);
				StartCoroutine ("waitForAIKick", Random.Range (.5f, 2.5f));

				isPlayerTurn = true;
				setCameraView (IsPlayerTurn);

			} else {

				isCanSwipe = true;
				isPlayerTurn = false;
				switchTexture (0, 1);
				PlayerTurnIntro ();
			}

			IsGameReset = true;
			isFirstKick = true;
			// DifficultySet reads the flag after it has flipped, so the radius matches the side
			// that now keeps goal.
			DifficultySet (IsPlayerTurn);
		} else {
			StartCoroutine ("WaitForGoldenGoal");
		}




	}

	/// <summary>
	/// Repeats TurnChange's setup after a 3 s pause, without RoundCalculation or the cross-fade,
	/// then lets the timer resume by clearing isGoldPause.
	/// </summary>
	IEnumerator WaitForGoldenGoal ()
	{
		yield return new WaitForSeconds (3f);
		if (!isGameEnd) {
			StartCoroutine (resetMainCamera (.2f));
		}

		GoalKeeper.transform.position = GoalKeeperPosition [0].position;
		GoalKeeper.GetComponent<Animation> ().CrossFade ("ch_idle", 0.2f);
		GoalKeeper.GetComponent<Animation> ().wrapMode = WrapMode.Loop;

		Player.GetComponent<Animation> ().CrossFade ("ch_kick_idle", 0.2f);
		Player.GetComponent<Animation> ().wrapMode = WrapMode.Loop;

		StartCoroutine ("getReadyWhistle");

		if (!isPlayerTurn) {
			isCanSwipe = false;
			switchTexture (1, 0);
			StartCoroutine ("waitForAIKick", Random.Range (.5f, 2.5f));

			isPlayerTurn = true;
			setCameraView (IsPlayerTurn);

		} else {

			isCanSwipe = true;
			isPlayerTurn = false;
			switchTexture (0, 1);
			PlayerTurnIntro ();
		}

		IsGameReset = true;
		isFirstKick = true;
		DifficultySet (IsPlayerTurn);
		isGoldPause = false;
	}

	/// <summary>
	/// indexCurrent dresses Player (the kicker) and indexNext dresses GoalKeeper from the Current_
	/// lists. Ten hair models of each are hidden first, so both arrays need at least ten entries.
	/// The model in the user's kit gets the bought hair n as model and texture n - 1, or model 0
	/// with the user's hair texture; the other model gets RandHair.
	/// </summary>
	void switchTexture (int indexCurrent, int indexNext)
	{
		for (int i = 0; i < 10; i++) {
			Model_Player_HairStyle [i].SetActive (false);
			Model_GK_HairStyle [i].SetActive (false);
		}

		if (indexCurrent > 0) {
			if (INDEX_HairStyle > 0) {
				Model_GK_HairStyle [INDEX_HairStyle - 1].SetActive (true);
				MAT_GK_HairStyle.mainTexture = Texture_S_HairStyle [INDEX_HairStyle - 1];
			} else {
				Model_GK_HairStyle [0].SetActive (true);
				MAT_GK_HairStyle.mainTexture = Current_HairStyle [indexNext];
			}

			Model_Player_HairStyle [RandHair].SetActive (true);
			MAT_Player_HairStyle.mainTexture = Texture_S_HairStyle [RandHair];
		} else {
			if (INDEX_HairStyle > 0) {
				Model_Player_HairStyle [INDEX_HairStyle - 1].SetActive (true);
				MAT_Player_HairStyle.mainTexture = Texture_S_HairStyle [INDEX_HairStyle - 1];
			} else {
				Model_Player_HairStyle [0].SetActive (true);
				MAT_Player_HairStyle.mainTexture = Current_HairStyle [indexCurrent];
			}

			Model_GK_HairStyle [RandHair].SetActive (true);
			MAT_GK_HairStyle.mainTexture = Texture_S_HairStyle [RandHair];
		}


		MAT_Player_TShirt.mainTexture = Current_TShirt [indexCurrent];
		MAT_Player_Shoe.mainTexture = Current_Shoe [indexCurrent];
		MAT_Player_Skin.mainTexture = Current_Skin [indexCurrent];
		MAT_Player_Shorts.mainTexture = Current_Shorts [indexCurrent];
		MAT_GK_TShirt.mainTexture = Current_TShirt [indexNext];
		MAT_GK_Shoe.mainTexture = Current_Shoe [indexNext];
		MAT_GK_Skin.mainTexture = Current_Skin [indexNext];
		MAT_GK_Shorts.mainTexture = Current_Shorts [indexNext];

	}


	/// <summary>
	/// One second after setup, plays the whistle when the sound setting is above 0.
	/// </summary>
	IEnumerator getReadyWhistle ()
	{
		yield return new WaitForSeconds (1f);

		if (PlayerPrefs.GetInt ("mySound") > 0) {
			GetComponent<AudioSource> ().PlayOneShot (GetReady);

		}
	}

	/// <summary>
	/// Sends setAIKick to the Player object's components, unless the match ended during the wait.
	/// </summary>
	IEnumerator waitForAIKick (float tm)
	{
		yield return new WaitForSeconds (tm);
		if (!isGameEnd) {
			currentTurnTime = 0;
			Player.SendMessage ("setAIKick");
		}
	}

	/// <summary>
	/// Resets the user's keeper script, then frames the turn. True (opponent kicking) plays
	/// GameIntro at field of view 44; false uses 22.
	/// </summary>
	public void setCameraView (bool isPlayerView)
	{
		playerGK.ResetKeeper ();

		if (isPlayerView) {
			MainCamera.transform.GetComponent<Animation> ().Play ("GameIntro");

			pTurnIcon.gameObject.SetActive (false);
			aiTurnIcon.gameObject.SetActive (true);

			Camera.main.fieldOfView = 44;
		} else {
			pTurnIcon.gameObject.SetActive (true);
			aiTurnIcon.gameObject.SetActive (false);

			Camera.main.fieldOfView = 22;



		}


	}

	public void PlayKickIntro ()
	{
		StartCoroutine (resetMainCamera (.9f));

	}

	public void PlaySaveIntro ()
	{
		if (!isGameEnd) {
			MainCamera.transform.GetComponent<Animation> ().Play ("CamSaveIntro");
		}
	}

	void PlayerTurnIntro ()
	{
		if (!isGameEnd) {
			MainCamera.transform.GetComponent<Animation> ().Play ("CamKickIntro");
		}
	}

	IEnumerator resetMainCamera (float tm)
	{
		yield return new WaitForSeconds (tm);
		setCameraView (IsPlayerTurn);
	}

	/// <summary>
	/// After 1 s, index 1 plays CamFront and index 2 plays CamBack, and both move the keeper back
	/// to its start point. Other values do nothing.
	/// </summary>
	public void ExpressionCamera (int index)
	{
		StartCoroutine (ExpressionCamera (1f, index));
	}

	IEnumerator ExpressionCamera (float tm, int index)
	{
		yield return new WaitForSeconds (tm);
		if (index == 1) {
			MainCamera.transform.GetComponent<Animation> ().Play ("CamFront");
			GoalKeeper.transform.position = GoalKeeperPosition [0].position;

		} else if (index == 2) {
			MainCamera.transform.GetComponent<Animation> ().Play ("CamBack");
			GoalKeeper.transform.position = GoalKeeperPosition [0].position;
		}
	}


	public void ExpressionAnimation (string express)
	{
		StartCoroutine (WaitForExpression (1f, express));

	}

	/// <summary>
	/// Counters wrap to 0 once above their limit. HappyGK runs 1 to 6, where 6 falls to ch_happy_7,
	/// then 0. HappyPlayer runs 1 to 5 then 0, and at 5 only the default jump plays while the
	/// camera stays stopped. Unknown names play no clip.
	/// </summary>
	IEnumerator WaitForExpression (float tm, string express)
	{
		yield return new WaitForSeconds (tm);

		bool isPlayerRun = false;
		float WaitTime = 2.5f;
		switch (express) {
		case "HappyGK":
			if (GKAP_Index > 5) {
				GKAP_Index = 0;
			} else {
				GKAP_Index++;
			}
			switch (GKAP_Index) {
			case 0:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_idle");
				break;
			case 1:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_fistpump");
				break;
			case 2:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_claphand");
				break;
			case 3:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_fistpump");
				break;
			case 4:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_newwave");
				break;
			case 5:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_celebration");
				break;
			default:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_happy_7");
				break;
			}

			break;
		case "SadGK":

			if (GKAP_Index_SAD > 6) {
				GKAP_Index_SAD = 0;
			} else {
				GKAP_Index_SAD++;
			}
			switch (GKAP_Index_SAD) {
			
			case 0:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_sad_1");
				break;
			case 1:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_sad_4");
				break;
			case 2:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_sad_3");
				break;
			case 3:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_sad_4");
				break;
			case 4:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_sad_1");
				break;
			case 5:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_sad_6");
				break;
			case 6:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_sad_3");
				break;
			default:
				GoalKeeper.GetComponent<Animation> ().Play ("ch_sad_4");
				break;
			}

			break;

		case "HappyPlayer":
			{
				MainCamera.GetComponent<Animation> ().Stop ();
				Player.GetComponent<Animation> ().wrapMode = WrapMode.Once;
				if (PLAP_Index > 4) {
					PLAP_Index = 0;
				} else {
					PLAP_Index++;
				}
				switch (PLAP_Index) {
				case 0:
					MainCamera.transform.GetComponent<Animation> ().Play ("Celebration01");
					break;
				case 1:
					MainCamera.transform.GetComponent<Animation> ().Play ("Celebration01");
					break;
				case 2:
					MainCamera.transform.GetComponent<Animation> ().Play ("Celebration03");
					break;
				case 3:
					MainCamera.transform.GetComponent<Animation> ().Play ("Celebration04");
					break;
				case 4:
					MainCamera.transform.GetComponent<Animation> ().Play ("Celebration05");
					break;
				}

				switch (PLAP_Index) {
				case 0:
					Player.GetComponent<Animation> ().Play ("ch_slide");
					Player.GetComponent<Animation> () ["ch_slide"].speed = 0.8f;
					break;
				case 1:
					Player.GetComponent<Animation> ().Play ("ch_slide");
					Player.GetComponent<Animation> () ["ch_slide"].speed = 0.8f;
					break;
				case 2:
					Player.GetComponent<Animation> ().Play ("ch_goaljump");
					break;
				case 3:
					Player.GetComponent<Animation> ().Play ("ch_wave");
					Player.GetComponent<Animation> () ["ch_wave"].speed = 0.8f;
					break;
				case 4:
					Player.GetComponent<Animation> ().Play ("ch_hear");
					Player.GetComponent<Animation> () ["ch_hear"].speed = 0.8f;
					break;
				default:
					Player.GetComponent<Animation> ().Play ("ch_goaljump");
					break;
				}

				WaitTime = 3.2f;
				isPlayerRun = true;
				break;
			}
		case "SadPlayer":


			if (PLAP_Index_SAD > 6) {
				PLAP_Index_SAD = 0;
			} else {
				PLAP_Index_SAD++;
			}
			switch (PLAP_Index_SAD) {
			case 0:
				Player.GetComponent<Animation> ().Play ("ch_sad_1");
				break;
			case 1:
				Player.GetComponent<Animation> ().Play ("ch_sad_4");
				break;
			case 2:
				Player.GetComponent<Animation> ().Play ("ch_sad_3");
				break;
			case 3:
				Player.GetComponent<Animation> ().Play ("ch_sad_4");
				break;
			case 4:
				Player.GetComponent<Animation> ().Play ("ch_sad_3");
				break;
			case 5:
				Player.GetComponent<Animation> ().Play ("ch_sad_6");
				break;
			case 6:
				Player.GetComponent<Animation> ().Play ("ch_sad_6");
				break;
			default:
				Player.GetComponent<Animation> ().Play ("ch_sad_3");
				break;
			}

			break;
		}
        
		// HappyPlayer then adds a CFT instance, unless CFAnimOver(Clone) exists, and moves the
		// player to the second keeper point. Every other name ends with the keeper looping
		// ch_idleend.
		yield return new WaitForSeconds (WaitTime);
		if (isPlayerRun) {
			MainCamera.GetComponent<Animation> ().Stop ();
			var cftEnd = GameObject.Find ("CFAnimOver(Clone)");
			if (!cftEnd) {
				Instantiate (CFT);
				Player.transform.position = GoalKeeperPosition [1].position;
			}

		} else {
			GoalKeeper.GetComponent<Animation> ().wrapMode = WrapMode.Loop;
			GoalKeeper.GetComponent<Animation> ().CrossFade ("ch_idleend", .3f);
		}
	}
  
	IEnumerator PlayCrossAnimation (float tm, int index)
	{
		yield return new WaitForSeconds (tm);
	}

	public void KickAnimatonPlay ()
	{
		Player.GetComponent<Animation> ().Play ("ch_kick");
		Player.GetComponent<Animation> ().wrapMode = WrapMode.Once;
	}

	/// <summary>
	/// Lets every rigidbody under GoalKeeper move under gravity for 1 s, then getGoalKeeperOff
	/// makes them kinematic again.
	/// </summary>
	public void getGoalKeeperReady ()
	{
		Rigidbody[] rs = GoalKeeper.GetComponentsInChildren<Rigidbody> ();
		foreach (Rigidbody r in rs) {
			r.useGravity = true;
			r.isKinematic = false;
		}
		StartCoroutine ("WaitForResetGoalKeeper", 1f);
	}

	IEnumerator WaitForResetGoalKeeper (float tm)
	{
		yield return new WaitForSeconds (tm);
		getGoalKeeperOff ();
	}

	public void getGoalKeeperOff ()
	{
		Rigidbody[] rs = GoalKeeper.GetComponentsInChildren<Rigidbody> ();
		foreach (Rigidbody r in rs) {
			r.useGravity = false;
			r.isKinematic = true;
		}
	}

	/// <summary>
	/// With the user keeping goal (Turn true), higher levels shrink the colliders from .26 at level
	/// 1 to .10 at level 7. Otherwise they grow from .16 to .28. Levels outside 1 to 7 keep the
	/// previous radius.
	/// </summary>
	private void DifficultySet (bool Turn)
	{
		
		if (Turn) {
			switch (DifficultyLevel) {
			case 1:
				AI_Radius = .26f;
				break;
			case 2:
				AI_Radius = .24f;
				break;
			case 3:
				AI_Radius = .22f;
				break;
			case 4:
				AI_Radius = .20f;
				break;
			case 5:
				AI_Radius = .18f;
				break;
			case 6:
				AI_Radius = .14f;
				break;
			case 7:
				AI_Radius = .10f;
				break;
			}
       
		} else {
			switch (DifficultyLevel) {
			case 7:
				AI_Radius = .28f;
				break;
			case 6:
				AI_Radius = .26f;
				break;
			case 5:
				AI_Radius = .24f;
				break;
			case 4:
				AI_Radius = .22f;
				break;
			case 3:
				AI_Radius = .20f;
				break;
			case 2:
				AI_Radius = .18f;
				break;
			case 1:
				AI_Radius = .16f;
				break;
			}
		}
		getGoalKeeperReady (AI_Radius);

	}

	/// <summary>
	/// An overload separate from the rigidbody method; it sizes every capsule collider under
	/// GoalKeeper.
	/// </summary>
	public void getGoalKeeperReady (float radius)
	{
		CapsuleCollider[] rs = GoalKeeper.GetComponentsInChildren<CapsuleCollider> ();
		foreach (CapsuleCollider r in rs) {
			r.radius = radius;
		}
	}


	/// <summary>
	/// value 1 to 10 picks the title; any other value keeps the previous text.
	/// </summary>
	public void ShowAchievement (int value)
	{
		AchievementObj.SetActive (true);
		if (PlayerPrefs.GetInt ("mySound") == 1) {
			GetComponent<AudioSource> ().PlayOneShot (AchievementSound);
		}
		print ("show achievement called once..");

		switch (value) {
		case 1:
			AchievementText.text = "Striker";
			break;
		case 2:
			AchievementText.text = "Star Striker";
			break;
		case 3:
			AchievementText.text = "Newbie";
			break;
		case 4:
			AchievementText.text = "Elite Player";
			break;
		case 5:
			AchievementText.text = "Cup Winner";
			break;
		case 6:
			AchievementText.text = "Legendary Player";
			break;
		case 7:
			AchievementText.text = "Trainee";
			break;
		case 8:
			AchievementText.text = "Penalty Expert";
			break;
		case 9:
			AchievementText.text = "Budding Keeper";
			break;
		case 10:
			AchievementText.text = "Super Goalie";
			break;
		}
	}

	/// <summary>
	/// Loops the attached AudioSource only when the sound setting is exactly 1, and stops it
	/// otherwise.
	/// </summary>
	public void PlayIngameBGSound ()
	{
		if (PlayerPrefs.GetInt ("mySound") == 1) {
			GetComponent<AudioSource> ().Play ();
			GetComponent<AudioSource> ().loop = true;
		} else {
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().Stop ();
        

		}
	}
}
