using UnityEngine;

/// <summary>
/// Profile carousel: eight player cards shift one slot per step, and the card in the centre slot
/// picks the profile texture.
/// </summary>
public class ProfileScript : MonoBehaviour {

	public GameObject [] Player;
	public GameObject NameEntry;

	/// <summary>
	/// Slot positions for the carousel; indices 0 to 7 must line up with the Player array.
	/// </summary>
	public Vector3[] PlayerPos;
	private int curPlayer;
	
	GameObject CurObj;
	
	private bool m_isSwiped = false;
	private Vector3 StartPos;
	private Vector3 EndPos;

	//temp vars to hide code at beginning.
	public GameObject Character;
	public GameObject MainMenu;
	
	//Touch Buttons
	public GameObject ProfileBackButton;
	
	//Profile Specific
	public Texture[] tex;
	
	private Texture curTex;
    public Material charMat;

	/// <summary>
	/// Wraps over 0..8, nine values for eight cards, and is not read anywhere else in this class.
	/// </summary>
	private int curIndex = 1;

	public GameObject PlayerLockIcon;
	private bool[] PlayerLock;
	
	public GameObject BuyButton;
	public GameObject ProfileInfoBg;
	public GameObject PlayerDisplayBg;
	int UnlockNum;
	private int mCoins;

	//--------------------------------------------------
	//	Private Declarations
	//--------------------------------------------------
	private bool IsTouchButtons;				// If touch buttons are inaction.
	private Vector3 buttonObjectScale;			// Temporary button objects scale holder.
	private float timerButtonTouchAnim = 0.5f;	// Button animation timer.
	private float timerToInButtons = 1.5f;		// Timer for the buttons to animate in sync.
	private GameObject tempButtonObject;

	private GameObject tempObj;		// to keep temp reference of the gameObj
	private Vector3 tempObjPos;		// to keep temp reference of the gameObjPos
	private int mask;				// to set the mask for the raycast hits.

	public GUIText testtext;

	void Start ()
	{
		// All eight profiles start locked; UnlockPlayer sets one entry to true.
		PlayerLock = new bool[8];
		
		for(int i =0; i<8; i++) PlayerLock [i] = false;
		
		// The larger scale marks the highlighted card; the rest use 0.16 by 0.2.
		Player[1].transform.localScale = new Vector3 (0.25f, 1f, 0.35f);
		curIndex = 1;
		
		curTex = Player[1].GetComponent<Renderer>().material.mainTexture;
		curPlayer = 0;
		
		ProfileBackButton.GetComponent<Animation>().Play("ProfileBackButtonBounceInAnim");
	}

	void UnlockPlayer(int PlayerNum)
	{
		PlayerLock[PlayerNum]= true;
	}

