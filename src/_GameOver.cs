/*
 * Builds and runs the end-of-match screen. Start sizes fonts and GUITexture insets from the screen
 * size and lays out the buttons by GameMode. It fills in names, flags, earnings and the final
 * score from PlayerPrefs and _FoolBallManager, hides the in-game UI and zeroes the per-match goal
 * and save counters. Update hit-tests mouse clicks on the buttons. Next starts NextClickEvent,
 * which after two seconds either moves the cup forward through WorldCupManager or, in other modes,
 * updates the win and loss streaks and their achievements.
 */
using UnityEngine;
using System.Collections;

public class _GameOver : MonoBehaviour {

    public GameObject GameUI;
    public GUITexture bg,GameStatus;
    public Texture2D[] overImg;
    public GUIText TextScoreDisplay,LostWorldCupMsg;
     _FoolBallManager fm;
     WorldCupManager sm;
    public GUITexture BtnHome, BtnRestart,BtnNext,_FlagAI,_FlagPlayer;
    public Texture2D[] _FlagImage;
    public GUIText NamePlayerText, NameAIText,EarnMessage;
    float width, height;
    int GameFontSize;
    int CurrentPoints;
    int CurrentGold;
    public AudioClip GameLostSound;
	// Use this for initialization
	void Start () {
        CurrentGold = PlayerPrefs.GetInt("CurrentGold");
        CurrentPoints = PlayerPrefs.GetInt("CurrentPoints");
        width = Screen.width;
        height = Screen.height;
        // Font size steps with screen width. A width of exactly 1280 is not above 1280, so it gets
        // 25, which makes the earnings text 50, the score 40 and the cup message 30.
        if (width > 1920f)
        {
            GameFontSize = 64;
        }
        else if(width > 1280f){
            GameFontSize = 42;
        }
        else if (width > 800f)
        {
            GameFontSize = 25;
        }
        else
        {
            GameFontSize = 16;
        }
        NamePlayerText.fontSize = GameFontSize;
        NameAIText.fontSize = GameFontSize;
        EarnMessage.fontSize = GameFontSize*2;
        
        TextScoreDisplay.fontSize = GameFontSize * 2 - 10;
        LostWorldCupMsg.fontSize = GameFontSize * 2 - 20;
        // Cup modes (GameMode above 1) show Next in place of Restart. Both layouts put Home at
        // 0.35 and the second button at 0.58 of the screen width, because GUITexture positions are
        // in viewport units.
        if (PlayerPrefs.GetInt("GameMode") > 1)
        {
            LostWorldCupMsg.gameObject.SetActive(true);
            BtnNext.gameObject.SetActive(true);
            BtnRestart.gameObject.SetActive(false);
            BtnHome.transform.position = new Vector3(0.35f, 0.12f, 5);
            BtnNext.transform.position = new Vector3(0.58f, 0.12f, 5);
        }
        else
        {
            BtnHome.transform.position = new Vector3(0.35f, 0.12f, 5);
            BtnRestart.transform.position = new Vector3(0.58f, 0.12f, 5);
            BtnNext.gameObject.SetActive(false);
            LostWorldCupMsg.gameObject.SetActive(false);
        }
        fm =  GameObject.Find("_FootBallManager").GetComponent<_FoolBallManager>();
        sm =  GameObject.Find("Camera_Main").GetComponent<WorldCupManager>();
        GameUI = GameObject.FindWithTag("gameui");
        // FindWithTag returns null when nothing is tagged gameui, in which case nothing is hidden.
        if (GameUI)
        {
            GameUI.SetActive (false);
        }
        bg.pixelInset = new Rect(0f,0f,Screen.width, Screen.height);
        GameStatus.pixelInset = new Rect(0f, 0f, Screen.width / 3 , Screen.height /12);
        // Screen.height is an int, so these sizes use integer division; a height of 720 gives
        // 120-pixel square buttons.
        BtnHome.pixelInset = new Rect(0f, 0f, Screen.height / 6, Screen.height / 6);
        BtnRestart.pixelInset = new Rect(0f, 0f, Screen.height / 6, Screen.height / 6);
        BtnNext.pixelInset = new Rect(0f, 0f, Screen.height / 6, Screen.height / 6);
        NamePlayerText .text = PlayerPrefs.GetString("PNAME");
        NameAIText.text = PlayerPrefs.GetString("AINAME");
        // Shows the per-match totals that _GameNotification adds to.
        EarnMessage.text = "You earned " + PlayerPrefs.GetInt("CurrentGold") + " coins and " + PlayerPrefs.GetInt("CurrentPoints") + " points";
    // Flag Guy
        _FlagPlayer.texture = _FlagImage[PlayerPrefs.GetInt("PlayerTexture") - 1];
        // Flag indices are stored 1-based, so PlayerTexture and AITexture must lie between 1 and
        // the length of _FlagImage; a missing key reads as 0 and gives index -1.
        _FlagAI.texture = _FlagImage[PlayerPrefs.GetInt("AITexture") - 1];
        _FlagAI.pixelInset = new Rect(0,0,Screen.height/4f, Screen.height/8f);
        _FlagPlayer.pixelInset = new Rect(0,0,Screen.height/4f, Screen.height/8f);
        // Only a strict win counts as a win; a draw takes the losing path, with the lost image and
        // message.
        if (fm.ScorePlayer > fm.ScoreAI)
        {
            GameStatus.texture = overImg[0];  
            LostWorldCupMsg.enabled = false;         
        }
        else
        {
            if (PlayerPrefs.GetInt("GameMode") > 1 && PlayerPrefs.GetInt("mySound") > 0)
            {
                GetComponent<AudioSource>().PlayOneShot(GameLostSound);
            }
            LostWorldCupMsg.enabled = true;
            GameStatus.texture = overImg[1]; 
        }

        TextScoreDisplay.text = "" + fm.ScorePlayer + " - " + fm.ScoreAI;
        // Zeroing these makes the save and goal achievement checks in _GameNotification count
        // within a single match.
        PlayerPrefs.SetInt("GoalCount", 0);
        PlayerPrefs.SetInt("GoalSaved",0);
	}
	
