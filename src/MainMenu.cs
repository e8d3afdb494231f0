/*
 * Runs the main menu. On enable it bounces seven buttons in, and each frame it turns a mouse or
 * touch press into a raycast against tagged colliders. A hit plays the click sound when the
 * mySound preference is on and selects that button. ButtonScaleAnim then pulses the selected
 * button for half a second, and when the pulse ends ButtonAnimPlay carries out that button's
 * action. IsTouchButtons, tempButtonObject and buttonObjectScale are shared by these steps, and
 * the flag blocks new pulses until EnableClick or DeactivateObject clears it.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	public GameObject PlayButton = null;
	public GameObject AchievementButton = null;
	public GameObject MoreGamesButton = null;
	public GameObject SoundButton = null;
	public GameObject FacebookButton = null;
	public GameObject ProfileButton = null;
	public GameObject ShopButton = null;
	public GameObject Manager;
	public GameObject CBManager;

    /// <summary>
    /// Index 0 is shown while mySound is exactly 1 and index 1 for any other value, so the array
    /// needs at least two entries.
    /// </summary>
    public Material[] SoundOnOffMat;
    public AudioClip ButtonClickSound;

	public _GameCenterManager GCManager;

	public GameObject ProfileMenuObject;
	public GameObject AchievementMenuObject;
	public GameObject CountrySelectObject;
	public GameObject SingleMultiSelectObject;
	public Camera CountryCamera;

	private bool IsCountrySelectModeOn = false;
	/// <summary>
	/// Set when a pulse finishes; while it is true ButtonScaleAnim does nothing, so no second
	/// action can start until EnableClick or DeactivateObject clears it.
	/// </summary>
	private bool IsTouchButtons = false;
	/// <summary>
	/// Button chosen by the latest tap; null means no pulse is pending.
	/// </summary>
	private GameObject tempButtonObject;
	/// <summary>
	/// Scale saved when the button was chosen, put back when its pulse ends or a newer tap replaces
	/// it.
	/// </summary>
	private Vector3 buttonObjectScale;
	/// <summary>
	/// Seconds left in the current pulse; it is reset to 0.5 only when a pulse completes, so
	/// switching buttons mid-pulse keeps the time already used.
	/// </summary>
	private float timerButtonTouchAnim = 0.5f;
	private float timerToInButtons = 1.5f;
	private int countLeagueModeFlagSelection = -1;
	public GUIText TestText; 
	int checkFlagClick;
	int countFlagClick; 
    public GameObject MsgBox;

    private bool IsPlayOnce = true;

    /// <summary>
    /// Chooses Play's wider pulse sizes in ButtonScaleAnim; SetButtonAnim rewrites it on every tap.
    /// </summary>
    private bool isStart;
    
    void Start () {
    }

    void OnEnable()
    {
        MsgBox.SetActive(false);
        isStart = false;
        // With a zero delay the six side buttons bounce in at once and Play follows 0.8 seconds
        // later.
        InitMainMenu(0);
        // The Play action ends without EnableClick, so the lock can still be set from the last
        // visit and is cleared on each enable.
        IsTouchButtons = false;

        if (PlayerPrefs.GetInt("mySound") == 1)
            SoundButton.GetComponent<Renderer>().material = SoundOnOffMat[0];
        else
            SoundButton.GetComponent<Renderer>().material = SoundOnOffMat[1];

        
    }

	void Update () {
		RaycastHit hit;
		// Camera.main is found by the MainCamera tag; without such a camera this line throws.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Only the frame the press begins counts, and only the nearest collider hit; its tag, not
        // the object itself, picks the button.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)) {
			if(hit.collider.gameObject.tag == "PlayButton"){
                isStart = true;
                if (PlayerPrefs.GetInt("mySound") > 0) { 
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
				SetButtonAnim(PlayButton);
			}else if(hit.collider.gameObject.tag == "MoreGameButton"){
                if (PlayerPrefs.GetInt("mySound") > 0) { 
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
				SetButtonAnim(MoreGamesButton);
			}else if(hit.collider.gameObject.tag == "ShopButton"){
                if (PlayerPrefs.GetInt("mySound") > 0) { 
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
		        SetButtonAnim(ShopButton);
			} else if (hit.collider.gameObject.tag == "FacebookButton") {
                if (PlayerPrefs.GetInt("mySound") > 0) { 
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
		        SetButtonAnim(FacebookButton);
			} else if (hit.collider.gameObject.tag == "SettingButton") {
                if (PlayerPrefs.GetInt("mySound") == 1) {
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
		        SetButtonAnim(SoundButton);
			} else if (hit.collider.gameObject.tag == "AchievementButton") {
                if (PlayerPrefs.GetInt("mySound") > 0) { 
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
		        SetButtonAnim(AchievementButton);
			} else if (hit.collider.gameObject.tag == "ProfileButton") {
                if (PlayerPrefs.GetInt("mySound") > 0) { 
                    this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
                }
                SetButtonAnim(ProfileButton);
            }
        }

        // Called every frame, tap or not, so a started pulse keeps advancing.
        ButtonScaleAnim();

		// On Android, holding Home, Escape (the back key) or Menu quits at once, ahead of any
		// pending button action.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
			{
				Application.Quit();
				return;
			}
		}
	}

	void SetButtonAnim(GameObject buttonObj){
		// A pulse still running ends at its saved scale, and only Play gets Play's sizes.
		if(!IsTouchButtons && tempButtonObject != null) tempButtonObject.transform.localScale = buttonObjectScale;
		isStart = buttonObj == PlayButton;
		tempButtonObject = buttonObj;
		// A tap during the one-second lockout still replaces the selection, but EnableClick then
		// sets it to null, so that tap is dropped.
		buttonObjectScale = buttonObj.transform.localScale;
	}

    /// <summary>
    /// Same rule as the inline checks in Update: any positive mySound value counts as on.
    /// </summary>
    void PlayButtonClickSound()
    {
        if (PlayerPrefs.GetInt("mySound") > 0)
        {
            this.GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
        }
    }

	/// <summary>
	/// Sets absolute sizes rather than growing the button: large for the first quarter second of
	/// the 0.5 s pulse, then a smaller size, with Play using its own wider pair.
	/// </summary>
	void ButtonScaleAnim(){
		if(!IsTouchButtons && tempButtonObject != null){
            Vector3 scale = tempButtonObject.transform.localScale;
			timerButtonTouchAnim -= Time.deltaTime;

			// Example: tap Play, then Sound 0.3 s later; the timer is near 0.2, so Sound is shown
			// only at 1.5 by 1.5 for about 0.2 s before its action runs.
			if(timerButtonTouchAnim >= 0.25f){
                if (isStart)
                {
                    tempButtonObject.transform.localScale = new Vector3(3.5f, 1.5f, 0.1f);
                }
                else
                {
                    tempButtonObject.transform.localScale = new Vector3(1.8f, 1.8f, 0.1f);
                }
			}else{
                if (isStart)
                {
                    tempButtonObject.transform.localScale = new Vector3(3.0f, 1.0f, 0.1f);
                }
                else
                {
                    tempButtonObject.transform.localScale = new Vector3(1.5f, 1.5f, 0.1f);
                }
			}
			
			// The lock goes on before the action so later frames skip this block, and the saved
			// scale replaces whichever pulse size was last set.
			if(timerButtonTouchAnim <= 0){
				IsTouchButtons = true;
				timerButtonTouchAnim = 0.5f;
				tempButtonObject.transform.localScale = buttonObjectScale;
				ButtonAnimPlay();
			}
		}
	}
	
	/// <summary>
	/// Dispatches on the selected object, not the tag. Every branch except Play reopens taps after
	/// one second through EnableClick; Play stays locked until the menu deactivates.
	/// </summary>
	void ButtonAnimPlay(){
		if(tempButtonObject == PlayButton){
            MsgBox.SetActive(false);
			ExitMainMenu();
			SingleMultiSelectObject.SetActive(true);
		}else if(tempButtonObject == MoreGamesButton){
			CBManager.GetComponent<ChartboostExample>().ShowMoreGames();
            MsgBox.SetActive(false);
			StartCoroutine(EnableClick(1));
		}else if(tempButtonObject == AchievementButton){
            MsgBox.SetActive(false);
            // With no reachable network the call is skipped and MsgBox is shown instead; Facebook,
            // Profile and Shop use the same check.
            if (Application.internetReachability != NetworkReachability.NotReachable)
                GCManager.GC_ReportAchievementScore();
            else
            {
                MsgBox.SetActive(true);
            }
			StartCoroutine(EnableClick(1));
		}else if(tempButtonObject == FacebookButton){
            MsgBox.SetActive(false);
            if (Application.internetReachability != NetworkReachability.NotReachable)
                FacebookManager.GetInstance().SetLogin();
            else
            {
                MsgBox.SetActive(true);
            }
			StartCoroutine(EnableClick(1));
		}else if(tempButtonObject == ProfileButton){
            MsgBox.SetActive(false);
            if (Application.internetReachability != NetworkReachability.NotReachable)
                GCManager.GC_ReportHighScore();
            else
            {
                MsgBox.SetActive(true);
            }
			StartCoroutine(EnableClick(1));
		}else if(tempButtonObject == ShopButton){
            MsgBox.SetActive(false);
            // The Shop branch opens a tweet page through Tweet rather than any shop screen.
            if (Application.internetReachability != NetworkReachability.NotReachable)
                Tweet(); 
            else
            {
                MsgBox.SetActive(true);
            }
			StartCoroutine(EnableClick(1));
		} else if (tempButtonObject == SoundButton) {
            MsgBox.SetActive(false);
			// Any stored value other than 1 turns sound on, including the 0 that GetInt returns
			// for a missing key.
			if(PlayerPrefs.GetInt("mySound") == 1){
                PlayerPrefs.SetInt("mySound", 0);
                SoundButton.GetComponent<Renderer>().material = SoundOnOffMat[1];
            }else{
                PlayerPrefs.SetInt("mySound", 1);
                SoundButton.GetComponent<Renderer>().material = SoundOnOffMat[0];
            }

			// The new mySound value is already stored when UIManager is asked to play the menu
			// music.
			Manager.GetComponent<UIManager>().PlayMenuBGSound();
			StartCoroutine(EnableClick(1));
		}
	}
	
    /// <summary>
    /// Hands a fixed share address to the system through Application.OpenURL; nothing comes back to
    /// this class.
    /// </summary>
    public void Tweet()
    {
        Application.OpenURL("https://twitter.com/intent/tweet?text=Soccer%20Penalty%20Shootout%202014!&url=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.welsavik.soccerpenalty");
	}   

	/// <summary>
	/// Ends the lockout after TIMER seconds; because it also clears tempButtonObject, any tap made
	/// in the meantime is discarded.
	/// </summary>
	IEnumerator EnableClick(float TIMER){
		yield return new WaitForSeconds(TIMER);
        tempButtonObject = null;
		IsTouchButtons = false;
	}

    IEnumerator waitForIsPlayOnceMaketrue()
    {
        yield return new WaitForSeconds(1.0f);
        IsPlayOnce = true;

    }

    /// <summary>
    /// Selection and lock are reset before SetActive(false), because deactivating the object stops
    /// its coroutines, so a pending EnableClick would never run.
    /// </summary>
    IEnumerator DeactivateObject(float TIMER)
    {
        yield return new WaitForSeconds(TIMER);
        tempButtonObject = null;
        IsTouchButtons = false;
        this.gameObject.SetActive(false);
    }

	public void InitMainMenu(float Timer){
		StartCoroutine(waitForFacebookBounceAnim(Timer, true));
		StartCoroutine(waitForProfileBounceAnim(Timer, true));
		StartCoroutine(waitForSettingBounceAnim(Timer, true));
		StartCoroutine(waitForAchievementBounceAnim(Timer, true));
		StartCoroutine(waitForMoreGamesBounceAnim(Timer, true));
		StartCoroutine(waitForShopButtonBounceAnim(Timer, true));
        StartCoroutine(waitForPlayBounceAnim(Timer + 0.8f, true));
	}
	
	public void ExitMainMenu(){		
		StartCoroutine(waitForProfileBounceAnim(0, false));
		StartCoroutine(waitForMoreGamesBounceAnim(0, false));
		StartCoroutine(waitForFacebookBounceAnim(0, false));
		StartCoroutine(waitForSettingBounceAnim(0, false));
		StartCoroutine(waitForAchievementBounceAnim(0, false));
		StartCoroutine(waitForShopButtonBounceAnim(0, false));
		// Play leaves 0.7 s after the others, and its coroutine then schedules DeactivateObject
		// one second later, so the menu switches off about 1.7 s after this call.
		StartCoroutine(waitForPlayBounceAnim(0.7f, false));
	}

	/// <summary>
	/// Same exit as ExitMainMenu, except that Play's out animation schedules no DeactivateObject,
	/// so the menu object stays active.
	/// </summary>
	void ExitMainMenuSocial(){		
		StartCoroutine(waitForProfileBounceAnim(0, false));
		StartCoroutine(waitForMoreGamesBounceAnim(0, false));
		StartCoroutine(waitForFacebookBounceAnim(0, false));
		StartCoroutine(waitForSettingBounceAnim(0, false));
		StartCoroutine(waitForAchievementBounceAnim(0, false));
		StartCoroutine(waitForShopButtonBounceAnim(0, false));
		StartCoroutine(waitForPlayBounceAnimSocial(0.7f, false));
	}

    /// <summary>
    /// VALUE true plays the in clip and false the out clip; each clip name must exist on the
    /// button's Animation component.
    /// </summary>
    IEnumerator waitForPlayBounceAnim(float TIMER, bool VALUE)
    {
        yield return new WaitForSeconds(TIMER);
        if (VALUE)
        {
            PlayButton.GetComponent<Animation>().Play("PlayBounceInLeftAnim");
        }
        else
        {
            PlayButton.GetComponent<Animation>().Play("PlayBounceOutRightAnim");
            StartCoroutine(DeactivateObject(1.0f));
        }
    }

    IEnumerator waitForPlayBounceAnimSocial(float TIMER, bool VALUE)
    {
        yield return new WaitForSeconds(TIMER);
        if (VALUE)
        {
            PlayButton.GetComponent<Animation>().Play("PlayBounceInLeftAnim");
        }
        else
        {
            PlayButton.GetComponent<Animation>().Play("PlayBounceOutRightAnim");
        }
    }
    
    /// <summary>
    /// The side-button coroutines follow the same wait-then-play pattern; only
    /// waitForPlayBounceAnim also deactivates the menu.
    /// </summary>
    IEnumerator waitForProfileBounceAnim(float TIMER, bool VALUE){
		yield return new WaitForSeconds(TIMER);		
		if(VALUE){
			ProfileButton.GetComponent<Animation>().Play("ProfileBounceInAnim");
		}else{ 
			ProfileButton.GetComponent<Animation>().Play("ProfileBounceOutAnim");
        }
	}

    IEnumerator waitForMoreGamesBounceAnim(float TIMER, bool VALUE)
    {
        yield return new WaitForSeconds(TIMER);
		if(VALUE){
		    MoreGamesButton.GetComponent<Animation>().Play("MoreGamesBounceInAnim");
		}else{
		    MoreGamesButton.GetComponent<Animation>().Play("MoreGamesBounceOutAnim");
        }
	}
	
	IEnumerator waitForShopButtonBounceAnim(float TIMER, bool VALUE){
		yield return new WaitForSeconds(TIMER);
		if(VALUE){
			ShopButton.GetComponent<Animation>().Play("ShopMenuBounceInAnim");
		}else{
			ShopButton.GetComponent<Animation>().Play("ShopMenuBounceOutAnim");
        }
	}
	
	IEnumerator waitForFacebookBounceAnim(float TIMER, bool VALUE){
		yield return new WaitForSeconds(TIMER);
		if(VALUE){
			FacebookButton.GetComponent<Animation>().Play("FacebookBounceInAnim");
		}else{
			FacebookButton.GetComponent<Animation>().Play("FacebookBounceOutAnim");
        }
	}
	
	IEnumerator waitForSettingBounceAnim(float TIMER, bool VALUE){
		yield return new WaitForSeconds(TIMER);
		if(VALUE){
			SoundButton.GetComponent<Animation>().Play("SettingBounceInAnim");
		}else{
			SoundButton.GetComponent<Animation>().Play("SettingBounceOutAnim");
        }
	}
	
	IEnumerator waitForAchievementBounceAnim(float TIMER, bool VALUE){
		yield return new WaitForSeconds(TIMER);
		if(VALUE){
			AchievementButton.GetComponent<Animation>().Play("AcheivementBounceInAnim");
		}else{
			AchievementButton.GetComponent<Animation>().Play("AcheivementBounceOutAnim");
        }
	}
}