	void Update () {

		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The right button turns the carousel back, so a right click is read here too.
		if ((Input.GetMouseButtonDown (0) || Input.GetMouseButtonDown (1)) && Physics.Raycast(ray, out hit))        {
		
			if (hit.collider.gameObject.tag == "NewBtn")
			{
				NameEntry.SetActive(true);
				gameObject.SetActive(false);
			}
			
			if (hit.collider.gameObject.tag == "BuyButton")
			{
				// The coin count is read, but unlocking here does not depend on it.
				mCoins = SaveGame.Instance.GetCoins();
				
				UnlockPlayer (curPlayer);
			}
			
			if (hit.collider.gameObject.tag == "ProfileBackButton")
			{	
				SetButtonAnim(ProfileBackButton);
			}
			
			// This click path for the carousel runs only in the macOS editor; Android uses the
			// swipe path below.
			if (hit.collider.gameObject.tag == "touchobj" && Application.platform == RuntimePlatform.OSXEditor)
			{
				if (Input.GetMouseButtonDown (0))
				{
					
					curIndex -- ;

					if (curIndex <0)curIndex = 8;

					// Player[0] is saved first because the loop overwrites it before it wraps
					// round to slot 7.
					CurObj = Player[0];
					
					for (var j = 0 ; j< Player.Length ; j ++)
					{
						if(j == 7)
						{
							// The saved first card moves to the far end, rotating every card one
							// slot left; the card now in slot 1 is the highlighted one.
							Player[7] = CurObj;
							Player[7].transform.localPosition = PlayerPos[7];
							
							Player[1].transform.localScale = new Vector3 (0.25f, 1f, 0.35f);
							
							curTex = Player[1].GetComponent<Renderer>().material.mainTexture;
						}
						
						else
						{
							// The array entry takes the next card, which moves into this slot, so
							// each entry stays the card in its slot.
							Player[j] = Player[j+1];
							Player[j].transform.localPosition = PlayerPos[j];
							
							Player[j].transform.localScale = new Vector3 (0.16f, 1f, 0.2f);
						}
					}

				}
				
				if (Input.GetMouseButtonDown (1))
				{
					// The reverse rotation saves the last card because the descending loop
					// overwrites it first.
					CurObj = Player[7];
					
					curIndex ++ ;
					if (curIndex >8)curIndex =0;
					for (var j = Player.Length-1 ; j>= 0 ; j --)
					{
						if(j == 0)
						{
							Player[0] = CurObj;
							Player[0].transform.localPosition = PlayerPos[0];
							Player[j].transform.localScale = new Vector3 (0.16f, 1f, 0.2f);
						}
						else
						{
							Player[j] = Player[j-1];
							Player[j].transform.localPosition = PlayerPos[j];
							
							// After a right rotation, slot 1 holds the highlighted card and sets
							// the current texture.
							if(j == 1)
							{
								Player[j].transform.localScale = new Vector3 (0.25f, 1f, 0.35f);
								curTex = Player[j].GetComponent<Renderer>().material.mainTexture;
							}
							else
							{
								Player[j].transform.localScale = new Vector3 (0.16f, 1f, 0.2f);
							}
						}
					}
				}

				// Texture names map to profile indices; Sticker02 and Sticker01 map to indices 0
				// and 1, swapped against their numbering.
				if (curTex.name == "ChartSticker02")
				{
					charMat.mainTexture = tex[1];
					
					curPlayer = 0;
				}
				
				else if (curTex.name == "ChartSticker01")
				{	
					charMat.mainTexture = tex[0];
					
					curPlayer = 1;
				}
				
				else if (curTex.name == "ChartSticker03")
				{	
					charMat.mainTexture = tex[2];
					
					curPlayer = 2;
				}
				
				else if (curTex.name == "ChartSticker04")
				{	
					charMat.mainTexture = tex[3];
					
					curPlayer = 3;
				}
				
				else if (curTex.name == "ChartSticker05")
				{	
					charMat.mainTexture = tex[4];
					
					curPlayer = 4;
				}
				
				else if (curTex.name == "ChartSticker06")
				{	
					charMat.mainTexture = tex[5];
					
					curPlayer = 5;
				}
				
				else if (curTex.name == "ChartSticker07")
				{	
					charMat.mainTexture = tex[6];
					
					curPlayer = 6;
				}
				
				else if (curTex.name == "ChartSticker08")
				{	
					charMat.mainTexture = tex[7];
					
					curPlayer = 7;
				}
			}
			
		}
		
		// On Android a swipe over the carousel replaces the click path.
		if (Application.platform == RuntimePlatform.Android)
		{
			CurObj = Player[0];
			
			RaycastHit hit2;
			Ray ray2 = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				// A swipe registers on the frames where a touch is over the carousel.
				if (Input.touchCount > 0 && Physics.Raycast(ray2, out hit2))        {
			
				if (hit2.collider.gameObject.tag == "touchobj") {
				
					if (Input.GetTouch(0).phase == TouchPhase.Began) {
						// Record initial touch position.
						StartPos = Input.GetTouch(0).position;
					} 
					else if (Input.GetTouch(0).phase == TouchPhase.Moved) {
						m_isSwiped = true;
					}
					else if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						EndPos = Input.GetTouch(0).position;
						
						if (m_isSwiped)
						{
							// A downward swipe (lower end y) rotates left; any other swipe rotates
							// right.
							if (EndPos.y < StartPos.y)
							{
								
								curIndex --	;
								
								if (curIndex <0)curIndex = 8;
								
								CurObj = Player[0];
								
								for (var j = 0 ; j< Player.Length ; j ++)
								{
									if(j == 7)
									{
										Player[7] = CurObj;
										Player[7].transform.localPosition = PlayerPos[7];
										
										Player[1].transform.localScale = new Vector3 (0.25f, 1f, 0.35f);
										
										curTex = Player[1].GetComponent<Renderer>().material.mainTexture;
									}
									
									else
									{
										Player[j] = Player[j+1];
										Player[j].transform.localPosition = PlayerPos[j];
										
										Player[j].transform.localScale = new Vector3 (0.16f, 1f, 0.2f);
									}
								}
								
							}
							else
							{
								
								
								CurObj = Player[7];
								
								curIndex ++ ;
								
								if (curIndex >8)curIndex =0;
								
								for (var j = Player.Length-1 ; j>= 0 ; j --)
								{
									if(j == 0)
									{
										Player[0] = CurObj;
										Player[0].transform.localPosition = PlayerPos[0];
										Player[j].transform.localScale = new Vector3 (0.16f, 1f, 0.2f);
									}
									else
									{
										Player[j] = Player[j-1];
										Player[j].transform.localPosition = PlayerPos[j];
									
										if(j == 1)
										{
											Player[j].transform.localScale = new Vector3 (0.25f, 1f, 0.35f);
											curTex = Player[j].GetComponent<Renderer>().material.mainTexture;
										}
										else
										{
											Player[j].transform.localScale = new Vector3 (0.16f, 1f, 0.2f);
										}
									}
								}
							}
							
							
							
							//profile pic determined
							if (curTex.name == "ChartSticker02")
							{
								charMat.mainTexture = tex[1];
								
								curPlayer = 0;
							}
							
							else if (curTex.name == "ChartSticker01")
							{	
								charMat.mainTexture = tex[0];
								
								curPlayer = 1;
							}
							
							else if (curTex.name == "ChartSticker03")
							{	
								charMat.mainTexture = tex[2];
								
								curPlayer = 2;
							}
							
							else if (curTex.name == "ChartSticker04")
							{	
								charMat.mainTexture = tex[3];
								
								curPlayer = 3;
							}
							
							else if (curTex.name == "ChartSticker05")
							{	
								charMat.mainTexture = tex[4];
								
								curPlayer = 4;
							}
							
							else if (curTex.name == "ChartSticker06")
							{	
								charMat.mainTexture = tex[5];
								
								curPlayer = 5;
							}
							
							else if (curTex.name == "ChartSticker07")
							{	
								charMat.mainTexture = tex[6];
								
								curPlayer = 6;
							}
							
							else if (curTex.name == "ChartSticker08")
							{	
								charMat.mainTexture = tex[7];
								
								curPlayer = 7;
							}
							
							
							// Resetting the flag means the next swipe needs its own Moved phase.
							m_isSwiped = false;
						}
						}
					}
				}
			}

		// Func to animate touch buttons
		ButtonScaleAnim();
	}

	/// <summary>
	/// Back hides this menu and shows the main menu once the press animation has finished.
	/// </summary>
	void ButtonAnimPlay()
	{
		//	Main Menu button functions
		//	--------------------------------
		if(tempButtonObject == ProfileBackButton) // Leave Profile Menu to go to Main Menu
		{
			this.gameObject.SetActive(false);
			this.MainMenu.SetActive(true);
			tempButtonObject = null;
			// Setting this to false with a null button stops ButtonScaleAnim until another button
			// is set.
			IsTouchButtons = false;
		}

	}

	//--------------------------------------------------
	//	Button GUIButtonTouch Sets
	//--------------------------------------------------
	private void SetButtonAnim(GameObject buttonObj)
	{
		// A pulse still running ends at its saved scale, so a second tap doesn't keep its growth.
		if (!IsTouchButtons && tempButtonObject != null) tempButtonObject.transform.localScale = buttonObjectScale;
		tempButtonObject = buttonObj;
		buttonObjectScale = buttonObj.transform.localScale;
	}
	
	private void ButtonScaleAnim()
	{
		// Here the animation runs while the flag is false; finishing sets it true, blocking
		// further presses until reset.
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
}
