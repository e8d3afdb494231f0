using UnityEngine;
using System.Collections;

/// <summary>
/// Single or multiplayer choice menu; its buttons bounce in every time the object is enabled.
/// </summary>
public class SingleMultiSelectMenu : MonoBehaviour
{
	//--------------------------------------------------
	//	Public Declarations
	//--------------------------------------------------
	public GameObject SinglePlayerButton;
	public GameObject MultiPlayerButton;
	public GameObject SingleMultiBackButton;
	
	public GameObject MainMenuObject;
	public GameObject ModeSelectObject;

	//--------------------------------------------------
	//	Private Declarations
	//--------------------------------------------------
	private bool IsTouchButtons;				// If touch buttons are inaction.
	private Vector3 buttonObjectScale;			// Temporary button objects scale holder.
	private GameObject tempButtonObject;
	private float timerButtonTouchAnim = 0.5f;	// Button animation timer.
	private float timerToInButtons = 1.5f;		// Timer for the buttons to animate in sync.

//End of Declarations
//--------------------------------------------------
	
	//--------------------------------------------------
	//	Start & OnEnable - Init Function
	//--------------------------------------------------
	void Start()
	{
	}

	/// <summary>
	/// OnEnable instead of Start makes the entry animation play again each time the menu reopens.
	/// </summary>
	void OnEnable() 
	{
		InitSingleMultiPlayerMenu();
	}

	/// <summary>
	/// Resets press state before hiding, so the menu accepts presses again when enabled.
	/// </summary>
	private IEnumerator DeactivateObject (float TIMER)
	{
		yield return new WaitForSeconds(TIMER);
		IsTouchButtons = false;	
		tempButtonObject = null;		
		gameObject.SetActive(false);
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
			
			// Scripts to handle the on-screen touch buttons
			//--------------------------------------------
			// SingleMultiMenu Button function.
			//-------------------------------
			if (hit.collider.gameObject.tag == "SinglePlayerButton")
			{
				SetButtonAnim(SinglePlayerButton);
			}
			else if (hit.collider.gameObject.tag == "MultiPlayerButton")
			{
				SetButtonAnim(MultiPlayerButton);
			}
			else if (hit.collider.gameObject.tag == "SingleMultiBackButton")
			{
				SetButtonAnim(SingleMultiBackButton);
	    	}
		}
		//End of Scripts to handle the on-screen touch buttons
		//-----------------------------------------------------------------------
			
