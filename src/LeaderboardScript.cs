/*
 * Shows a scrolling leaderboard screen. On enable it turns on its camera, header and title, and
 * rebuilds ten text rows and ten row backgrounds from prefabs under two anchor objects. Their
 * in-animations play two seconds later. A vertical drag scrolls LeaderboardCamera, and a tap on
 * the back button runs a 0.5 s scale pulse; its end plays the out-animations and, a second later,
 * hands control back to MainMenu.
 */
using UnityEngine;
using System.Collections;



public class LeaderboardScript : MonoBehaviour {
	
	
	
	public Camera LeaderboardCamera;
	
	public GameObject LeaderboardTitle;
	public GameObject LeaderboardBackButton;
	public GameObject LeaderboardHeaderBg;
	public GameObject LeaderboardMyRankBtn;
	
	public GameObject LeaderBoardTextPrefab;
	public GameObject LeaderBoardRowBGPrefab;
	
	/// <summary>
	/// Hold the ten rows built in OnEnable; every loop over them assumes exactly ten entries.
	/// </summary>
	private GameObject[] LeaderboardTextObj;
	private GameObject[] LeaderboardRowBgObj;
	
	
	/// <summary>
	/// Counts down 0.5 s per pulse and is reset to 0.5 when the pulse fires.
	/// </summary>
	private float timerButtonTouchAnim = 0.5f;
	private float timerToInButtons = 1.5f;
	private int PosY_Offset = 1;
	
	private GameObject tempButtonObject = null;
	
	private bool IsTouchButtons = false;
	
	private Vector3 buttonObjectScale;
	
	public GameObject LeaderboardCam;
	public GameObject MenuLogo;

	
	public GameObject MainMenu;
	
	public GameObject TextPosition;
	public GameObject RowBgPosition;
	
	/// <summary>
	/// Authenticates, and once signed in posts a fixed score of 100 to "Leaderboard01" and opens
	/// the platform leaderboard UI; the report's callback ignores the result.
	/// </summary>
	void Start () 
	{
		Social.localUser.Authenticate(success => {
			if(!success) return;
			Social.ReportScore(100, "Leaderboard01", reported => {
			});
			
			Social.ShowLeaderboardUI();
		});
		
		Social.CreateLeaderboard();
	}
	
	void OnEnable()
	{
		LeaderboardCam.SetActive(true);
		LeaderboardHeaderBg.SetActive(true);
		LeaderboardTitle.SetActive(true);
		
		// Fresh arrays and new instances each time the screen is enabled; the rows of an earlier
		// visit go first.
		for(int i = 0; LeaderboardTextObj != null && i < 10; i++)
		{
			Destroy(LeaderboardTextObj[i]);
			Destroy(LeaderboardRowBgObj[i]);
		}
		LeaderboardTextObj = new GameObject[10];
		LeaderboardRowBgObj = new GameObject[10];
		
		
		for(int i = 0; i < 10; i++)
		{
			// Text and background rows both stack downward from their anchors, one unit apart (row
			// 3 is 3 units off), so each text stays on its background.
			Vector3 TEXTPOS = new Vector3(TextPosition.transform.localPosition.x, TextPosition.transform.localPosition.y - i * PosY_Offset,TextPosition.transform.localPosition.z);
			Vector3 ROWBGPOS = new Vector3(RowBgPosition.transform.localPosition.x, RowBgPosition.transform.localPosition.y - i * PosY_Offset,RowBgPosition.transform.localPosition.z);
			LeaderboardTextObj[i] = (GameObject) Instantiate(LeaderBoardTextPrefab, TEXTPOS, Quaternion.identity);
			LeaderboardRowBgObj[i] = (GameObject) Instantiate(LeaderBoardRowBGPrefab,ROWBGPOS, LeaderBoardRowBGPrefab.transform.rotation);
		}
		
		// The rows exist now, but their in-animations wait two seconds; the logo is hidden at once
		// and comes back in DeactivateObject.
		StartCoroutine(waitForInitAnimation());
		MenuLogo.SetActive(false);
	}
	
	
	
	
	
	IEnumerator waitForInitAnimation()
	{
		yield return new WaitForSeconds(2);
		LeaderboardTitle.GetComponent<Animation>().Play("leaderboardTitleIn");
		LeaderboardBackButton.GetComponent<Animation>().Play("AchievementBackButtonBounceInAnim");
		LeaderboardHeaderBg.GetComponent<Animation>().Play("LeadeboardHeaderBgIn");
		LeaderboardMyRankBtn.GetComponent<Animation>().Play("MyRankIn");
		for(int i = 0; i < 10; i++)
		{	
			LeaderboardTextObj[i].GetComponent<Animation>().Play("AchTextIn");
			LeaderboardRowBgObj[i].GetComponent<Animation>().Play("LeadeboardRowBgIn");
		}
	}
	
