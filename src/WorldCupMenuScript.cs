/*
 * Runs the World Cup win screen. Start sets the background music from mySound, fills the coin and
 * score texts and the winner flag from PlayerPrefs, and shows only the saved hairstyle. Each frame
 * Update checks for a tap on the back button. It then advances ButtonScaleAnim, which pulses the
 * button stored by SetButtonAnim for half a second and then calls ButtonAnimPlay to load scene 1.
 */
using UnityEngine;

public class WorldCupMenuScript : MonoBehaviour 
{
	#region Declarations
	public GameObject BackButton;
	private bool IsTouchButtons = false;
	private Vector3 buttonObjectScale;
	private GameObject tempButtonObject;
	private float timerButtonTouchAnim = 0.5f, timerToInButtons = 1.5f;
	public AudioClip ButtonClickSound;

	public GameObject WinnerFlag;
	public TextMesh CoinsText, ScoreText;
	public GameObject[] HairStyle;
	public Material[] MatArray;
	private int INDEX_HairStyle = 0;
	public LayerMask mask;
	#endregion
	
	#region Structures
	void Start () 
	{
		if(PlayerPrefs.GetInt("mySound") == 1)
		{
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = true;
		}
		else
		{
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Stop();
		}
		CoinsText.text = ""+PlayerPrefs.GetInt("TotalCoins");		
		ScoreText.text = ""+PlayerPrefs.GetInt("TotalScore");

		int league_flag = PlayerPrefs.GetInt("VersesFlag1Tex");
		// Flag ids are 1-based: id 4 selects MatArray[3].
		WinnerFlag.GetComponent<Renderer>().material = MatArray[ league_flag - 1];

		INDEX_HairStyle = PlayerPrefs.GetInt("SPECIAL_HAIRSTYLE");

		// HairStyle needs at least 10 entries, since all ten are hidden before the saved one is
		// shown.
		for(int i = 0; i < 10; i ++)
		{
			HairStyle[i].SetActive(false);
		}

		// Only the saved hairstyle stays visible: as in the match, piece n (1 to 10) is model n - 1
		// and none (0) is model 0.
		HairStyle [INDEX_HairStyle > 0 ? INDEX_HairStyle - 1 : 0].SetActive (true);
	}
	#endregion

	#region Derived Methods
	void Update () 
	{
		RaycastHit	hit;
		Ray				ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		// Only the layers in mask take the tap, at any distance.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, Mathf.Infinity, mask))
		{
			print(""+hit.collider.gameObject);

			if(hit.collider.gameObject.tag == "WorldcupWinBackButton")
			{
				Application.LoadLevel("UI");
			}
		}
		
		ButtonScaleAnim();
	}

	void SetButtonAnim(GameObject buttonObj)
	{
		tempButtonObject = buttonObj;
		buttonObjectScale = buttonObj.transform.localScale;
		PlayButtonClickSound();
	}
	#endregion

	#region Custom Methods

	private void PlayButtonClickSound()
	{
		// The click only plays when mySound is 0, the value for which Start stops the music.
		if(PlayerPrefs.GetInt("mySound") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
		}
	}
	private void ButtonScaleAnim()
	{
		if(!IsTouchButtons)
		{
			if(tempButtonObject != null)  
			{
				Vector3 tempScale = tempButtonObject.transform.localScale;
				timerButtonTouchAnim -= Time.deltaTime;
				// Over the 0.5 s timer the button grows 0.05 per frame in x and y for the first
				// quarter second and shrinks 0.05 per frame after; at 60 fps that is about 15
				// frames each way.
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
					// The saved scale is restored exactly, since frame times leave growth and
					// shrink unequal; IsTouchButtons then stops further pulses.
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
		if(tempButtonObject == BackButton)
		{
			Application.LoadLevel(1);
		}
	}
	#endregion
}
