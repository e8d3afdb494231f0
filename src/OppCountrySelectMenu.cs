using UnityEngine;
using System.Collections;

/// <summary>
/// Opponent country menu: flags bounce in on start and bounce out when a flag or Back is tapped.
/// </summary>
public class OppCountrySelectMenu : MonoBehaviour
{
	//--------------------------------------------------
	//	Public Declarations
	//--------------------------------------------------
	public GameObject CountryOppTitleButton;
	public GameObject[] flagButtons;
	public GameObject flagNextButton;
	public GameObject flagPrevButton;
	public GameObject flagMenuBackButton;
	private GameObject tempButtonObject;

	//--------------------------------------------------
	//	Private Declarations
	//--------------------------------------------------
	private bool IsCountrySelectModeOn;			// If CountrySelect Menu is on.
	private bool IsTouchButtons;				// If touch buttons are inaction.
	private Vector3 buttonObjectScale;			// Temporary button objects scale holder.
	/// <summary>
	/// Half a second of press animation: inflate while at least 0.25 remains, deflate below that.
	/// </summary>
	private float timerButtonTouchAnim = 0.5f;	// Button animation timer.
	/// <summary>
	/// Entry delay for flags and title; the prev/next arrows use 0.5 seconds less so they arrive
	/// first.
	/// </summary>
	private float timerToInButtons = 1.5f;		// Timer for the buttons to animate in sync.
	
	void Start()
	{	
		InitOppCountrySelectMenu();
	}

	void Update()
	{
		// Scripts to handle the on-screen touch buttons
		//----------------------------------------------------------------        
		// organize ray info from mouse click (all are temp)
        // ray cast sources:  http://docs.unity3d.com/Documentation/ScriptReference/Physics.Raycast.html
        //                    http://answers.unity3d.com/questions/174977/screenpointtoray-and-raycast-not-working-properly.html
        //
        // Handles mouse clicks (main testing method)
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown (0) && Physics.Raycast(ray, out hit))        {
			// Flag_BackBtn button functions
			//----------------------------
			if (hit.collider.gameObject.tag == "FlagMenuBackButton")
			{
				SetButtonAnim(flagMenuBackButton);	
			}

			if (hit.collider.gameObject.tag == "Flag1")
			{
				// Only the first flag reacts to taps; the other flags animate but have no tap
				// handler here.
				SetButtonAnim(flagButtons[0]);	
			}

		}
		//End of Scripts to handle the on-screen touch buttons
		//-----------------------------------------------------------------------

