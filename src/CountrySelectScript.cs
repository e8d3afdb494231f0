/*
 * Runs a two-stage country-flag picker whose results are stored in PlayerPrefs and shown through
 * the verses menus. When GameMode is above 1, a single pick places the chosen flag first and the
 * other 31 flags in random order, then exits to the profile menu after half a second. Otherwise
 * the player picks their own country and then an opponent, with IsOurCountrySelect tracking the
 * stage. FLAGINDEX holds the first pick so that the same flag cannot be taken as the opponent. A
 * valid opponent pick sets isSelectTrue, which Update turns into the delayed exit.
 */
using UnityEngine;
using System.Collections;

public class CountrySelectScript : MonoBehaviour
{
	public GameObject ProfileMenu;
	private bool IsOppCountrySelect;
	public GameObject yourCountryTitle;
	public GameObject opponentCountryTitle;
	public GameObject ModeSelectMenu;
	public GameObject BackButton;
	/// <summary>
	/// Holds the flag order for the mode where one pick fills the list, with the chosen flag in
	/// slot 0.
	/// </summary>
	private int[] FlagIndexArray;
	/// <summary>
	/// Marks which flags have already been placed, indexed by flag number minus one.
	/// </summary>
	private bool[] FlagVal;
	private int FlagIndex;
	public GameObject ParentObj;
	public GameObject PanelObj;
	public GameObject WorldCupVersesMenuObject;
	public GameObject VersesMenuObject;
	public Material[] MatArray;
	private bool IsOurCountrySelect = true;
	private bool isSelectTrue;
	private bool isFlagSelected;
	public AudioClip ButtonClickSound;

