/*
 * Shows the versus panel between World Cup rounds. On each enable, the two flags, ready and back
 * buttons and background bounce in after 1.5 seconds, along with one round title picked by the
 * RoundName preference. Update raycasts mouse presses against the vsMenuLm layers only. A tap on
 * ready, the background or either flag loads the WorldCup scene at once, while the back button
 * first plays a half-second pulse. When that pulse ends, the panel and its title bounce out and
 * the object deactivates a second later; no other menu is opened here.
 */
using UnityEngine;
using System.Collections;

public class WorldCupIngameVersesMenu : MonoBehaviour {

	public GameObject VersesFlag1;
	public GameObject VersesFlag2;
	public GameObject VersesReady;
	public GameObject VersesBackButton;
	public GameObject VersesBG;

	private GameObject tempButtonObject;
	private float timerButtonTouchAnim=0.5f;
	private Vector3 buttonObjectScale;
	/// <summary>
	/// Set when a pulse finishes and cleared only by DeactivateObject, so after one back tap
	/// further taps start no pulse until the panel closes.
	/// </summary>
	private bool IsTouchButtons;
	
	private float timerToInButtons=1.5f;
	private WorldCupManager wm;

	public GameObject Round2Title;
	public GameObject Round3Title;
	public GameObject Round16Title;
	public GameObject QuarterFinalTitle;
	public GameObject SemiFinalTitle;
	public GameObject FinalTitle;

	/// <summary>
	/// Layers the tap ray may hit; colliders on other layers are ignored even when in front.
	/// </summary>
	public LayerMask vsMenuLm;

	void Start(){
	}

	
	
	void OnEnable(){
		InitVersesSelectMenu ();
	}
	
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
		// The ray stops at 100 units and tests only the vsMenuLm layers.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100,vsMenuLm)){
			print ("obj is" + hit.collider.gameObject);
			if( hit.collider.gameObject.tag == "VersesBack"){
				SetButtonAnim(VersesBackButton);
			}
			else if( hit.collider.gameObject.tag == "VersesReady"|| hit.collider.gameObject.tag == "VersesBG"|| hit.collider.gameObject.tag == "VersesFlag1"|| hit.collider.gameObject.tag == "VersesFlag2"){
				// These four tags skip the pulse and load the scene at once.
				Application.LoadLevel("WorldCup");
				print("World cup Ready.....");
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
			timerButtonTouchAnim-=Time.deltaTime;
			// The step is 0.05 per frame, so growth depends on frame rate; the saved scale is
			// restored once the timer passes zero.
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
		// Only the back button leads anywhere after its pulse.
		if (tempButtonObject == VersesBackButton) {
			ExitVersesSelectMenu();
		}
	}
	
	void InitVersesSelectMenu(){
		StartCoroutine( waitForVersesMenuObjectsBounceAnim(timerToInButtons, true));
		// RoundName 1 to 6 picks the Round2, Round3, Round16, QuarterFinal, SemiFinal or Final
		// title; any other value, including 0 when the key is unset, shows no title. Example: 4
		// bounces in QuarterFinalTitle alongside the panel at 1.5 s.
		switch (PlayerPrefs.GetInt ("RoundName"))
		{
		case 1:
			StartCoroutine(waitForRound2TitleBounceAnim(timerToInButtons,true));
			break;
		case 2:
			StartCoroutine(waitForRound3TitleBounceAnim(timerToInButtons,true));
			break;
		case 3:
			StartCoroutine(waitForRound16TitleBounceAnim(timerToInButtons,true));
			break;
		case 4:
			StartCoroutine(waitForQuarterFinalTitleBounceAnim(timerToInButtons,true));
			break;
		case 5:
			StartCoroutine(waitForSemiFinalTitleBounceAnim(timerToInButtons,true));
			break;
		case 6:
			StartCoroutine(waitForFinalTitleBounceAnim(timerToInButtons,true));
			break;
		}
	}

	/// <summary>
	/// Same clip pair as the other five title coroutines; only the target object differs.
	/// </summary>
	IEnumerator waitForRound2TitleBounceAnim(float TIMER, bool VALUE){
		
		yield return new WaitForSeconds (TIMER);
		if(VALUE){
			Round2Title.GetComponent<Animation>().Play("WorldCupTitleIngameBounceInAnim");
		}
		else{
			Round2Title.GetComponent<Animation>().Play("WorldCupTitleIngameBounceOutAnim");
		}
	}
	