	void Update () 
	{
		// The camera moves 0.1 units per pixel against the finger, then y is clamped to 3.5–7.75:
		// from 7.0, a drag with delta.y −10 gives 8.0, pinned to 7.75.
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				
				Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				LeaderboardCamera.transform.Translate (0, -touchDeltaPosition.y * 0.1f, 0);
				
				if(LeaderboardCamera.transform.position.y >= 7.75f)
				{
					LeaderboardCamera.transform.position = new Vector3(LeaderboardCamera.transform.position.x, 7.75f, LeaderboardCamera.transform.position.z);
				}
				else if(LeaderboardCamera.transform.position.y <= 3.5f)
				{
					LeaderboardCamera.transform.position = new Vector3(LeaderboardCamera.transform.position.x, 3.5f, LeaderboardCamera.transform.position.z);
				}
				
				
			}
		}
		
		RaycastHit RAYCASTHIT;
		Ray RAY = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// Only a hit tagged AchievementBackButton starts a pulse; ButtonScaleAnim still runs every
		// frame.
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(RAY, out RAYCASTHIT))
			{
				string tag = RAYCASTHIT.collider.gameObject.tag;
				if(tag == "AchievementBackButton")
				{
					SetButtonAnim(LeaderboardBackButton);
				}
			}
		}
		
		ButtonScaleAnim();
	}
	
	/// <summary>
	/// Clears the pulse state before the screen turns off, so the back button can pulse again on
	/// the next visit.
	/// </summary>
	IEnumerator DeactivateObject(float TIMER)
	{
		yield return new WaitForSeconds(TIMER);
		tempButtonObject = null;
		IsTouchButtons = false;
		gameObject.SetActive (false);
		this.MainMenu.SetActive(true);
		MenuLogo.SetActive(true);
	}
	
	void ButtonAnimPlay()
	{
		
		// The out-animations start now, and the screen closes a second later in DeactivateObject.
		if(tempButtonObject == LeaderboardBackButton)
		{
			StartCoroutine(DeactivateObject(1f));
			LeaderboardTitle.GetComponent<Animation>().Play("leaderboardTitleOut");
			LeaderboardBackButton.GetComponent<Animation>().Play("AchievementBackButtonBounceOutAnim");
			LeaderboardHeaderBg.GetComponent<Animation>().Play("LeadeboardHeaderBgOut");
			LeaderboardMyRankBtn.GetComponent<Animation>().Play("MyRankOut");
			for(int i = 0; i < 10; i++)
			{	
				LeaderboardTextObj[i].GetComponent<Animation>().Play("AchTextOut");
				LeaderboardRowBgObj[i].GetComponent<Animation>().Play("LeadeboardRowBgOut");
			}
		}
		
		
	}
	
	void SetButtonAnim(GameObject buttonObj)
	{
		// A pulse still running ends at its saved scale, so a second tap doesn't keep its growth.
		if(!IsTouchButtons && tempButtonObject != null) tempButtonObject.transform.localScale = buttonObjectScale;
		tempButtonObject = buttonObj;
		buttonObjectScale = buttonObj.transform.localScale;
	}
	
	/// <summary>
	/// Grows x and y by 0.05 per frame while at least 0.25 s remain, then shrinks by the same; the
	/// end restores the saved scale exactly. IsTouchButtons then stays true, so further taps do
	/// nothing until DeactivateObject clears it.
	/// </summary>
	void ButtonScaleAnim()
	{
		if(!IsTouchButtons && tempButtonObject != null)
		{
			Vector3 tempScale = tempButtonObject.transform.localScale;
			timerButtonTouchAnim -= Time.deltaTime;
			if(timerButtonTouchAnim >= 0.25f)
			{
				tempButtonObject.transform.localScale = new Vector3(tempScale.x + 0.05f, tempScale.y + 0.05f, tempScale.z);
			}
			else
			{
				tempButtonObject.transform.localScale = new Vector3(tempScale.x - 0.05f, tempScale.y - 0.05f, tempScale.z);
			}
			
			if(timerButtonTouchAnim <= 0f)
			{
				IsTouchButtons = true;
				timerButtonTouchAnim = 0.5f;
				tempButtonObject.transform.localScale = buttonObjectScale;
				ButtonAnimPlay();
			}
		}
	}
	
}
