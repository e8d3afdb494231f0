/*
 * Runs a two-step flag picker: the player taps a flag for their own country, then one for the
 * opponent, and each pick goes to VersesMenu and PlayerPrefs. Taps are raycast from two cameras,
 * and a horizontal drag pans CountryCamera. A tap on a button first plays a 0.5 s scale pulse in
 * ButtonScaleAnim, whose end calls ButtonAnimPlay to act on it. IsOurCountrySelect tells which
 * step is active, and the own pick is dimmed and made untappable during the opponent step.
 */
using UnityEngine;
using System.Collections;

public class CountrySelectMenu : MonoBehaviour {

	public GameObject CountrySelectTitleButton;
	public GameObject CountryOppTitleButton;
	

	/// <summary>
	/// Indexed by a flag's tag minus one, so the flag tagged "1" is element 0; the bounce loops
	/// touch elements 0 to 31, so at least 32 entries are needed.
	/// </summary>
	public GameObject[] flagButtons;

	public GameObject flagNextButton;
	public GameObject flagPrevButton;

	public GameObject flagMenuBackButton;

	public Camera CountryCamera;

	/// <summary>
	/// The button whose pulse is running, shared by SetButtonAnim, ButtonScaleAnim and
	/// ButtonAnimPlay; null means no pulse.
	/// </summary>
	private GameObject tempButtonObject = null;
	private float timerButtonTouchAnim = 0.5f;
	private float timerToInButtons = 1.5f;
	private bool IsCountrySelectModeOn = false;
	/// <summary>
	/// True stops the pulse: it is set by a drag or once a pulse has fired, and cleared when a
	/// touch begins and after each action in ButtonAnimPlay.
	/// </summary>
	private bool IsTouchButtons = false;
	private Vector3 buttonObjectScale;

	public GameObject VersesMenuObject; 
	public GameObject ModeSelectObject;
	public GameObject ProfileMenuObject; 

	/// <summary>
	/// True while the player picks their own country, false during the opponent step; the back
	/// branch leaves it false, so OnEnable has to set it again.
	/// </summary>
	private bool IsOurCountrySelect = true;
	private bool IsOppCountrySelect = false;

	private int myTag = 1;
	Vector3 touchStart;
	Vector3 touchEnd;
	Touch touch;
	Vector3 direction;

	public GUIText TestText;
	
	GameObject selectedCountry;

	public AudioClip ButtonClickSound;

	void Start () {}

	void OnEnable()
	{
		IsOurCountrySelect = true;
		InitCountrySelectMenu ();
	}

	IEnumerator DeactivateObject(float TIMER)
	{
		yield return new WaitForSeconds(TIMER);
		gameObject.SetActive (false);

	}

	/// <summary>
	/// After 0.5 s, fades the flag to alpha 0.2 and moves it to layer 2, Unity's Ignore Raycast
	/// layer, so Update can no longer hit it and the own country can't be picked as opponent.
	/// </summary>
	IEnumerator DeactivateFlag(GameObject obj)
	{
		yield return new WaitForSeconds (0.5f);
		int tag = myTag = int.Parse(obj.tag);
		GameObject FlagObj = flagButtons[tag-1];
		Color originalColour = FlagObj.GetComponent<Renderer>().material.color;
		FlagObj.GetComponent<Renderer>().material.color = new Color(originalColour.r, originalColour.g, originalColour.b, 0.2f);
		FlagObj.layer = 2;
		obj.layer = 2;
	}

	/// <summary>
	/// Undoes DeactivateFlag after 0.5 s: full alpha, and back to layer 17, the only layer Update
	/// accepts as a flag tap.
	/// </summary>
	IEnumerator ActivateFlag(GameObject obj)
	{
		yield return new WaitForSeconds (0.5f);
		int tag = myTag = int.Parse(obj.tag);
		GameObject FlagObj = flagButtons[tag-1];
		Color originalColour = FlagObj.GetComponent<Renderer>().material.color;
		FlagObj.GetComponent<Renderer>().material.color = new Color(originalColour.r, originalColour.g, originalColour.b, 1f);
		obj.layer = 17;
		FlagObj.layer=17;
	}