	// Update is called once per frame
	void Update () {
        // Each button is tested on its own. timeScale is set back to 1 before acting so that the
        // next scene, or the two-second WaitForSeconds in NextClickEvent, runs in normal scaled
        // time.
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 p = Input.mousePosition;
            if (BtnNext.HitTest(p))
            {
                Time.timeScale = 1;
                StartCoroutine(NextClickEvent(2f));
            }
            if (BtnHome.HitTest(p))
            {
                Time.timeScale = 1;
                Application.LoadLevel("UI");
            }
            if (BtnRestart.HitTest(p))
            {
                Time.timeScale = 1;
                // Restart reloads only in GameMode 1; in other modes the click does nothing beyond
                // resetting timeScale.
                if (PlayerPrefs.GetInt("GameMode") == 1)
                {
                    Application.LoadLevel("GamePlay");
                }
            }

        } 
	}
    /// <summary>
    /// Runs after the delay. In cup modes it advances or ends the cup; in other modes it records
    /// the result in the win and loss streaks.
    /// </summary>
    IEnumerator NextClickEvent(float timer)
    {
        yield return new WaitForSeconds(timer);
        if (PlayerPrefs.GetInt("GameMode") > 1)
        {
            if (fm.ScorePlayer > fm.ScoreAI)
            {
                // Destroy is deferred to the end of the frame, so the rest of this coroutine still
                // runs, including the second Destroy and ShowVersesMenu.
                Destroy(this.gameObject);
                // RoundName selects the next stage: values 1 to 5 start the following round, 6
                // means the final was won, and any other value, including a missing key read as 0,
                // starts round 1.
                switch (PlayerPrefs.GetInt("RoundName"))
                {
                    case 1: 
                            sm.StartRound2();
                    break;
                    case 2: 
                            sm.StartRound16();
                    break;
                    case 3: 
                            sm.StartQuarterFinalRound();
                    break;
                    case 4: 
                            sm.StartSemiFinalRound();
                    break;
                    case 5: 
                            sm.StartFinalRound();
                    break;
                    case 6:
                    // Winning the final unlocks CupWinner once and counts the cup win toward
                    // LegendaryPlayer at exactly 5 wins. It also adds 300 coins before loading the
                    // celebration scene.
                    if (PlayerPrefs.GetInt("Ach_CupWinner") == 0)
                    {
                        PlayerPrefs.SetInt("Ach_CupWinner", 1);
                        fm.ShowAchievement(5);
                    }
                    int WinTotal = PlayerPrefs.GetInt("WinWorldCupCount");
                    PlayerPrefs.SetInt("WinWorldCupCount",WinTotal+1);
                    if (PlayerPrefs.GetInt("WinWorldCupCount") == 5 && PlayerPrefs.GetInt("Ach_LegendaryPlayer") == 0)
                    {
                        PlayerPrefs.SetInt("Ach_LegendaryPlayer", 1);
                        fm.ShowAchievement(6);
                    }
                    int TotalCoins = PlayerPrefs.GetInt("TotalCoins");
                    PlayerPrefs.SetInt("TotalCoins", TotalCoins + 300);
                    Application.LoadLevel("WorldcupCelebration");                            
                    break;
                    default:
                            sm.StartRound1();
                    break;
                }
                Destroy(this.gameObject);
                // Runs after every branch of the switch, whichever round was started.
                sm.ShowVersesMenu();
            }
            else
            {
                // A cup loss ends the run and returns to the UI scene.
                Application.LoadLevel("UI");
            }
        }
        else
        {
            if (fm.ScorePlayer > fm.ScoreAI)
            {
                // Outside the cup, WinMatchCount and LoseMatchCount are consecutive streaks: each
                // result increments its own counter and zeroes the other. Example: three wins in a
                // row reach 3 and unlock Striker, but a loss in between resets the count to 0.
                int TotalCount = PlayerPrefs.GetInt("WinMatchCount");
                PlayerPrefs.SetInt("WinMatchCount", TotalCount + 1);
                if (PlayerPrefs.GetInt("WinMatchCount") == 3 && PlayerPrefs.GetInt("Ach_Striker") == 0)
                {
                    PlayerPrefs.SetInt("Ach_Striker", 1);
                    fm.ShowAchievement(1);
                }
                if (PlayerPrefs.GetInt("WinMatchCount") == 10 && PlayerPrefs.GetInt("Ach_StarStriker") == 0)
                {
                    PlayerPrefs.SetInt("Ach_StarStriker", 1);
                    fm.ShowAchievement(2);
                }
                if (PlayerPrefs.GetInt("WinMatchCount") == 15 && PlayerPrefs.GetInt("Ach_ElitePlayer") == 0)
                {
                    PlayerPrefs.SetInt("Ach_ElitePlayer", 1);
                    fm.ShowAchievement(4);
                }
                PlayerPrefs.SetInt("LoseMatchCount",0);

            }
            else
            {
                // Three losses in a row unlock Newbie exactly at a count of 3.
                int TotalLoss = PlayerPrefs.GetInt("LoseMatchCount");
                PlayerPrefs.SetInt("LoseMatchCount", TotalLoss + 1);
                if (PlayerPrefs.GetInt("LoseMatchCount") == 3 && PlayerPrefs.GetInt("Ach_Newbie") == 0)
                {
                    PlayerPrefs.SetInt("Ach_Newbie", 1);
                    fm.ShowAchievement(3);
                }
                PlayerPrefs.SetInt("WinMatchCount", 0);
            }
        }
    }
}