		// Func to animate touch buttons
		ButtonScaleAnim();

	}
	//End of Update
	//--------------------------------------------------	
	

	//--------------------------------------------------
	//	GUIButtonTouchAnim Play Func
	//--------------------------------------------------
	private void ButtonAnimPlay()
	{
		// SingleMultiMenu button functions
		//----------------------------------
		if(tempButtonObject == SinglePlayerButton)
		{
			ExitSingleMultiPlayerMenu();
			// Both modes open the same mode select screen.
			ModeSelectObject.SetActive(true);
		}
		else if(tempButtonObject == MultiPlayerButton)
		{
			ExitSingleMultiPlayerMenu();
			ModeSelectObject.SetActive(true);
		}
		else if(tempButtonObject == SingleMultiBackButton)
		{
			// Deactivate the Mode Select Menu.
			ExitSingleMultiPlayerMenu();

			// Activates the Main Menu.
			MainMenuObject.SetActive(true);
		}
	}

	//--------------------------------------------------
	//	Button GUIButtonTouchAnim Sets
	//--------------------------------------------------
	private void SetButtonAnim(GameObject buttonObj)
	{
		// Starting a press only needs the button: the animation runs while IsTouchButtons is
		// false. A pulse still running ends at its saved scale, so a second tap doesn't keep its
		// growth.
		if (!IsTouchButtons && tempButtonObject != null) tempButtonObject.transform.localScale = buttonObjectScale;
		tempButtonObject = buttonObj;
		buttonObjectScale = buttonObj.transform.localScale;
	}
	
	private void ButtonScaleAnim()
	{
		// The animation runs while the flag is false and a button is set; finishing sets it true
		// so ButtonAnimPlay fires only once.
		if (!IsTouchButtons && tempButtonObject != null)
		{
			Vector3 tempBtnScale = tempButtonObject.transform.localScale;
			timerButtonTouchAnim -= Time.deltaTime;
			
			// Inflate
			if (timerButtonTouchAnim >= 0.25f)	{	
				tempButtonObject.transform.localScale = new Vector3(tempBtnScale.x + 0.05f,tempBtnScale.y + 0.05f,tempBtnScale.z);
			}
			// Deflate
			else  {	
				tempButtonObject.transform.localScale = new Vector3(tempBtnScale.x - 0.05f,tempBtnScale.y - 0.05f,tempBtnScale.z);			
			}
					
			if (timerButtonTouchAnim <= 0) 	{	
				// Reset the animation timers and variables.
				IsTouchButtons = true;	
				timerButtonTouchAnim = 0.5f;
				tempButtonObject.transform.localScale = buttonObjectScale;

				// Play the button animations
				ButtonAnimPlay();
			}
		}
	}	

	//--------------------------------------------------
	//	Menu Zoom Func's
	//--------------------------------------------------
	private void InitSingleMultiPlayerMenu()
	{
		// All three share the same delay, so they bounce in together.
		StartCoroutine(waitForSinglePlayerBounceAnim(timerToInButtons,true));
		StartCoroutine(waitForMultiPlayerBounceAnim(timerToInButtons,true));
		StartCoroutine(waitForSingleMultiBackBounceAnim(timerToInButtons,true));
	}
	
	/// <summary>
	/// The back button coroutine also schedules the object to be deactivated, so every exit hides
	/// this menu.
	/// </summary>
	private void ExitSingleMultiPlayerMenu()
	{
		StartCoroutine(waitForSinglePlayerBounceAnim(0,false));
		StartCoroutine(waitForMultiPlayerBounceAnim(0,false));
		StartCoroutine(waitForSingleMultiBackBounceAnim(0,false));
	}
	
	//--------------------------------------------------
	//	Animation Timers
	//--------------------------------------------------
	// Single Player Button Animate
	//--------------------------------	
	private IEnumerator waitForSinglePlayerBounceAnim (float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if (VALUE) // Buttons from corners bounce in
		{
			SinglePlayerButton.GetComponent<Animation>().Play("SinglePlayerBounceInLeftAnim");
		}
		else	// Buttons from corners bounce away
		{
			SinglePlayerButton.GetComponent<Animation>().Play("SinglePlayerBounceOutLeftAnim");
		}
	}

	// Multi Player button Animate
	//-----------------------------------	
	private IEnumerator waitForMultiPlayerBounceAnim (float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if (VALUE) // Buttons from corners bounce in
		{
			MultiPlayerButton.GetComponent<Animation>().Play("MultiPlayerBounceInRightAnim");
		}
		else	// Buttons from corners bounce away
		{
			MultiPlayerButton.GetComponent<Animation>().Play("MultiPlayerBounceOutRightAnim");
		}
	}

	// Back button Animate
	//-----------------------------------

	private IEnumerator waitForSingleMultiBackBounceAnim (float TIMER, bool VALUE)
	{
		yield return new WaitForSeconds(TIMER);
		if (VALUE) // Buttons from corners bounce in
		{
			SingleMultiBackButton.GetComponent<Animation>().Play("SingleMultiBackBounceInAnim");
		}
		else	// Buttons from corners bounce away
		{
			SingleMultiBackButton.GetComponent<Animation>().Play("SingleMultiBackBounceOutAnim");

			// For Deactivating the object in good time after the animations play
			StartCoroutine(DeactivateObject(1f));
		}
	}
}
