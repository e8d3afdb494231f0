/*
 * Lets the player pick one of 32 flags and draws the opponents. CountryCamera pans sideways under
 * touch drags and is clamped between x 1.67 and 77.2, with the previous or next arrow dimmed at
 * each end. A tap on a flag saves it as the player's flag, shuffles the other 31 flags into
 * opponent slots, writes them to PlayerPrefs and hands both flag materials to the verses menu. The
 * tapped button then pulses for half a second. A drag cancels the pulse; a finished pulse on a
 * flag opens the profile menu, and one on the back button returns to mode select.
 */
using UnityEngine;
using System.Collections;

public class WorlCupCountrySelect : MonoBehaviour {

	public GameObject CountrySelectTitleButton;

	/// <summary>
	/// Indexed by tag minus one, so the flag tagged n must sit at index n-1; the bounce loops
	/// expect at least 32 entries.
	/// </summary>
	public GameObject[] flagButtons;
	private Vector3[] flagButtonsPos;
	/// <summary>
	/// Number of the last tapped flag, 1 to 32; that flag's button gets the flatter x/z pulse.
	/// </summary>
	private int myTag=1;
	public GameObject flagNextButton;
	public GameObject flagPrevButton;
	public GameObject flagMenuBackButton;

	public Camera CountryCamera;

	private GameObject tempButtonObject;
	private float timerButtonTouchAnim=0.5f;
	private Vector3 buttonObjectScale;
	private bool IsTouchButtons;
	private bool IsCountrySelectModeOn;

	public GameObject ProfileMenuObject;
	public GameObject VersesMenuObject;
	public GameObject ModeSelectObject;

	private float timerToInButtons = 1.5f;

	//These are the mouse co-ordinates to find the direction
	private Vector3 touchStart;
	private Vector3 touchEnd;
	
	
	//Where we'll be storing our touches
	private Touch touch;
	private Vector3 direction;

	public GUIText TestText;

	private Material OppMat;
	private Material[] MatArray;
	/// <summary>
	/// Marks which flag numbers the current draw gave to opponents, at index number minus one; the
	/// player's flag stays false.
	/// </summary>
	private bool[] FlagVal;
	private int FlagIndex;
	private int Index;
	private bool isIndexSet;
	/// <summary>
	/// False until the first draw after each enable; after that, the draw is kept only while the
	/// player re-taps the same flag.
	/// </summary>
	private bool mStartRandomise;
	/// <summary>
	/// Slot 0 holds the player's flag and slots 1 to 31 the drawn opponents in order; slot 1 is the
	/// first-round opponent.
	/// </summary>
	private int[] FlagIndexArray;
	

	void Start () {

		FlagIndexArray = new int[32];
		MatArray = new Material[32];
		FlagVal = new bool[32];
		flagButtonsPos = new Vector3[32];

		for(int i=0;i<flagButtons.Length;i++){
			MatArray[i] = flagButtons[i].GetComponent<Renderer>().material;
			FlagVal[i] = false;
		}

		// Random.Range with ints excludes the upper bound, so this yields 1 to 32.
		Index = Random.Range(1,33);

	}


	/// <summary>
	/// Each enable clears the draw, so the next flag tap redraws. Start repeats this setup on the
	/// first activation, since OnEnable runs before it.
	/// </summary>
	void OnEnable(){
		InitCountrySelectMenu ();

		mStartRandomise = false;

		FlagIndexArray = new int[32];
		MatArray = new Material[32];
		FlagVal = new bool[32];
		flagButtonsPos = new Vector3[32];
		
		for(int i=0;i<flagButtons.Length;i++){
			MatArray[i] = flagButtons[i].GetComponent<Renderer>().material;
			FlagVal[i] = false;
		}
	}

	IEnumerator DeactivateObject(float TIMER){
		yield return new WaitForSeconds (TIMER);
		gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {

		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)){
			if( hit.collider.gameObject.tag == "FlagMenuBackButton"){
				SetButtonAnim(flagMenuBackButton);
			}
		}