		// Func to animate touch buttons
		ButtonScaleAnim();
	}


	//--------------------------------------------------
	//	Button GUIButtonTouch Sets
	//--------------------------------------------------
	private void SetButtonAnim(GameObject buttonObj)
	{
		// Here the flag is set true to start the press animation and cleared when it ends, the
		// reverse of the other menus. A pulse still running ends at its saved scale first, so a
		// second tap doesn't keep its growth.
		if (IsTouchButtons) tempButtonObject.transform.localScale = buttonObjectScale;
		IsTouchButtons = true;
		tempButtonObject = buttonObj;
		// Scale is saved before the animation so it can be restored exactly afterwards.
		buttonObjectScale = buttonObj.transform.localScale;
	}

	private void ButtonScaleAnim()
	{
		if (IsTouchButtons)
		{
			Vector3 tempBtnScale = tempButtonObject.transform.localScale;
			timerButtonTouchAnim -= Time.deltaTime;
			
			// Inflate
			if (timerButtonTouchAnim >= 0.25f)	{	
				// Each frame adds 0.05 to x and y, so the growth depends on frame rate, not on
				// elapsed time.
				tempButtonObject.transform.localScale = new Vector3(tempBtnScale.x + 0.05f,tempBtnScale.y + 0.05f,tempBtnScale.z);
			}
			// Deflate
			else  {	
				tempButtonObject.transform.localScale = new Vector3(tempBtnScale.x - 0.05f,tempBtnScale.y - 0.05f,tempBtnScale.z);			
			}
					
			if (timerButtonTouchAnim <= 0) 	{	
				// Reset the animation timers and variables.
				IsTouchButtons = false;	
				// Restoring the saved scale undoes any frame-rate drift between the inflate and
				// deflate steps.
				timerButtonTouchAnim = 0.5f;tempButtonObject.transform.localScale = buttonObjectScale;

				// Play the button animations
				ButtonAnimPlay();
			}
		}
	}

	private void ButtonAnimPlay()
	{
		//	Flag1 button functions
		//----------------------------
		if(tempButtonObject == flagButtons[0])
		{
			// Picking a flag and pressing Back both lead to the same exit.
			ExitOppCountrySelectMenu();
		}

		//	Flag_Back button functions
		//----------------------------
		if(tempButtonObject == flagMenuBackButton)
		{
			ExitOppCountrySelectMenu();
		}
	}

	//----------------------
	//	Menu manager
	//----------------------
	private void InitOppCountrySelectMenu()
	{
		IsCountrySelectModeOn = true;

		// Three coroutines run side by side; their different delays set the order in which
		// elements appear.
		StartCoroutine(waitForFlagsBounceAnim(timerToInButtons,true));
		StartCoroutine(waitForFlagPrevNextBounceAnim(timerToInButtons - 0.5f,true));
		StartCoroutine(waitForCountrySelectTitleBounceAnim(timerToInButtons,true));
	}

	private void ExitOppCountrySelectMenu()
	{
		IsCountrySelectModeOn = false;
		
		// A zero delay makes the exit animations start on the next coroutine step.
		StartCoroutine(waitForFlagsBounceAnim(0,false));
		StartCoroutine(waitForFlagPrevNextBounceAnim(0,false));
		StartCoroutine(waitForCountrySelectTitleBounceAnim(0,false));
	}

	//--------------------------------------------------
	//	Animation Timers
	//--------------------------------------------------
	private IEnumerator waitForFlagsBounceAnim (float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if (VALUE) // Buttons from corners bounce in
		{
			// The count is fixed at 32, so flagButtons must hold at least 32 entries with
			// Animation components.
			for (int i = 0; i < 32; i++)
			{
				flagButtons[i].GetComponent<Animation>().Play("Flag1ButtonBounceIn");
			}
			flagMenuBackButton.GetComponent<Animation>().Play("SingleMultiBackBounceInAnim");
		}
		else	// Buttons from corners bounce away
		{
			for (int i = 0; i < 32; i++)
			{
				flagButtons[i].GetComponent<Animation>().Play("Flag1ButtonBounceOut");
			}
			flagMenuBackButton.GetComponent<Animation>().Play("SingleMultiBackBounceOutAnim");
		}
	}

	private IEnumerator waitForCountryOppTitleBounceAnim (float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if (VALUE) // Buttons from corners bounce in
		{
			CountryOppTitleButton.GetComponent<Animation>().Play("CountryOppTitleBounceIn");
		}
		else	// Buttons from corners bounce away
		{
			CountryOppTitleButton.GetComponent<Animation>().Play("CountryOppTitleBounceOut");
		}
	}

	private IEnumerator waitForFlagPrevNextBounceAnim (float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if (VALUE) // Buttons from corners bounce in
		{
			flagNextButton.GetComponent<Animation>().Play("FlagNextBounceInRightAnim");
			flagPrevButton.GetComponent<Animation>().Play("FlagPrevBounceInLeftAnim");
		}
		else	// Buttons from corners bounce away
		{
			flagNextButton.GetComponent<Animation>().Play("FlagNextBounceOutRightAnim");
			flagPrevButton.GetComponent<Animation>().Play("FlagPrevBounceOutLeftAnim");
		}
	}

	private IEnumerator waitForCountrySelectTitleBounceAnim (float TIMER, bool VALUE)
	{
		// Only waits; no title animation is played from this path.
		yield return new WaitForSeconds(TIMER);
	}
}
