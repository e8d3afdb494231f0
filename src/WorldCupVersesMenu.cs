/*
 * Runs the versus menu shown before a World Cup match. Enabling it hides TitleBG and, after
 * timerToInButtons, plays bounce-in clips for the flags, buttons, background and title; disabling
 * it shows TitleBG again. A tap on Ready loads the WorldCup scene and zeroes RoundName and
 * TotalScore. A tap on Back runs a half-second pulse, then bounce-out clips, deactivates this
 * object and turns CountrySelectMenu on after one second.
 */
using UnityEngine;
using System.Collections;

public class WorldCupVersesMenu : MonoBehaviour 
{
	#region Declarations
	public GameObject VersesFlag1, VersesFlag2, VersesReady, VersesBackButton, VersesBG;
	public GameObject CountrySelectMenu;
	private GameObject tempButtonObject;
	private Vector3 buttonObjectScale;
	private bool IsTouchButtons = false;
	private float timerButtonTouchAnim = 0.5f, timerToInButtons = 1.5f;
	public GameObject StartUpTitle, TitleBG;
	#endregion

	#region Structures
	void Start () 
	{
	
	}

	void OnDisable()
	{
		// The check skips TitleBG once it has been destroyed, as Unity objects compare false after
		// destruction.
		if(TitleBG)
		{
			TitleBG.SetActive(true);
		}

	}

	void OnEnable()
	{
		InitVersesSelectMenu();

		TitleBG.SetActive(false);
	}

	private IEnumerator DeactivateObject(float TIMER)
	{
		yield return new WaitForSeconds(TIMER); 
		
		// Clearing both lets the next Back tap pulse again, since IsTouchButtons stays true after
		// a finished pulse until this runs.
		IsTouchButtons = false;
		tempButtonObject = null;
		gameObject.SetActive(false);
	}
	#endregion

	#region Derived Methods
	void Update () 
	{
		RaycastHit	hit;
		Ray			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Every layer except layer 9 can take the tap, up to 100 units away.
		int 		mask = ~(1 << 9);

		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100.0f, mask))
		{
			if(hit.collider.gameObject.tag == "VersesBack")
			{
				SetButtonAnim(VersesBackButton);
			}
			else if(hit.collider.gameObject.tag ==  "VersesReady")
			{
				Application.LoadLevel("WorldCup");
				// These writes run in the same call after LoadLevel, resetting the round and score
				// for a new cup.
				PlayerPrefs.SetInt("RoundName", 0);
				PlayerPrefs.SetInt("TotalScore", 0);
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
	#endregion
	
	#region Custom Methods
	private void ButtonScaleAnim()
	{
		if(!IsTouchButtons)
		{
			if(tempButtonObject != null)  
			{
				Vector3 tempScale = tempButtonObject.transform.localScale;
				timerButtonTouchAnim -= Time.deltaTime;
				// The 0.5 s timer splits the pulse: x and y grow 0.05 per frame while it is at
				// least 0.25, then shrink 0.05 per frame; at 60 fps that is about 15 frames each
				// way.
				if(timerButtonTouchAnim >= 0.25f)	                                                       
				{
					tempButtonObject.transform.localScale = new Vector3((tempScale.x + 0.05f), (tempScale.y + 0.05f), tempScale.z);
				}
				else if(timerButtonTouchAnim < 0.25f)
				{
					tempButtonObject.transform.localScale = new Vector3((tempScale.x - 0.05f), (tempScale.y - 0.05f), tempScale.z);
				}
				if(timerButtonTouchAnim <= 0.0f)
				{
					// Restoring the saved scale removes any difference between growth and shrink
					// frames before the button's action runs.
					IsTouchButtons = true;
					timerButtonTouchAnim = 0.5f;
					tempButtonObject.transform.localScale = buttonObjectScale;
					ButtonAnimPlay();
				}
			}		
		}
	}
	
	private void ButtonAnimPlay()
	{		
		if(tempButtonObject == VersesBackButton)
		{
			ExitVersesSelectMenu();
			StartCoroutine(showCountrySelect(1.0f));

		}
	}

	private IEnumerator showCountrySelect(float timer)
	{
		yield return new WaitForSeconds(timer);	

		CountrySelectMenu.SetActive(true);
	}

	
	private void InitVersesSelectMenu()
	{		
		// Both coroutines share timerToInButtons, so the flags, buttons and title bounce in
		// together 1.5 s after enable.
		StartCoroutine(waitForVersesMenuObjectsBounceAnim(timerToInButtons, true));
		StartCoroutine(waitForStartUpTitleBounceAnim(timerToInButtons, true));
	}

	private IEnumerator waitForStartUpTitleBounceAnim(float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if(VALUE == true)
		{
			StartUpTitle.GetComponent<Animation>().Play("WorldCupTitleBounceInAnim");
		}
		else
		{
			StartUpTitle.GetComponent<Animation>().Play("WorldCupTitleBounceOutAnim");
		}
	}

	private void ExitVersesSelectMenu()
	{
		// A zero delay starts the bounce-out at once; the VALUE false branch also schedules
		// DeactivateObject after one second.
		StartCoroutine(waitForVersesMenuObjectsBounceAnim(0.0f, false));
		StartCoroutine(waitForStartUpTitleBounceAnim(0.0f, false));
	}


	private IEnumerator waitForVersesMenuObjectsBounceAnim(float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if(VALUE == true)
		{
			VersesFlag1.GetComponent<Animation>().Play("VersesFlag1BounceInLeftAnim");
			VersesFlag2.GetComponent<Animation>().Play("VersesFlag2BounceInRightAnim");
			VersesBackButton.GetComponent<Animation>().Play("VersesBackBounceInAnim");
			VersesReady.GetComponent<Animation>().Play("VersesReadyBounceInAnim");
			VersesBG.GetComponent<Animation>().Play("VersesBGBounceInAnim");
		}
		else
		{
			VersesFlag1.GetComponent<Animation>().Play("VersesFlag1BounceOutLeftAnim");
			VersesFlag2.GetComponent<Animation>().Play("VersesFlag2BounceOutRightAnim");
			VersesBackButton.GetComponent<Animation>().Play("VersesBackBounceOutAnim");
			VersesReady.GetComponent<Animation>().Play("VersesReadyBounceOutAnim");
			VersesBG.GetComponent<Animation>().Play("VersesBGBounceOutAnim");
			StartCoroutine(DeactivateObject(1.0f));
		}
	}

	public void SetMaterialForFlag1(Material mat)
	{
		VersesFlag1.GetComponent<Renderer>().material = mat;
	}

	public void SetMaterialForFlag2(Material mat)
	{
		VersesFlag2.GetComponent<Renderer>().material = mat;
	}
	#endregion
}
