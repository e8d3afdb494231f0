/*
 * Runs an achievements screen. When the object is enabled, it turns on the achievement camera and
 * hides the menu logo. Two seconds later it plays entrance animations for the title, the back
 * button and every panel row. Each frame, a touch drag scrolls the camera vertically within fixed
 * limits, and a click that hits the back-button tag starts a scale pulse on that button. When the
 * pulse ends, exit animations play. One second after that, this object disables itself and the
 * main menu and logo come back. Pulse state lives in tempButtonObject, buttonObjectScale,
 * IsTouchButtons and timerButtonTouchAnim.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievementScript : MonoBehaviour {

	public Camera AchCamera;
	public Material[] Achievement;
	public Material[] Coins;
	public GameObject AchTitle;
	public GameObject[] AchievementBgObject;
	public GameObject[] AchievementFbBtn;
	public GameObject[] AchievementTwitterBtn;
	public GameObject[] AchievementInfoTxt;
	public GameObject[] AchievementCoinObj;
	public GameObject[] AchievementIconObj;
	public GameObject MenuLogo;
	public GameObject MainMenu;
	public GameObject AchBackButton;

	/// <summary>
	/// Pulse countdown in seconds: above 0.25 the button grows, below it shrinks, and it is reset
	/// to 0.5 once each pulse completes.
	/// </summary>
	private float timerButtonTouchAnim = 0.5f;
	/// <summary>
	/// Set true when a pulse finishes and cleared only in DeactivateObject, so no second pulse can
	/// play before the screen closes.
	/// </summary>
	private bool IsTouchButtons;
	private Vector3 buttonObjectScale;
	private GameObject tempButtonObject;
	private float timerToInButtons = 1.5f;

	public GameObject AchievementCam;

	// Use this for initialization
	void Start () {
	}

	void OnEnable() {
		AchievementCam.SetActive (true);
		StartCoroutine (waitForInitAnimation());
		MenuLogo.SetActive (false);



	}


	/// <summary>
	/// The loop runs to AchievementFbBtn.Length and indexes all six panel arrays with it, so each
	/// array needs at least that many entries.
	/// </summary>
	IEnumerator waitForInitAnimation() {
		yield return new WaitForSeconds (2.0f);
		AchTitle.GetComponent<Animation>().Play ("AchTitleBounceIn");
		AchBackButton.GetComponent<Animation> ().Play ("AchievementBackButtonBounceInAnim");
		for (int i = 0; i < AchievementFbBtn.Length; i++) {
			AchievementBgObject [i].GetComponent<Animation>().Play ("AchBgIn");
			AchievementFbBtn[i].GetComponent<Animation>().Play ("AchFbIn");
			AchievementTwitterBtn[i].GetComponent<Animation>().Play("AchTwitterIn");
			AchievementInfoTxt[i].GetComponent<Animation>().Play ("AchTextIn");
			AchievementCoinObj[i].GetComponent<Animation>().Play ("AchCoinIn");
			AchievementIconObj [i].GetComponent<Animation> ().Play ("AchIconIn");
		}
	}

	// Update is called once per frame
	void Update () {

		if(Input.touchCount>0){
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				Vector2 deltaPosition = Input.GetTouch (0).deltaPosition;
				// The camera moves opposite to the finger's vertical motion, scaled by 0.1; for
				// example, a 20-pixel upward drag lowers the camera by 2 units.
				AchCamera.transform.Translate (0f, -deltaPosition.y * 0.1f, 0f);
				// Clamps the camera after the move so its y stays between -1.51 and 6.96.
				if (AchCamera.transform.position.y >=6.96f) {
					AchCamera.transform.position = new Vector3(AchCamera.transform.position.x, 6.96f, AchCamera.transform.position.z);
				} else if(AchCamera.transform.position.y <=-1.51f){
					AchCamera.transform.position = new Vector3(AchCamera.transform.position.x, -1.51f, AchCamera.transform.position.z);
				}
			}
		}

		RaycastHit hit;
		// The ray comes from Camera.main and the mouse position, not from AchCamera.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if (Input.GetMouseButtonDown(0) && Physics.Raycast (ray, out hit)) {
			if (hit.collider.gameObject.tag == "AchievementBackButton") {
				SetButtonAnim (AchBackButton);
			}
		}

		ButtonScaleAnim ();
	}

	/// <summary>
	/// Disabling this object also stops its Update and any running coroutines on it.
	/// </summary>
	IEnumerator DeactivateObject(float TIMER) {

		yield return new WaitForSeconds (TIMER);
		tempButtonObject = null;
		IsTouchButtons = false;
		this.gameObject.SetActive (false);
		MainMenu.SetActive (true);
		MenuLogo.SetActive (true);
	}

	void ButtonAnimPlay() {
		if (tempButtonObject == AchBackButton) {
			StartCoroutine (DeactivateObject (1.0f));
			AchTitle.GetComponent<Animation>().Play ("AchTitleBounceOut");
			AchBackButton.GetComponent<Animation> ().Play ("AchievementBackButtonBounceOutAnim");
			for (int i = 0; i < AchievementFbBtn.Length; i++) {
				AchievementBgObject [i].GetComponent<Animation>().Play ("AchBgOut");
				AchievementFbBtn[i].GetComponent<Animation>().Play ("AchFbOut");
				AchievementTwitterBtn[i].GetComponent<Animation>().Play("AchTwitterOut");
				AchievementInfoTxt[i].GetComponent<Animation>().Play ("AchTextOut");
				AchievementCoinObj[i].GetComponent<Animation>().Play ("AchCoinOut");
				AchievementIconObj [i].GetComponent<Animation> ().Play ("AchIconOut");
			}
		}
	}

	void SetButtonAnim(GameObject buttonObj) {
		// A pulse still running ends at its saved scale, so a second tap doesn't keep its growth.
		if (!IsTouchButtons && tempButtonObject != null) tempButtonObject.transform.localScale = buttonObjectScale;
		// The timer is not reset here, so a tap during a running pulse continues the current
		// countdown instead of starting a new half second.
		tempButtonObject = buttonObj;
		buttonObjectScale = buttonObj.transform.localScale;
	}

	void ButtonScaleAnim() {
		if (!IsTouchButtons) {
			if (tempButtonObject != null) {
				Vector3 tempButtonScale = tempButtonObject.transform.localScale;
				timerButtonTouchAnim -= Time.deltaTime;
				if (timerButtonTouchAnim >= 0.25f) {
					tempButtonObject.transform.localScale = new Vector3 (tempButtonScale.x + 0.05f, tempButtonScale.y + 0.05f, tempButtonScale.z);
				} else {
					tempButtonObject.transform.localScale = new Vector3 (tempButtonScale.x - 0.05f, tempButtonScale.y - 0.05f, tempButtonScale.z);
				}
				if (timerButtonTouchAnim <= 0.0f) {
					IsTouchButtons = true;
					timerButtonTouchAnim = 0.5f;
					tempButtonObject.transform.localScale = buttonObjectScale;
					ButtonAnimPlay ();
				}
			}
		}
	}

	void SetUnlockAchievement(int AchievementNo) {
		for (int i = 0; i < 10; i++) {
			if (i <= AchievementNo) {
			}
		}
	}
		
}