	private void Start ()
	{
		IsOurCountrySelect = true;
		PlayerPrefs.SetInt ("FLAGINDEX", 0);
		PanelObj.transform.localPosition = new Vector3 (0, -120, 0);
	}
	private void Update ()
	{
		// The flag is cleared right after the coroutine starts, so each opponent pick triggers
		// only one exit.
		if (isSelectTrue) {
			StartCoroutine (ExitCountrySelectMenu (0.5f));
			isSelectTrue = false;
		}
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)
			&& Physics.Raycast (ray, out hit)
			&& hit.collider.gameObject.tag == "countryBackBtn") {
			OnBackClick ();
		}
	}
	private void OnEnable ()
	{
		isSelectTrue = false;
		isFlagSelected = false;
		// Recreated on every enable, so each visit starts with no flags marked and allows a new
		// shuffle.
		FlagIndexArray = new int[32];
		FlagVal = new bool[32];
		for (int i = 0; i < 32; i++) {
			FlagVal [i] = false;
		}
		yourCountryTitle.SetActive (true);
		opponentCountryTitle.SetActive (false);
		BackButton.SetActive (true);
		BackButton.GetComponent<Animation> ().Play ("BackButtonInAnim");
	}
	public void OnFlagClick ()
	{
		if (PlayerPrefs.GetInt ("GameMode") > 1) {
			StartCoroutine (ExitCountrySelectMenu (0.5f));
		} else {
			if (IsOurCountrySelect) {
				StartCoroutine (ExitCountrySelectMenu (0.5f));
			} else {
				// In the opponent stage the exit is started by isSelectTrue in Update instead.
				PanelObj.transform.localPosition = new Vector3 (0, -120, 0);
			}
		}
	}
	public void OnBackClick ()
	{
		ModeSelectMenu.SetActive (true);
		if (PlayerPrefs.GetInt ("mySound") > 0) {
			GetComponent<AudioSource> ().PlayOneShot (ButtonClickSound);
		}
		// Clearing the stored first pick means the next visit does not block any opponent flag.
		PlayerPrefs.SetInt ("FLAGINDEX", 0);
		IsOurCountrySelect = true;
		BackButton.GetComponent<Animation> ().Play ("BackButtonOutAnim");
		StartCoroutine (HideMenu (0.5f));
	}
	private IEnumerator HideMenu (float timer)
	{
		// The delay lets BackButtonOutAnim play before the menu is hidden.
		yield return new WaitForSeconds (timer);
		ParentObj.SetActive (false);
		BackButton.SetActive (false);
		PanelObj.transform.localPosition = new Vector3 (0, -120, 0);
	}

	/// <summary>
	/// Index is treated as a flag number from 1 to 32, since materials are read at Index - 1.
	/// </summary>
	public void FlagSelect (int Index)
	{
		PlayerPrefs.SetInt ("VersesPlayer0", Index);
		if (PlayerPrefs.GetInt ("GameMode") > 1) {

			// This guard keeps repeated clicks from reshuffling the order during the same visit.
			if (!isFlagSelected) {
				FlagIndexArray [0] = Index;

				for (int i=1; i<32; i++) {
					bool found = false;

					while (!found) {
						// The integer Random.Range excludes its upper bound, giving 1 to 32. Draws
						// repeat until they find an unused flag other than Index. For example,
						// with Index 5, every draw of 5 is rejected and each other flag is
						// accepted exactly once.
						int candidate = Random.Range (1, 33);

						if (!FlagVal [candidate - 1] && candidate != Index) {
							found = true;
							FlagVal [candidate - 1] = true;
							FlagIndexArray [i] = candidate;
						}
					}
					PlayerPrefs.SetInt ("VersesPlayer" + i, FlagIndexArray [i]);
				}
				PlayerPrefs.SetInt ("VersesFlag1Tex", FlagIndexArray [0]);
				PlayerPrefs.SetInt ("VersesFlag2Tex", FlagIndexArray [1]);
				PlayerPrefs.SetInt ("PlayerName", FlagIndexArray [0]);
				PlayerPrefs.SetInt ("PlayerTexture", FlagIndexArray [0]);
				PlayerPrefs.SetInt ("AIName", FlagIndexArray [1]);
				PlayerPrefs.SetInt ("AITexture", FlagIndexArray [1]);

				PlayerPrefs.SetInt ("PlayerFlag", FlagIndexArray [0]);
				// Slot 1 of the shuffled order becomes the first-round opponent.
				PlayerPrefs.SetInt ("Round1OpponentFlag", FlagIndexArray [1]);

				Material Mat = MatArray [(FlagIndexArray [0] - 1)];
				Material Mat1 = MatArray [(FlagIndexArray [1] - 1)];
				WorldCupVersesMenuObject.GetComponent<WorldCupVersesMenu> ().SetMaterialForFlag1 (Mat);
				WorldCupVersesMenuObject.GetComponent<WorldCupVersesMenu> ().SetMaterialForFlag2 (Mat1);
				isFlagSelected = true;
			}
			if (PlayerPrefs.GetInt ("mySound") > 0) {
				GetComponent<AudioSource> ().PlayOneShot (ButtonClickSound);
			}
		} else {

			if (IsOurCountrySelect) {
				PlayerPrefs.SetInt ("PlayerName", Index);
				PlayerPrefs.SetInt ("PlayerTexture", Index);
				PlayerPrefs.SetInt ("VersesFlag1Tex", Index);

				Material Mat = MatArray [Index - 1];
				VersesMenuObject.GetComponent<VersesMenu> ().SetMaterialForFlag1 (Mat);
				PlayerPrefs.SetInt ("FLAGINDEX", Index);
				if (PlayerPrefs.GetInt ("mySound") > 0) {
					GetComponent<AudioSource> ().PlayOneShot (ButtonClickSound);
				}
			} else {
				// If the opponent choice equals the stored first pick, it is ignored: no sound
				// plays and nothing is assigned.
				if (PlayerPrefs.GetInt ("FLAGINDEX") != Index) {
					if (PlayerPrefs.GetInt ("mySound") > 0) {
						GetComponent<AudioSource> ().PlayOneShot (ButtonClickSound);
					}
					isSelectTrue = true;
					PlayerPrefs.SetInt ("AIName", Index);
					PlayerPrefs.SetInt ("AITexture", Index);
					PlayerPrefs.SetInt ("VersesFlag2Tex", Index);
					Material Mat = MatArray [Index - 1];
					VersesMenuObject.GetComponent<VersesMenu> ().SetMaterialForFlag2 (Mat);
				}
			}
		}
	}
	private IEnumerator InitCountrySelectMenu (float timer)
	{
		yield return new WaitForSeconds (timer);
		if (IsOurCountrySelect) {

		} else {
			gameObject.SetActive (true);
			opponentCountryTitle.SetActive (true);
		}
	}
	private IEnumerator ExitCountrySelectMenu (float timer)
	{
		yield return new WaitForSeconds (timer);
		if (PlayerPrefs.GetInt ("GameMode") > 1) {
			ParentObj.SetActive (false);
			ProfileMenu.SetActive (true);
		} else {
			if (IsOurCountrySelect) {
				// Turning the object off and on reruns OnEnable, and the lines after it then
				// switch the titles to the opponent stage.
				gameObject.SetActive (false);
				IsOurCountrySelect = false;
				gameObject.SetActive (true);
				yourCountryTitle.SetActive (false);
				opponentCountryTitle.SetActive (true);
			} else {
				// After both picks, the stored first pick and the stage are reset for the next
				// visit.
				PlayerPrefs.SetInt ("FLAGINDEX", 0);
				ParentObj.SetActive (false);
				ProfileMenu.SetActive (true);
				IsOurCountrySelect = true;
			}
		}
	}
}
