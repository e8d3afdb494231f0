/*
 * Runs the game-mode menu. On enable it sizes the coin counter to the screen, shows the TotalCoins
 * balance and bounces four buttons in after 1.5 seconds. Taps are raycast against tagged
 * colliders: mode and back buttons pulse for half a second before ButtonAnimPlay acts, while
 * dialog buttons act on the same frame. League and world cup choices are stored in the GameMode
 * preference (1 and 2) before the country menu opens, and the challenge path loads its own scene.
 * World cup access is paid from TotalCoins: 500 once to unlock, stored as WorldCupUnlocked, then
 * 100 per entry.
 */
using UnityEngine;
using System.Collections;

public class ModeSelection : MonoBehaviour {
	public GameObject WorldCupModeButton;
	public GameObject LeagueModeButton;
	public GameObject ChallangeModeButton;
	public GameObject ModeSelectionBackButton;
	
	public GameObject CountrySelectObject;
	public GameObject WorldCupLockButton;
	public GameObject SingleMultiObject;
    public GameObject MsgBox;
    public GameObject WorldCupYesButton;
    public GameObject WorldCupNoButton;
    public GameObject WorldCupOkButton;

    public TextMesh NoCoinsText;
    public TextMesh ConfirmText;

    public _AdColonyManager ADCManager;

    public GameObject CHModeOptions;
    public GameObject MenuBG;
    public GUIText CoinsText;
    public AudioClip ButtonClickSound;
    /// <summary>
    /// Screen size and font tier are read again on each enable; only the width picks the tier.
    /// </summary>
    float width;
    float height;
    int GameFontSize;
    public GUITexture CoinsBg; 
    /// <summary>
    /// Coin dialogs: too few coins to unlock, the world cup entry-fee prompt, and too few coins for
    /// the fee.
    /// </summary>
    public GameObject CoinsShortMessage;
    public GameObject WorldcupInfoMessage;
    public GameObject CoinsShortMessageWC;

	/// <summary>
	/// Set when a pulse ends. No timer clears it here; only the dialog handlers, the lock branch or
	/// DeactivateObject do.
	/// </summary>
	private bool IsTouchButtons = false;
	private float timerButtonTouchAnim = 0.5f;
	private Vector3 buttonObjectScale;
	/// <summary>
	/// Delay in seconds before the buttons bounce in on each enable.
	/// </summary>
	private float timerToInButtons = 1.5f;
	private GameObject tempButtonObject;

	/// <summary>
	/// Start runs once per object rather than on every enable, so these two dialogs are hidden only
	/// the first time; after that they close through their own buttons.
	/// </summary>
	void Start () {
	    CoinsShortMessage.SetActive(false);
        WorldcupInfoMessage.SetActive(false);
	}

    void OnEnable()
    {
        width = Screen.width;
        height = Screen.height;
        // Width tiers: above 1920 gives 64, above 1280 gives 42, above 800 gives 25, otherwise 16.
        // A 1280-wide screen is not above 1280, so it gets 25 and CoinsText gets 25*2-10 = 40.
        if (width > 1920) GameFontSize = 64;
        else if (width > 1280) GameFontSize = 42;
        else if (width > 800) GameFontSize = 25;
        else GameFontSize = 16;

        CoinsText.fontSize = (GameFontSize * 2 - 10);
        // Screen sizes are ints, so these divisions truncate: 1280 by 720 gives a 213 by 60 inset.
        CoinsBg.pixelInset = new Rect(0, 0, Screen.width / 6, Screen.height / 12);

		// A missing key reads as 0, so a new player sees 0 coins.
		int TotalCoins = PlayerPrefs.GetInt("TotalCoins");
		CoinsText.text = "" + TotalCoins;

        NoCoinsText.text = "You dont have enough coins to \npurchase this mode!";
        ConfirmText.text = "Do you want to unlock WorldCup \nmode for 500 coins?";

        InitModeSelectionMenu();
    }

