/*
 * Starts a RevMob session in Awake and then shows a fullscreen ad from Start. The public handlers
 * only write ad and session events to the log.
 */
using System.Collections.Generic;
using UnityEngine;

public class RevMobSampleAppCSharp : MonoBehaviour {

	private static readonly int BUTTON_WIDTH = 200;
	private static readonly int BUTTON_HEIGHT = 50;
	private static readonly int PADDING = 20;
	/// <summary>
	/// Evaluates to 10 + 20 = 30, and Y_POSITION_REFERENCE below evaluates to 50 + 20 = 70.
	/// </summary>
	private static readonly int X_POSITION_REFERENCE = 10 + PADDING;
	private static readonly int Y_POSITION_REFERENCE = BUTTON_HEIGHT + PADDING;

	private int i;

	/// <summary>
	/// Holds one app id per platform key, and the whole table is handed to RevMob.Start.
	/// </summary>
	private static readonly Dictionary<string, string> appIds = new Dictionary<string, string>() {
		{ "Android", "YOUR_REVMOB_APP_ID" },
		{ "IOS", "YOUR_REVMOB_APP_ID" }
	};

	private RevMob revmob;
	private RevMobFullscreen fullscreen;
	private RevMobPopup popup;
	private RevMobLink adLink;
	private RevMobBanner banner;
	private RevMobBanner loadedBanner;
	private Vector2 scrollPosition = Vector2.zero;

	private delegate void OnButtonClicked();

	void Awake () {
		// Awake runs before Start, so revmob exists by the time ShowInter uses it. The object's
		// name is passed along with the id table.
		revmob = RevMob.Start(appIds, gameObject.name);
		fullscreen = revmob.CreateFullscreen();
	}

	void Start () {
		ShowInter();
	}

	void ShowInter () {
		// Replaces the fullscreen made in Awake with a fresh one before showing it.
		fullscreen = revmob.CreateFullscreen();
		fullscreen.Show();
	}

	void OnApplicationFocus () {
	}

	void Update () {
	}

	public void SessionIsStarted () {
		Debug.Log(">>> Session Started");
	}

	/// <summary>
	/// The message argument is left out of the log line.
	/// </summary>
	public void SessionNotStarted (string message) {
		Debug.Log(">>> Session not started");
	}

	public void AdDidReceive (string revMobAdType) {
		Debug.Log(">>> AdDidReceive: " + revMobAdType);
	}

	public void AdDidFail (string revMobAdType) {
		Debug.Log(">>> AdDidFail: " + revMobAdType);
	}

	public void AdDisplayed (string revMobAdType) {
		Debug.Log(">>> AdDisplayed: " + revMobAdType);
	}

	public void UserClickedInTheAd (string revMobAdType) {
		Debug.Log(">>> AdClicked: " + revMobAdType);
	}

	public void UserClosedTheAd (string revMobAdType) {
		Debug.Log(">>> AdClosed: " + revMobAdType);
	}

	public void InstallDidReceive (string message) {
	}

	public void InstallDidFail (string message) {
	}
}