	void Update () 
	{
		RaycastHit RAYCASTHIT;
		// The back button is hit-tested through the main camera and the flags through
		// CountryCamera, so both tests run on the same click.
		Ray RAY = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(RAY, out RAYCASTHIT))
			{
				string tag = RAYCASTHIT.collider.gameObject.tag;
				if(tag == "FlagMenuBackButton")
				{
					if(PlayerPrefs.GetInt("mySound") > 0)
					{
						GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
					}
					SetButtonAnim(flagMenuBackButton);
				}
			}
		}

		RaycastHit CountryHIT;
		Ray CountryRAY = CountryCamera.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(CountryRAY, out CountryHIT))
			{
				if(CountryHIT.collider.gameObject.layer == 17)
				{
					
					string FlagTag = CountryHIT.collider.gameObject.tag;
					myTag = int.Parse(FlagTag);
					TestText.text = "" + FlagTag;
					
					// The choice is stored at once, but the menu only moves on when this flag's
					// pulse ends; the tag must parse as an integer from 1 up.
					SetButtonAnim(flagButtons[myTag-1]);
					Material mat = flagButtons[myTag-1].GetComponent<Renderer>().material;
					// The own pick goes to the first VersesMenu flag and the Player keys, the
					// opponent pick to the second flag and the AI keys.
					if(IsOurCountrySelect)
					{
						selectedCountry=CountryHIT.collider.gameObject;
						VersesMenuObject.GetComponent<VersesMenu>().SetMaterialForFlag1(mat);
						PlayerPrefs.SetInt("PlayerName",myTag);
						PlayerPrefs.SetInt("PlayerTexture",myTag);
						

					}
					else
					{
						VersesMenuObject.GetComponent<VersesMenu>().SetMaterialForFlag2(mat);
						PlayerPrefs.SetInt("AIName",myTag);
						PlayerPrefs.SetInt("AITexture",myTag);
						
					}
				}
			}
		}

		// Began clears IsTouchButtons so a tap can pulse; Moved sets it, which makes
		// ButtonScaleAnim drop any pending tap, and pans the camera.
		if(Input.touchCount > 0)
		{
			touch = Input.touches[0];
			switch (touch.phase)
			{
				case TouchPhase.Began:
					touchStart =  touch.position;
					IsTouchButtons = false;
					break;
				
				case TouchPhase.Ended:
					break;
				
				case TouchPhase.Moved:
					IsTouchButtons = true;
					touchEnd = touch.position;  
					
					direction = touchStart - touchEnd;
					direction.Normalize();
					Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
					// The camera pans only while x is within 1.67 to 77.2, at 0.15 units per pixel
					// against the finger: a 20 px swipe left moves it 3 units right.
					if(CountryCamera.transform.position.x >= 1.67f)
					{
						if(CountryCamera.transform.position.x <= 77.2f)
						{
							CountryCamera.transform.Translate (-touchDeltaPosition.x * 0.15f, 0, 0);
						}
					}
					break;

					default:
					
					break;

				}			
		
		// Runs only while a finger is down: an overshoot such as 77.0 plus 1.5 = 78.5 is pinned to
		// 77.2, and that end's arrow fades to alpha 0.2.
		if(CountryCamera.transform.position.x <= 1.67f)
				{
					CountryCamera.transform.position = new Vector3(1.67f, CountryCamera.transform.position.y, CountryCamera.transform.position.z);
					Color originalColour = flagPrevButton.GetComponent<Renderer>().material.color;
					flagPrevButton.GetComponent<Renderer>().material.color = new Color(originalColour.r, originalColour.g, originalColour.b, 0.2f);
					
				}
				else if(CountryCamera.transform.position.x >= 77.2f)
				{
					CountryCamera.transform.position = new Vector3(77.2f, CountryCamera.transform.position.y, CountryCamera.transform.position.z);
					Color originalColour = flagNextButton.GetComponent<Renderer>().material.color;
					flagNextButton.GetComponent<Renderer>().material.color = new Color(originalColour.r, originalColour.g, originalColour.b, 0.2f);
				}
				else
				{
					Color originalColour1 = flagPrevButton.GetComponent<Renderer>().material.color;
					Color originalColour2 = flagNextButton.GetComponent<Renderer>().material.color;
					flagPrevButton.GetComponent<Renderer>().material.color = new Color(originalColour1.r, originalColour1.g, originalColour1.b, 1f);
					flagNextButton.GetComponent<Renderer>().material.color = new Color(originalColour2.r, originalColour2.g, originalColour2.b, 1f);
				}
			}
		
		ButtonScaleAnim();

	}

	void SetButtonAnim(GameObject buttonObj)
	{
		// A pulse still running ends at its saved scale, so a second tap doesn't keep its growth.
		if(!IsTouchButtons && tempButtonObject != null) tempButtonObject.transform.localScale = buttonObjectScale;
		tempButtonObject = buttonObj;
		buttonObjectScale = buttonObj.transform.localScale;
	}

	/// <summary>
	/// For the first quarter second, flags grow in x and z by 0.005 per frame and other buttons in
	/// x and y by 0.05, then they shrink by the same amounts. Since these steps count frames, the
	/// final reset to the saved scale removes any drift.
	/// </summary>
	void ButtonScaleAnim()
	{
		if(!IsTouchButtons && tempButtonObject != null)
		{
			Vector3 tempScale = tempButtonObject.transform.localScale;
			timerButtonTouchAnim -= Time.deltaTime;
			if(timerButtonTouchAnim >= 0.25f)
			{
				if(tempButtonObject == flagButtons[myTag-1])
				{
					tempButtonObject.transform.localScale = new Vector3(tempScale.x + 0.005f, tempScale.y, tempScale.z + 0.005f);
				}
				else
				{
					tempButtonObject.transform.localScale = new Vector3(tempScale.x + 0.05f, tempScale.y + 0.05f, tempScale.z);
				}
			}
			else
			{
				if(tempButtonObject == flagButtons[myTag-1])
				{
					tempButtonObject.transform.localScale = new Vector3(tempScale.x - 0.005f, tempScale.y, tempScale.z - 0.005f);
				}
				else
				{
					tempButtonObject.transform.localScale = new Vector3(tempScale.x - 0.05f, tempScale.y - 0.05f, tempScale.z);
				}
			}

			if(timerButtonTouchAnim <= 0f)
			{
				IsTouchButtons = true;
				timerButtonTouchAnim = 0.5f;
				tempButtonObject.transform.localScale = buttonObjectScale;
				ButtonAnimPlay();
			}
		}
		else if(tempButtonObject != null)
		{
			// The drag dropped the tap: its button gets its scale back, so the next touch doesn't
			// resume the pulse and fire it.
			tempButtonObject.transform.localScale = buttonObjectScale;
			timerButtonTouchAnim = 0.5f;
			tempButtonObject = null;
		}
	}

	IEnumerator waitForProfileMenuActive(float TIMER)
	{
		yield return new WaitForSeconds(TIMER);
		ProfileMenuObject.SetActive(true);
	}

	/// <summary>
	/// A flag confirms the current step and the back button steps back; each branch clears the
	/// pulse state so the next tap can pulse.
	/// </summary>
	void ButtonAnimPlay()
	{
	

		if(tempButtonObject == flagButtons[myTag-1])
		{
			if(IsOurCountrySelect)
			{
				// The flag flips before Exit because Exit hides the title of the other step; false
				// makes it hide the own-country title and dim selectedCountry.
				IsOurCountrySelect = false;
				ExitCountrySelectMenu ();
				InitCountrySelectMenu ();
				
				IsTouchButtons = false;
				tempButtonObject = null;
			}
			else
			{
				// Opponent confirmed: Exit hides the opponent title and restores the own flag, and
				// the profile menu opens after 1 s.
				IsOurCountrySelect = true;//The Order is swaped here
				ExitCountrySelectMenu ();
				StartCoroutine (waitForProfileMenuActive (1.0f));
				if(selectedCountry!=null)
				{
					StartCoroutine(DeactivateObject(1.0f));
				}
				
				IsTouchButtons = false;
				tempButtonObject = null;

			}
		}

		if(tempButtonObject == flagMenuBackButton)
		{

			if(IsOurCountrySelect)
			{

				// The own pick is restored and cleared before Exit, so Exit finds no flag to dim;
				// the mode menu returns and this menu turns off after 1 s.
				IsOurCountrySelect = false; // The order is swaped here
				if(selectedCountry!=null)
					{
						StartCoroutine(ActivateFlag(selectedCountry));
						selectedCountry = null;
						
					}
				ExitCountrySelectMenu ();

				ModeSelectObject.SetActive(true);
				StartCoroutine(DeactivateObject(1.0f));

				IsTouchButtons = false;
				tempButtonObject = null;
			}
			else
			{
				if(selectedCountry!=null)
					{
						StartCoroutine(ActivateFlag(selectedCountry));
						
					}
				IsOurCountrySelect = true;
				ExitCountrySelectMenu ();
				InitCountrySelectMenu ();

				IsTouchButtons = false;
				tempButtonObject = null;

			}
		
		}

	}

	public void InitCountrySelectMenu()
	{
		IsCountrySelectModeOn = true;

		// The arrows arrive at 1.0 s, and the flags, back button and title at 1.5 s.
		StartCoroutine (waitForFlagsBounceAnim (timerToInButtons, true));
		StartCoroutine (waitForFlagPrevNextBounceAnim (timerToInButtons - 0.5f, true));
		if (IsOurCountrySelect) {
			StartCoroutine (waitForCountrySelectTitleBounceAnim (timerToInButtons, true));
		} else {
			StartCoroutine (waitForCountryOppTitleBounceAnim (timerToInButtons, true));
		}

	}

	void ExitCountrySelectMenu()
	{
		IsCountrySelectModeOn = false;

		// Everything bounces out at once; callers flip IsOurCountrySelect first, so the title
		// hidden belongs to the step being left.
		StartCoroutine(waitForFlagsBounceAnim(0f, false));
		StartCoroutine(waitForFlagPrevNextBounceAnim(0f, false));
		if(!IsOurCountrySelect)
		{

			TestText.text = "IsOppCountrySelect true";
			StartCoroutine(waitForCountrySelectTitleBounceAnim(0f, false));
			if(selectedCountry!=null)
			{
				StartCoroutine(DeactivateFlag(selectedCountry));
			}
			
		}
		else
		{
			TestText.text = "IsOurCountrySelect true";
			StartCoroutine(waitForCountryOppTitleBounceAnim(0f, false));
			if(selectedCountry!=null)
			{
				StartCoroutine(ActivateFlag(selectedCountry));
			}
		}
	}

	IEnumerator waitForFlagsBounceAnim(float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if(VALUE)
		{
			for(int i = 0; i < 32; i++)
			{
				flagButtons[i].GetComponent<Animation>().Play("Flag1ButtonBounceIn");
			}
			flagMenuBackButton.GetComponent<Animation>().Play("SingleMultiBackBounceInAnim");
		}
		else
		{
			for(int i = 0; i < 32; i++)
			{
				flagButtons[i].GetComponent<Animation>().Play("Flag1ButtonBounceOut");
			}
			flagMenuBackButton.GetComponent<Animation>().Play("SingleMultiBackBounceOutAnim");
		}

	}

	IEnumerator waitForCountryOppTitleBounceAnim(float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if(VALUE)
		{
			CountryOppTitleButton.GetComponent<Animation>().Play("CountryOppTitleBounceIn");
		}
		else
		{
			CountryOppTitleButton.GetComponent<Animation>().Play("CountryOppTitleBounceOut");
		}
	}

	IEnumerator waitForCountrySelectTitleBounceAnim(float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if(VALUE)
		{
			CountrySelectTitleButton.GetComponent<Animation>().Play("CountrySelectTitleBounceIn");
		}
		else
		{
			CountrySelectTitleButton.GetComponent<Animation>().Play("CountrySelectTitleBounceOut");
		}
	}

	IEnumerator waitForFlagPrevNextBounceAnim(float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if(VALUE)
		{
			flagNextButton.GetComponent<Animation>().Play("FlagNextBounceInRightAnim");
			flagPrevButton.GetComponent<Animation>().Play("FlagPrevBounceInLeftAnim");
		}
		else
		{
			flagNextButton.GetComponent<Animation>().Play("FlagNextBounceOutRightAnim");
			flagPrevButton.GetComponent<Animation>().Play("FlagPrevBounceOutLeftAnim");
		}
	}
}
