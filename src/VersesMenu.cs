/*
 * Runs a versus screen whose flags, back button, ready button and background bounce in 1.5 seconds
 * after each enable. Update raycasts every mouse press from the main camera. The ready tag loads
 * the GamePlay scene and zeroes two goal counters. The back tag starts a half-second scale pulse,
 * which ButtonScaleAnim drives frame by frame. Only when that pulse ends does ButtonAnimPlay play
 * the exit clips, show the country select menu and deactivate this object.
 */
using UnityEngine;
using System.Collections;

public class VersesMenu : MonoBehaviour {

	public GameObject VersesFlag1;
	public GameObject VersesFlag2;
	public GameObject VersesReady;
	public GameObject VersesBackButton;
	public GameObject VersesBG;

	public GameObject tempButtonObject;
	/// <summary>
	/// Counts the pulse down from 0.5: the first quarter-second grows the button and the second
	/// shrinks it.
	/// </summary>
	private float timerButtonTouchAnim=0.5f;
	private Vector3 buttonObjectScale;
	/// <summary>
	/// Set when a pulse finishes, and here only DeactivateObject clears it, so a second back tap
	/// before the menu closes starts no pulse.
	/// </summary>
	private bool IsTouchButtons;

	public GameObject CountrySelectMenu;

	private float timerToInButtons=1.5f;

	public GoogleMobileAdsScript AdObj;

	void Start(){
		// GameObject.Find returns null when no active object has that name, and GetComponent on it
		// then throws.
		AdObj = GameObject.Find("Main Camera").GetComponent<GoogleMobileAdsScript>();
	}


	void OnEnable(){
		InitVersesSelectMenu ();
	}

	/// <summary>
	/// Clears the pulse state before hiding, so the next enable starts with no button pending.
	/// </summary>
	IEnumerator DeactivateObject(float TIMER){
		yield return new WaitForSeconds (TIMER);
		IsTouchButtons = false;
		tempButtonObject = null;
		gameObject.SetActive (false);
	}
	
	
	// Update is called once per frame
	void Update () {
	
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)){
			
			
			if( hit.collider.gameObject.tag == "VersesBack"){
				SetButtonAnim(VersesBackButton);
			}
			else if( hit.collider.gameObject.tag == "VersesReady"){
				// The ready button gets no pulse; the scene load is requested first, then both
				// goal counters are set to zero.
				Application.LoadLevel("GamePlay");
				PlayerPrefs.SetInt("GoalCount",0);
				PlayerPrefs.SetInt("GoalSaved",0);
			}

		}

		ButtonScaleAnim ();
	}

	void SetButtonAnim(GameObject buttonObj){
		// A pulse still running ends at its saved scale, so a second tap doesn't keep its growth.
		if (!IsTouchButtons && tempButtonObject!=null) tempButtonObject.transform.localScale=buttonObjectScale;
		tempButtonObject = buttonObj;
		buttonObjectScale = buttonObj.transform.localScale;
	}

	void ButtonScaleAnim(){
		if (!IsTouchButtons && tempButtonObject!=null) {
			Vector3 tempScale = tempButtonObject.transform.localScale;
			// The step is a fixed 0.05 per frame, not per second: at 60 fps about 15 frames grow
			// the button by roughly 0.75 and about 15 shrink it, and the counts can differ, so the
			// saved scale is put back when the timer passes zero.
			timerButtonTouchAnim-=Time.deltaTime;
			if(timerButtonTouchAnim>=0.25f)
				tempButtonObject.transform.localScale = new Vector3( (tempScale.x+0.05f),(tempScale.y+0.05f),(tempScale.z ));
			else
				tempButtonObject.transform.localScale = new Vector3( (tempScale.x-0.05f),(tempScale.y-0.05f),(tempScale.z ));
			if(timerButtonTouchAnim<=0){
				IsTouchButtons=true;
				timerButtonTouchAnim=0.5f;
				tempButtonObject.transform.localScale=buttonObjectScale;
				ButtonAnimPlay();
			}
		}
	}

	void ButtonAnimPlay(){
		if (tempButtonObject == VersesBackButton) {
			ExitVersesSelectMenu();
			// This wait starts before DeactivateObject, which the exit coroutine only starts after
			// its zero-second yield; deactivating the GameObject stops any coroutine still running
			// on it.
			StartCoroutine(showCountrySelect(1f));
		}
	}
	
	IEnumerator showCountrySelect(float timer){
		yield return new WaitForSeconds (timer);
		CountrySelectMenu.SetActive (true);
	}

	void InitVersesSelectMenu(){
		StartCoroutine( waitForVersesMenuObjectsBounceAnim(timerToInButtons, true));
	}
	
	void ExitVersesSelectMenu(){
		StartCoroutine (waitForVersesMenuObjectsBounceAnim (0f, false));
	}
	
	/// <summary>
	/// TIMER delays the whole set; VALUE false plays the out clips and schedules deactivation one
	/// second later.
	/// </summary>
	IEnumerator waitForVersesMenuObjectsBounceAnim(float TIMER, bool VALUE){
		yield return new WaitForSeconds (TIMER);
		
		if (VALUE) {
			VersesFlag1.GetComponent<Animation>().Play("VersesFlag1BounceInLeftAnim");
			VersesFlag2.GetComponent<Animation>().Play("VersesFlag2BounceInRightAnim");
			VersesBackButton.GetComponent<Animation>().Play("VersesBackBounceInAnim");
			VersesReady.GetComponent<Animation>().Play("VersesReadyBounceInAnim");
			VersesBG.GetComponent<Animation>().Play("VersesBGBounceInAnim");
		} else {
			VersesFlag1.GetComponent<Animation>().Play("VersesFlag1BounceOutLeftAnim");
			VersesFlag2.GetComponent<Animation>().Play("VersesFlag2BounceOutRightAnim");
			VersesBackButton.GetComponent<Animation>().Play("VersesBackBounceOutAnim");
			VersesReady.GetComponent<Animation>().Play("VersesReadyBounceOutAnim");
			VersesBG.GetComponent<Animation>().Play("VersesBGBounceOutAnim");
			
			StartCoroutine(DeactivateObject(1f));
		}
	}

	/// <summary>
	/// Swaps the renderer's material for the given one.
	/// </summary>
	public void SetMaterialForFlag1(Material mat){
		VersesFlag1.GetComponent<Renderer> ().material = mat;
	}
	
	public void SetMaterialForFlag2(Material mat){
		VersesFlag2.GetComponent<Renderer> ().material = mat;
	}
}