    /// <summary>
    /// State is reset before SetActive(false), because deactivating the object stops its
    /// coroutines.
    /// </summary>
    IEnumerator DeactivateObject(float TIMER)
    {
        yield return new WaitForSeconds(TIMER);
        IsTouchButtons = false;
        tempButtonObject = null;
        this.gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            // Mode, lock and back tags only select a button for ButtonAnimPlay to act on after the
            // pulse; the dialog tags below act at once.
            if (hit.collider.gameObject.tag == "LeagueModeButton")
            {
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
				SetButtonAnim(LeagueModeButton);
				
            }
            else if (hit.collider.gameObject.tag == "WorldCupModeButton")
            {
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
				SetButtonAnim(WorldCupModeButton);
				
            }
            else if (hit.collider.gameObject.tag == "WorldCupLock")
            {
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
				SetButtonAnim(WorldCupLockButton);
				
            }
            else if (hit.collider.gameObject.tag == "NoBtn")
            {
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
                // Closing the dialog clears the selection and lock, so the buttons behind it
                // respond again.
                tempButtonObject = null;
                IsTouchButtons = false;
                MsgBox.SetActive(false);
            }
            else if (hit.collider.gameObject.tag == "OkBtn")
            {
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
                tempButtonObject = null;
                IsTouchButtons = false;
                MsgBox.SetActive(false);
            }
            else if (hit.collider.gameObject.tag == "YesBtn")
            {
                // The bought world cup button is moved to a fixed local position and replaces the
                // lock right away.
                WorldCupModeButton.transform.localPosition = new Vector3(5.4f, -0.9f, 0);
                WorldCupModeButton.SetActive(true);
                WorldCupLockButton.SetActive(false);
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
                tempButtonObject = null;
                IsTouchButtons = false;
                MsgBox.SetActive(false);

                // Yes is shown only when the lock tap found at least 500 coins, so 500 is taken
                // here without another check; for example, 650 coins leave 150.
                int cCoins = PlayerPrefs.GetInt("TotalCoins");
                PlayerPrefs.SetInt("TotalCoins", cCoins - 500);
                CoinsText.text = "" + PlayerPrefs.GetInt("TotalCoins");
                // waitForModeSelectionBackBounceAnim reads this flag on later visits to show the
                // unlocked button, and the player goes straight on to the world cup.
                PlayerPrefs.SetInt("WorldCupUnlocked", 1);
                PlayWorldCup();
            }
            else if (hit.collider.gameObject.tag == "ChallangeModeButton")
            {
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
				SetButtonAnim(ChallangeModeButton);
				
            }
            else if (hit.collider.gameObject.tag == "ModeSelectionBackButtontn")
            {
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
				SetButtonAnim(ModeSelectionBackButton);
				
            }
            else if (hit.collider.gameObject.tag == "wok")
            {
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
                // Entry fee: 100 is taken only when the balance covers it, and PlayWorldCup runs
                // in both cases; for example, 340 becomes 240.
                int cCoins1 = PlayerPrefs.GetInt("TotalCoins");
                if (cCoins1 >= 100)
                {
                    PlayerPrefs.SetInt("TotalCoins", cCoins1 - 100);
                }
                tempButtonObject = null;
                IsTouchButtons = false;
                WorldcupInfoMessage.SetActive(false);
                PlayWorldCup();
            }
            else if (hit.collider.gameObject.tag == "wclose")
            {
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
                // Closes all three coin dialogs and ends the lock left by the world cup pulse,
                // without leaving the menu.
                tempButtonObject = null;
                IsTouchButtons = false;
                WorldcupInfoMessage.SetActive(false);
                CoinsShortMessage.SetActive(false);
                CoinsShortMessageWC.SetActive(false);
            }
            else if (hit.collider.gameObject.tag == "playnow")
            {
                if (PlayerPrefs.GetInt("mySound") > 0)
                {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
                tempButtonObject = null;
                IsTouchButtons = false;
                WorldcupInfoMessage.SetActive(false);
                CoinsShortMessage.SetActive(false);
                CoinsShortMessageWC.SetActive(false);
                // Bounces this menu out, then WaitForCHmode loads the ChallengeMode scene by name
                // after one second; that scene must be in the build.
                ExitModeSelectionMenu();
                StartCoroutine(WaitForCHmode());
            }
        }

        // Called every frame, so a selected button keeps pulsing without further taps.
        ButtonScaleAnim();
	}

