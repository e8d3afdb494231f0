/*
 * Runs a challenge-mode scene. Start reads the level and round from prefs, treating a saved level
 * of 0 as 1, and sets a 70-second clock. InitializeGame then retags random boxes as targets and
 * dangers using the per-level counts. Update counts the clock down and opens the pause menu on a
 * button press. Balls report through SendMessage: LevelUpdate on each target hit adds coins,
 * advances and saves the round and reloads the scene. InstantiateBall after each shot counts the
 * kick and spawns the next ball, reloading once the level's kicks are used. When the clock runs
 * out, a game-over object spawns and time freezes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class _ChallengeManager : MonoBehaviour {

	// Use this for initialization

    public GameObject FootBall;

    public Texture2D[] TargetTexture;

    public GUITexture PauseBtn;
    public GUITexture UIBG;
    public GUITexture CoinsBG;


    public GameObject[] NormalBox;
    public GameObject[] DangerBox;



    private int NormalRand = 0;
    private int DangerRand = 0;

    private int LevelIndex = 0;
    /// <summary>
    /// This field is never read or changed.
    /// </summary>
    private int TryIndex = 0;
    private int RoundIndex = 0;

    private int Coins = 0;


    /// <summary>
    /// Fields start at 0 on every scene load, so kick counts restart with each reload.
    /// </summary>
    private int CurrentKick = 0;
    private int TotalKick = 0;
    private int DoneKick = 0;


    private int TargetKick = 0;
    

    public GUITexture[] BallIcons;
    public Texture2D[] Icons;

    public GUIText TextTimer;
    public GUIText CoinsText;

    float width = 0;
    float height = 0;

    string log;

    private float currentTurnTime;
    public float GameTime;

    public GameObject BallStack;

    private bool isOver = false;

    public GameObject GameOver;

    public AudioClip overSound;

    float currentTime = 0.0f;

   int Minutes = 0;
    int Seconds = 0;

    int TotalCoins = 0;


    public GameObject PauseMenu;
    int GameFontSize = 0;

	void Start () {

        if (PlayerPrefs.GetInt("mySound") < 1)
        {
            GetComponent<AudioSource>().Stop();
        }
        else
        {
            GetComponent<AudioSource>().Play();
        }

         width = Screen.width;
        height = Screen.height;

        if (width > 1920)
        {
            GameFontSize = 64;
        }
        else if (width > 1280)
        {
            GameFontSize = 42;
        }
        else if (width > 800)
        {
            GameFontSize = 25;
        }
        else
        {
            GameFontSize = 16;

        }

        // For a width of 1366, GameFontSize is 42, so coins use 79 and the timer 74.
        CoinsText.fontSize = GameFontSize*2 - 5;
        TextTimer.fontSize = GameFontSize*2 - 10;

        UIBG.pixelInset = new Rect(0, 0, width/5, height/11f);
        CoinsBG.pixelInset = new Rect(0, 0, width / 5, height / 10f);
        PauseBtn.pixelInset = new Rect(0, 0, height/6, height/6);

        // These prefs persist across reloads; GameOverMessage and SetLevelNumber write them.
        LevelIndex = PlayerPrefs.GetInt("LEVELNO");
        RoundIndex = PlayerPrefs.GetInt("ROUNDINDEX");

        if (LevelIndex == 0)
        {
            LevelIndex = 1; 
        }

        // Each scene load, including every reload, restarts the clock at 70 seconds.
        GameTime = 70;

        InitializeGame();

        TotalCoins = PlayerPrefs.GetInt("TotalCoins");

	}

    void InitializeGame()
    {

       switch(LevelIndex)
       {
           // Each case calls LoadLevel with the target and danger counts and sets the kicks
           // allowed; for example, level 4 marks 3 targets and 8 dangers and allows 4 kicks. A
           // level outside 1 to 10 marks nothing and leaves TotalKick at 0.
           case 1:

               LoadLevel(1, 3);
               TotalKick = 2;
               break;
           case 2:

               LoadLevel(2,4);
               TotalKick = 3;
               break;
           case 3:

               LoadLevel(2, 6);
               TotalKick = 2;
               break;
           case 4:

               LoadLevel(3, 8);
               TotalKick = 4;
               break;
           case 5:
               LoadLevel(3,10);
               TotalKick = 4;
               break;
           case 6:
               LoadLevel(4, 10);
               TotalKick = 5;
               break;
           case 7:
               LoadLevel(4, 12);
               TotalKick = 4;
               break;
           case 8:
               LoadLevel(5, 12);
               TotalKick = 5;
               break;

           case 9:
               LoadLevel(5, 14);
               TotalKick = 5;
               break;
           case 10:
               LoadLevel(5, 16);
               TotalKick = 5;
               break;
       }

       DoneKick = TotalKick;

    }






    /// <summary>
    /// Time builds up in currentTurnTime, and every full second GameTime drops by 1 and the display
    /// values are recomputed; for example, 69 shows as 01:09. Changes from TimeIncrement or
    /// TimeDecrement appear only at the next tick.
    /// </summary>
    void GameTimer()
    {
        currentTurnTime += Time.deltaTime;
        if (currentTurnTime > 1.0f)
        {
            GameTime -= 1f;
            currentTurnTime = 0.0f;

            Minutes = (int)GameTime / 60;
            Seconds = (int)GameTime % 60;
        }

        // The display only refreshes while time remains, so 00:00 is written explicitly below.
        if (GameTime > 0)
        {
          TextTimer.text = string.Format("{0:00}:{1:00}", Minutes, Seconds);
        }

        // This also catches a clock pushed below zero by TimeDecrement, since -2 gives 0 minutes
        // and -2 seconds. isOver makes the game over fire only once.
        if (Minutes < 1 && Seconds < 1 && GameTime < 1 && !isOver)
        {
            isOver = true;
            TextTimer.text = string.Format("{0:00}:{1:00}", 0, 0);
            if (PlayerPrefs.GetInt("mySound") > 0)
            {
                GetComponent<AudioSource>().PlayOneShot(overSound);
            }
            StartCoroutine(SetGameOver(2));
        }


    }

   


    /// <summary>
    /// Time freezes only after the game-over object exists, and the restart and home buttons set it
    /// back to 1.
    /// </summary>
    IEnumerator SetGameOver(float tm)
    {
        yield return new WaitForSeconds(tm);

        Instantiate(GameOver);
        

        Time.timeScale = 0;

    }



	void LoadLevel(int Target, int DangerIndex){

		// The last kick's targets and dangers turn back into plain boxes first, so each new chance
		// tags the level's counts afresh instead of piling up until no plain box is left.
		foreach (string Tagged in new[] { "target", "danger" })
			foreach (GameObject Box in GameObject.FindGameObjectsWithTag (Tagged)) {
				// Texture 0 marks a plain box, 1 a target and 2 a danger, so TargetTexture needs
				// at least three entries.
				Box.GetComponent<Renderer>().material.mainTexture = TargetTexture[0];
				Box.tag = "box";
			}
		
		for (int i = 0; i< Target; i++ ){
			
			// Plain boxes are looked up again on each pass, so a box already retagged cannot be
			// picked twice. The scene needs at least Target plus DangerIndex plain boxes.
			NormalBox = GameObject.FindGameObjectsWithTag ("box");
			
			NormalRand = Random.Range(0, NormalBox.Length );
			
			NormalBox[NormalRand].GetComponent<Renderer>().material.mainTexture = TargetTexture[1];
			NormalBox[NormalRand].gameObject.tag = "target";
			
		}
		
		for (int j = 0; j< DangerIndex; j++ ){
			
			DangerBox = GameObject.FindGameObjectsWithTag ("box");
			
			DangerRand = Random.Range(0, DangerBox.Length );
			
			DangerBox[DangerRand].GetComponent<Renderer>().material.mainTexture = TargetTexture[2];
			DangerBox[DangerRand].gameObject.tag = "danger";
			
		}
		
		
		
	}

	// Update is called once per frame
	void Update () {


        if (Input.GetMouseButtonDown(0))
        {
            Vector3 PT = Input.mousePosition;

            // The pause button does nothing while time is frozen.
            if (PauseBtn.HitTest(PT) && Time.timeScale > 0)
            {
                Instantiate(PauseMenu);
            }


        }

      CoinsText.text = "" + TotalCoins;


        // Once isOver is set, the clock stops entirely.
        if(!isOver)
        GameTimer();
	
	}



    /// <summary>
    /// The argument is ignored; every call adds 10 seconds.
    /// </summary>
    public void TimeIncrement(float time)
    {
        GameTime += 10;
    }

    /// <summary>
    /// The argument is ignored; every call takes 5 seconds.
    /// </summary>
    public void TimeDecrement(float time)
    {
        GameTime -= 5;
    }

    public void LevelUpdate()
    {
        // TargetKick starts at 0 on each load, so the first hit makes it 1 and the test below
        // holds for any TotalKick of 1 or more.
        TargetKick++;

        TotalCoins += 5;

        PlayerPrefs.SetInt("TotalCoins", TotalCoins);

        // With TotalKick at 2, the first and second hits both pass (2 > 0, 2 > 1). Each one
        // advances the round and schedules a reload.
        if (TotalKick > (TargetKick - 1))
        {
            RoundIndex++;

            log = "Level Update to " + LevelIndex + 1;
       
      
            SetLevelNumber(LevelIndex);
        }

        
    }

    void SetLevelNumber(int Index)
    {
        // Ten rounds move to the next level and reset the round count; level 10 is the last, so
        // it is played again.
        if (RoundIndex > 9)
        {
            PlayerPrefs.SetInt("LEVELNO", Index < 10 ? Index + 1 : 10);
            PlayerPrefs.SetInt("ROUNDINDEX", 0);
        }
        else
        {
            PlayerPrefs.SetInt("ROUNDINDEX", RoundIndex);
        }

      

        // Either way, the scene reloads 3.1 seconds later, after the ball's own respawn delays.
        StartCoroutine(ReLoadGame());
        
        
    }


    /// <summary>
    /// The ball's WaitForNewBall sends this message once per ball.
    /// </summary>
    public void InstantiateBall()
    {
         CurrentKick++;
         DoneKick--;
        
         

        StartCoroutine(GetNewChance(1));
    }

    IEnumerator GetNewChance(float tm)
    {
        yield return new WaitForSeconds(tm);

        // Every case reloads once CurrentKick reaches that level's TotalKick; for example, level 2
        // reloads after its third kick.
        switch(LevelIndex){

            case 1:
                if (CurrentKick > 1)
                    StartCoroutine(LoadGameQuickly());
                break;
            case 2:
                if (CurrentKick > 2)
                    StartCoroutine(LoadGameQuickly());
                break;
            case 3:
                if (CurrentKick > 1)
                    StartCoroutine(LoadGameQuickly());
                break;
            case 4:
                if (CurrentKick > 3)
                    StartCoroutine(LoadGameQuickly());
                break;
            case 5:
                if (CurrentKick > 3)
                    StartCoroutine(LoadGameQuickly());
                break;
            case 6:
                if (CurrentKick > 4)
                    StartCoroutine(LoadGameQuickly());
                break;
            case 7:
                if (CurrentKick > 3)
                    StartCoroutine(LoadGameQuickly());
                break;
            case 8:
                if (CurrentKick > 4)
                    StartCoroutine(LoadGameQuickly());
                break;

            case 9:
                if (CurrentKick > 4)
                    StartCoroutine(LoadGameQuickly());
                break;
            case 10:
                if (CurrentKick > 4)
                    StartCoroutine(LoadGameQuickly());
                break;
            

        }
        // A new ball and stack are spawned and more boxes retagged for the next kick; once the
        // level's kicks are used up, LoadGameQuickly loads the scene again for a new try.
        Instantiate(FootBall);
        Instantiate(BallStack);
        InitializeGame();




    }

    IEnumerator LoadGameQuickly()
    {
        yield return new WaitForSeconds(0.1f);
        // This reload waits 0.1 s, while ReLoadGame waits 3.1 s after a target hit.
        Application.LoadLevel("ChallengeMode");
    }



    IEnumerator ReLoadGame()
    {
        yield return new WaitForSeconds(3.1f);
        Application.LoadLevel("ChallengeMode");
    }

    /// <summary>
    /// The current game keeps running; only the next scene load starts again from level 1, round 0.
    /// </summary>
    public void GameOverMessage()
    {
        PlayerPrefs.SetInt("ROUNDINDEX", 0);
        PlayerPrefs.SetInt("LEVELNO", 0);

    }


    void OnGUI()
    {
      
    }

}