		RaycastHit hit2;
		Ray ray2 = CountryCamera.ScreenPointToRay(Input.mousePosition);
		 
		// A second ray from CountryCamera, through which the flags are seen; both rays can act on
		// the same press.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray2, out hit2)){

			if(hit2.collider.gameObject.layer == 17){
				string name = hit2.collider.gameObject.tag;
				
				// Flag objects carry their number as the tag; a non-numeric tag on layer 17 makes
				// int.Parse throw.
				myTag = int.Parse(name);
				TestText.text = "" + name;
				SetButtonAnim(flagButtons[myTag-1]);
				Material tempMat = flagButtons[myTag-1].GetComponent<Renderer>().material;
				VersesMenuObject.GetComponent<WorldCupVersesMenu>().SetMaterialForFlag1(tempMat);
				FlagIndexArray[0]=myTag;
				PlayerPrefs.SetInt ("PlayerName", myTag);
				PlayerPrefs.SetInt ("PlayerTexture", myTag);
				PlayerPrefs.SetInt ("VersesFlag1Tex", myTag);
				//myTag is used to find the flag for the PC. its an integer

				// Tapping a flag that an earlier draw gave to an opponent draws again, so the
				// player never meets their own flag.
				if(!mStartRandomise || FlagVal[myTag-1]){
					// Every flag except the player's ends up marked, so tapping any different flag
					// redraws and only re-tapping the same one keeps the draw. Example: with
					// player 5, slots 1 to 31 get a random order of 1-4 and 6-32.
					FlagVal = new bool[32];
					for(int i=1;i<32;i++){
						bool found = false;
						
						while(!found){
							
							// Rejection sampling: the last slot has one free flag out of 32, so it
							// takes about 32 tries on average, and the loop ends because the 31
							// slots match the 31 flags that aren't the player's.
							int candidate = Random.Range(1,33);
							if(!FlagVal[candidate-1] && candidate != myTag) {
								found = true;
								FlagVal[candidate-1] = true;
								FlagIndexArray[i] = candidate;
							}
						}
					}
					mStartRandomise=true;
				}

				PlayerPrefs.SetInt ("AIName", FlagIndexArray[1]);
				PlayerPrefs.SetInt ("AITexture", FlagIndexArray[1]);
				// MatArray was filled from the buttons in index order, so flag number n's material
				// sits at n-1.
				VersesMenuObject.GetComponent<WorldCupVersesMenu>().SetMaterialForFlag2(MatArray[FlagIndexArray[1]-1]);

				
				for(int i=0;i<32;i++)
				{
					// Saves the whole draw as VersesPlayer0 to VersesPlayer31, player first.
					PlayerPrefs.SetInt("VersesPlayer"+i,(FlagIndexArray[i]));
					print("VersesPlayer "+FlagIndexArray[i]);
				}

				StartFirstRound();

			}
		}

		if (Input.touchCount > 0)
		{
			//Save began touch 2d point
			touch = Input.touches [0];
			
			switch (touch.phase)
			{
			
			case TouchPhase.Began:
			// Only the touch's delta is stored here, not its screen position.
			touchStart = touch.deltaPosition;
			// A new touch re-arms the pulse; a drag sets this true, which ButtonScaleAnim treats
			// as a cancel.
			IsTouchButtons=false;
			break;
			
			case TouchPhase.Moved:
			IsTouchButtons=true;
			touchEnd = touch.deltaPosition;
			direction = touchStart - touchEnd;
			direction.Normalize();

			Vector2 touchDeltaPosition = Input.GetTouch (0).deltaPosition;
			// The pan moves only while x is inside the range; the clamp below pulls any overshoot
			// back to the edge, so the next drag can move again.
			if(CountryCamera.transform.position.x >=1.67f)
			{
			if(CountryCamera.transform.position.x<=77.2f)
			{
			// Negated so the strip follows the finger: a 10-pixel delta at a deltaTime of 0.016
			// moves the camera -0.8 units.
			CountryCamera.transform.Translate(  -touchDeltaPosition.x * 5f * Time.deltaTime, 0, 0);
			}
			}
			break;

			case TouchPhase.Ended:
			break;
			}


		// This clamp and the arrow dimming run only while a touch is held. At an end the matching
		// arrow drops to alpha 0.1; between the ends both go back to alpha 1.
		if(CountryCamera.transform.position.x<=1.67f)
		{
			CountryCamera.transform.position= new Vector3(1.67f,CountryCamera.transform.position.y,CountryCamera.transform.position.z);
			Color tempColorPrevButton = flagPrevButton.GetComponent<Renderer>().material.color;
			flagPrevButton.GetComponent<Renderer>().material.color = new Color(tempColorPrevButton.r,tempColorPrevButton.g,tempColorPrevButton.b,0.1f);
		}
		else if(CountryCamera.transform.position.x>=77.2f)
		{
			CountryCamera.transform.position= new Vector3(77.2f,CountryCamera.transform.position.y,CountryCamera.transform.position.z);
			Color tempColorNextButton = flagNextButton.GetComponent<Renderer>().material.color;
			flagNextButton.GetComponent<Renderer>().material.color = new Color(tempColorNextButton.r,tempColorNextButton.g,tempColorNextButton.b,0.1f);
		}
		else
		{
			Color tempColorPrevButton = flagPrevButton.GetComponent<Renderer>().material.color;
			Color tempColorNextButton = flagNextButton.GetComponent<Renderer>().material.color;
			flagPrevButton.GetComponent<Renderer>().material.color = new Color(tempColorPrevButton.r,tempColorPrevButton.g,tempColorPrevButton.b,1f);
			flagNextButton.GetComponent<Renderer>().material.color = new Color(tempColorNextButton.r,tempColorNextButton.g,tempColorNextButton.b,1f);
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
	/// <summary>
	/// Saves the player's flag and slot 1 of the draw as the first opponent.
	/// </summary>
	void StartFirstRound(){
		PlayerPrefs.SetInt ("PlayerFlag", FlagIndexArray[0]);
		PlayerPrefs.SetInt ("Round1OpponentFlag", FlagIndexArray [1]);
	}

	IEnumerator waitForProfileMenuActive(float TIMER){
		yield return new WaitForSeconds (TIMER);
		ProfileMenuObject.SetActive (true);
	}

	void ButtonScaleAnim(){
		if (!IsTouchButtons && tempButtonObject!=null) {
			Vector3 tempScale = tempButtonObject.transform.localScale;
			timerButtonTouchAnim-=Time.deltaTime;
			// Flag buttons grow by 0.005 on x and z and keep y; other buttons grow by 0.05 on x
			// and y.
			if(timerButtonTouchAnim>=0.25f){
				if(tempButtonObject == flagButtons[myTag-1])
					tempButtonObject.transform.localScale = new Vector3( (tempScale.x+0.005f),tempScale.y,(tempScale.z+0.005f ));
				else
					tempButtonObject.transform.localScale = new Vector3( (tempScale.x+0.05f),(tempScale.y+0.05f),(tempScale.z ));

			}
			else{
				if(tempButtonObject == flagButtons[myTag-1])
					tempButtonObject.transform.localScale = new Vector3( (tempScale.x-0.005f),tempScale.y,(tempScale.z-0.005f ));
				else
					tempButtonObject.transform.localScale = new Vector3( (tempScale.x-0.05f),(tempScale.y-0.05f),(tempScale.z ));
			}

			if(timerButtonTouchAnim<=0){
				IsTouchButtons=true;
				timerButtonTouchAnim=0.5f;
				tempButtonObject.transform.localScale=buttonObjectScale;
				ButtonAnimPlay();
			}
		}
		else if(tempButtonObject!=null){
			// The drag dropped the tap: its button gets its scale back, so the next touch doesn't
			// resume the pulse and fire it.
			tempButtonObject.transform.localScale=buttonObjectScale;
			timerButtonTouchAnim=0.5f;
			tempButtonObject=null;
		}
	}

	void ButtonAnimPlay(){
		// Each branch clears tempButtonObject, so the second test can't also match; both re-arm
		// IsTouchButtons for later taps.
		if (tempButtonObject == flagButtons[myTag-1]) {
			ExitCountrySelectMenu();
			StartCoroutine(waitForProfileMenuActive(1f));
			StartCoroutine(DeactivateObject(1f));
			
			IsTouchButtons=false;
			tempButtonObject=null;
		}

		if(tempButtonObject == flagMenuBackButton){
			ExitCountrySelectMenu();
			// Mode select appears at once, while the flag path waits one second for the profile
			// menu.
			ModeSelectObject.SetActive(true);
			StartCoroutine(DeactivateObject(1f));
			
			IsTouchButtons=false;
			tempButtonObject=null;
		}
	}

	/// <summary>
	/// The arrows start at 1.0 s, half a second before the flags and the title at 1.5 s.
	/// </summary>
	public void InitCountrySelectMenu(){

		IsCountrySelectModeOn = true;

		StartCoroutine( waitForFlagsBounceAnim(timerToInButtons, true));
		StartCoroutine( waitForFlagPrevNextBounceAnim(timerToInButtons-0.5f,true));
		StartCoroutine( waitForCountrySelectTitleBounceAnim(timerToInButtons,true));
	}

	void ExitCountrySelectMenu(){

		IsCountrySelectModeOn = false;
		
		StartCoroutine( waitForFlagsBounceAnim(0f, false));
		StartCoroutine( waitForFlagPrevNextBounceAnim(0f,false));
		StartCoroutine( waitForCountrySelectTitleBounceAnim(0f,false));
	}

	/// <summary>
	/// Plays on 32 flag buttons plus the back button, which shares this timing.
	/// </summary>
	IEnumerator waitForFlagsBounceAnim(float TIMER, bool VALUE){

		yield return new WaitForSeconds (TIMER);

		if (VALUE) {

			for(int i=0;i<32;i++){
				flagButtons [i].GetComponent<Animation> ().Play ("Flag1ButtonBounceIn");
			}
			flagMenuBackButton.GetComponent<Animation>().Play("SingleMultiBackBounceInAnim");
		} else {
			for(int i=0;i<32;i++){
				flagButtons [i].GetComponent<Animation> ().Play ("Flag1ButtonBounceOut");
			}
			flagMenuBackButton.GetComponent<Animation>().Play("SingleMultiBackBounceOutAnim");
		}
	}

	IEnumerator waitForCountryOppTitleBounceAnim(float TIMER, bool VALUE){
		
		yield return new WaitForSeconds (TIMER);
		

		
	}

	IEnumerator waitForCountrySelectTitleBounceAnim(float TIMER, bool VALUE){
		
		yield return new WaitForSeconds (TIMER);
		
		if (VALUE) {
			CountrySelectTitleButton.GetComponent<Animation> ().Play ("CountrySelectTitleBounceIn");
		} else {
			CountrySelectTitleButton.GetComponent<Animation> ().Play ("CountrySelectTitleBounceOut");
		}
	}
	
	IEnumerator waitForFlagPrevNextBounceAnim(float TIMER, bool VALUE){
		
		yield return new WaitForSeconds (TIMER);
		
		if (VALUE) {
			flagNextButton.GetComponent<Animation> ().Play ("FlagNextBounceInRightAnim");
			flagPrevButton.GetComponent<Animation> ().Play ("FlagPrevBounceInLeftAnim");
		} else {
			flagNextButton.GetComponent<Animation> ().Play ("FlagNextBounceOutRightAnim");
			flagPrevButton.GetComponent<Animation> ().Play ("FlagPrevBounceOutLeftAnim");
		}
	}
}