    IEnumerator WaitForCHmode()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel("ChallengeMode");
    }

    /// <summary>
    /// Stop halts whatever clip is playing on the world cup button before its bounce-in clip is
    /// played after the delay.
    /// </summary>
    IEnumerator StartAnim(float timer)
    {
        yield return new WaitForSeconds(timer);
        WorldCupModeButton.GetComponent<Animation>().Stop();
        WorldCupModeButton.GetComponent<Animation>().Play("ChallengeModeBounceInRightAnim");
    }

    IEnumerator ShowCountrySelectMenu(float timer)
    {
        yield return new WaitForSeconds(timer);
        CountrySelectObject.SetActive(true);
    }

    /// <summary>
    /// Stores GameMode 2 and opens the country menu after one second while this menu bounces out;
    /// both the purchase and the entry-fee paths end here.
    /// </summary>
    void PlayWorldCup()
    {
        ExitModeSelectionMenu();
        PlayerPrefs.SetInt("GameMode", 2);
        StartCoroutine(ShowCountrySelectMenu(1));

        ExitModeSelectionMenu();
    }

    /// <summary>
    /// Acts on the pulsed button. The world cup and lock branches open dialogs and keep the menu
    /// active; the other branches leave through ExitModeSelectionMenu, which deactivates it a
    /// second later.
    /// </summary>
    void ButtonAnimPlay()
    {
        if (tempButtonObject == WorldCupModeButton)
        {
            int cCoins = PlayerPrefs.GetInt("TotalCoins");
            // At least 100 coins opens the entry-fee prompt and fewer opens the short-of-coins
            // message; in both cases the pulse lock stays on until a dialog button is tapped.
            if (cCoins >= 100)
            {
                WorldcupInfoMessage.SetActive(true);
            }
            else
                CoinsShortMessageWC.SetActive(true);
        }
        else if (tempButtonObject == WorldCupLockButton)
        {
            // The lock branch clears the selection and lock before it opens a dialog, so Yes or No
            // finds nothing pending.
            tempButtonObject = null;
            IsTouchButtons = false;
            int cCoins = PlayerPrefs.GetInt("TotalCoins");
            // At 500 or more, MsgBox shows the confirm text with Yes and No and hides Ok and the
            // no-coins text; below 500 a separate message is shown and MsgBox is left unchanged.
            if (cCoins >= 500)
            {
                MsgBox.SetActive(true);
                NoCoinsText.gameObject.SetActive(false);
                ConfirmText.gameObject.SetActive(true);
                WorldCupOkButton.SetActive(false);
                WorldCupYesButton.SetActive(true);
                WorldCupNoButton.SetActive(true);
            }
            else
            {
                ConfirmText.gameObject.SetActive(false);
                WorldCupYesButton.SetActive(false);
                WorldCupNoButton.SetActive(false);
                CoinsShortMessage.SetActive(true);
            }
           
        }
        else if (tempButtonObject == LeagueModeButton)
        {
            // GameMode holds the stored mode choice: 1 here, 2 in PlayWorldCup.
            PlayerPrefs.SetInt("GameMode", 1);
            StartCoroutine(ShowCountrySelectMenu(1));
            ExitModeSelectionMenu();
        }
        else if (tempButtonObject == ChallangeModeButton)
        {
            // The menu background is hidden before the challenge options, which are separate
            // objects, are shown.
            MenuBG.SetActive(false);
            ExitModeSelectionMenu();
            CHModeOptions.SetActive(true);
        }
        else if (tempButtonObject == ModeSelectionBackButton)
        {
            ExitModeSelectionMenu();
            SingleMultiObject.SetActive(true);
        }
    }

    void SetButtonAnim(GameObject buttonObj)
    {
        // A pulse still running ends at its saved scale, so a second tap doesn't keep its growth.
        if (!IsTouchButtons && tempButtonObject != null) tempButtonObject.transform.localScale = buttonObjectScale;
        tempButtonObject = buttonObj;
        buttonObjectScale = buttonObj.transform.localScale;
    }

    /// <summary>
    /// Grows the scale by 0.05 per frame for the first quarter second and shrinks it by 0.05 per
    /// frame after that, so the peak depends on frame rate: at 60 fps about 15 frames add roughly
    /// 0.75. The final restore sets the exact saved scale, so no drift remains.
    /// </summary>
    void ButtonScaleAnim()
    {
        if (!IsTouchButtons && tempButtonObject != null)
        {
            Vector3 scale = tempButtonObject.transform.localScale;
            timerButtonTouchAnim -= Time.deltaTime;

            if (timerButtonTouchAnim >= 0.25f)
            {
                tempButtonObject.transform.localScale = new Vector3(scale.x + 0.05f, scale.y + 0.05f, scale.z);
            }
            else
            {
                tempButtonObject.transform.localScale = new Vector3(scale.x - 0.05f, scale.y - 0.05f, scale.z);
            }

            if (timerButtonTouchAnim <= 0)
            {
                // The lock goes on before acting, so the following frames skip the pulse while
                // ButtonAnimPlay runs.
                IsTouchButtons = true;
                timerButtonTouchAnim = 0.5f;
                tempButtonObject.transform.localScale = buttonObjectScale;
                ButtonAnimPlay();
            }
        }
    }

    private void InitModeSelectionMenu()
    {
        // All four buttons wait the same 1.5 s and enter together.
        StartCoroutine(waitForWorldcupModeBounceAnim(timerToInButtons, true));
        StartCoroutine(waitForLeagueModeBounceAnim(timerToInButtons, true));
        StartCoroutine(waitForChallangeModeBounceAnim(timerToInButtons, true));
        StartCoroutine(waitForModeSelectionBackBounceAnim(timerToInButtons, true));
    }

    private void ExitModeSelectionMenu()
    {
        // The out animations start at once; the back button's coroutine also schedules
        // DeactivateObject, which turns this menu off one second later.
        StartCoroutine(waitForWorldcupModeBounceAnim(0, false));
        StartCoroutine(waitForLeagueModeBounceAnim(0, false));
        StartCoroutine(waitForChallangeModeBounceAnim(0, false));
        StartCoroutine(waitForModeSelectionBackBounceAnim(0, false));
    }

    IEnumerator waitForWorldcupModeBounceAnim(float TIMER, bool VALUE)
    {
        yield return new WaitForSeconds(TIMER);
        if (VALUE)
        {
            // The same clip plays on both the world cup button and its lock, so whichever one is
            // active moves.
            WorldCupModeButton.GetComponent<Animation>().Play("ChallengeModeBounceInRightAnim");
            WorldCupLockButton.GetComponent<Animation>().Play("ChallengeModeBounceInRightAnim");
        }
        else
        {
            WorldCupModeButton.GetComponent<Animation>().Play("ChallengeModeBounceOutRightAnim");
            WorldCupLockButton.GetComponent<Animation>().Play("ChallengeModeBounceOutRightAnim");
        }
    }

    IEnumerator waitForLeagueModeBounceAnim(float TIMER, bool VALUE)
    {
        yield return new WaitForSeconds(TIMER);
        if (VALUE)
        {
            LeagueModeButton.GetComponent<Animation>().Play("LeagueModeBounceInLeftAnim");
        }
        else
        {
            LeagueModeButton.GetComponent<Animation>().Play("LeagueModeBounceOutLeftAnim");
        }
    }

    IEnumerator waitForChallangeModeBounceAnim(float TIMER, bool VALUE)
    {
        yield return new WaitForSeconds(TIMER);
        if (VALUE)
        {
            ChallangeModeButton.GetComponent<Animation>().Play("WorldCupModeBounceInDownAnim");
        }
        else
        {
            ChallangeModeButton.GetComponent<Animation>().Play("WorldCupModeBounceOutDownAnim");
        }
    }

    IEnumerator waitForModeSelectionBackBounceAnim(float TIMER, bool VALUE)
    {
        yield return new WaitForSeconds(TIMER);
        if (VALUE)
        {
            ModeSelectionBackButton.GetComponent<Animation>().Play("ModeSelectionBounceInAnim");           
        }
        else
        {
            ModeSelectionBackButton.GetComponent<Animation>().Play("ModeSelectionBounceOutAnim");
            StartCoroutine(DeactivateObject(1.0f));
        }
        // Runs after both the in and the out animation and sets which world cup object is active
        // from WorldCupUnlocked. On enable this happens only after the 1.5 s delay, so until then
        // the state from the last visit is shown.
        int check = PlayerPrefs.GetInt("WorldCupUnlocked");
        if (check > 0)
        {
            WorldCupModeButton.SetActive(true);
            WorldCupLockButton.SetActive(false);
        }
        else
        {
            WorldCupModeButton.SetActive(false);
            WorldCupLockButton.SetActive(true);
        }
    }
}