	IEnumerator waitForRound3TitleBounceAnim(float TIMER, bool VALUE){
		
		yield return new WaitForSeconds (TIMER);
		if(VALUE){
			Round3Title.GetComponent<Animation>().Play("WorldCupTitleIngameBounceInAnim");
		}
		else{
			Round3Title.GetComponent<Animation>().Play("WorldCupTitleIngameBounceOutAnim");
		}
	}

	IEnumerator waitForRound16TitleBounceAnim(float TIMER, bool VALUE){
		
		yield return new WaitForSeconds (TIMER);
		if(VALUE){
			Round16Title.GetComponent<Animation>().Play("WorldCupTitleIngameBounceInAnim");
		}
		else{
			Round16Title.GetComponent<Animation>().Play("WorldCupTitleIngameBounceOutAnim");
		}
	}

	IEnumerator waitForQuarterFinalTitleBounceAnim(float TIMER, bool VALUE){
		
		yield return new WaitForSeconds (TIMER);
		if(VALUE){
			QuarterFinalTitle.GetComponent<Animation>().Play("WorldCupTitleIngameBounceInAnim");
		}
		else{
			QuarterFinalTitle.GetComponent<Animation>().Play("WorldCupTitleIngameBounceOutAnim");
		}
	}

	IEnumerator waitForSemiFinalTitleBounceAnim(float TIMER, bool VALUE){
		
		yield return new WaitForSeconds (TIMER);
		if(VALUE){
			SemiFinalTitle.GetComponent<Animation>().Play("WorldCupTitleIngameBounceInAnim");
		}
		else{
			SemiFinalTitle.GetComponent<Animation>().Play("WorldCupTitleIngameBounceOutAnim");
		}
	}

	IEnumerator waitForFinalTitleBounceAnim(float TIMER, bool VALUE){
		
		yield return new WaitForSeconds (TIMER);
		if(VALUE){
			FinalTitle.GetComponent<Animation>().Play("WorldCupTitleIngameBounceInAnim");
		}
		else{
			FinalTitle.GetComponent<Animation>().Play("WorldCupTitleIngameBounceOutAnim");
		}
	}
	
	void ExitVersesSelectMenu(){
		StartCoroutine (waitForVersesMenuObjectsBounceAnim (0f, false));
		// Reads RoundName again, so the title sent out matches the value at exit time.
		switch (PlayerPrefs.GetInt ("RoundName"))
		{
		case 1:
			StartCoroutine(waitForRound2TitleBounceAnim(0f,false));
			break;
		case 2:
			StartCoroutine(waitForRound3TitleBounceAnim(0f,false));
			break;
		case 3:
			StartCoroutine(waitForRound16TitleBounceAnim(0f,false));
			break;
		case 4:
			StartCoroutine(waitForQuarterFinalTitleBounceAnim(0f,false));
			break;
		case 5:
			StartCoroutine(waitForSemiFinalTitleBounceAnim(0f,false));
			break;
		case 6:
			StartCoroutine(waitForFinalTitleBounceAnim(0f,false));
			break;
		}
	}
	
	/// <summary>
	/// VALUE false also schedules deactivation one second after the out clips start.
	/// </summary>
	IEnumerator waitForVersesMenuObjectsBounceAnim(float TIMER, bool VALUE){
		yield return new WaitForSeconds (TIMER);
		
		if (VALUE) {
			VersesFlag1.GetComponent<Animation>().Play("VersesFlag1LeftInAnim");
			VersesFlag2.GetComponent<Animation>().Play("VersesFlag2RightInAnim");
			VersesBackButton.GetComponent<Animation>().Play("VersesBackBounceInAnim");
			VersesReady.GetComponent<Animation>().Play("VersesReadyInAnim");
			VersesBG.GetComponent<Animation>().Play("VersesBGInAnim");
		} else {
			VersesFlag1.GetComponent<Animation>().Play("VersesFlag1LeftOutAnim");
			VersesFlag2.GetComponent<Animation>().Play("VersesFlag2RightOutAnim");
			VersesBackButton.GetComponent<Animation>().Play("VersesBackBounceOutAnim");
			VersesReady.GetComponent<Animation>().Play("VersesReadyOutAnim");
			VersesBG.GetComponent<Animation>().Play("VersesBGOutAnim");
			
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
