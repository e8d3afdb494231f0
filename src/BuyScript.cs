/*
 * Runs a shop screen where the player picks and buys appearance pieces from two carousels. The
 * outer carousel, Items, holds five category tiles. The inner carousel, ItemSelected, holds the
 * pieces of the category whose tile sits in slot 1, and that tile's texture name is kept in
 * curTex. OnEnable resets both carousels, clears the SPECIAL_* keys and applies the saved player
 * textures. Each frame Update shows or hides the buy button for the centred piece, turns the
 * carousels on click or swipe, buys pieces through UnlockPlayer, and starts a pulse on Back or
 * Next. ButtonScaleAnim plays that pulse and then calls ButtonAnimPlay, which leaves for the next
 * menu.
 */
using UnityEngine;

public class BuyScript : MonoBehaviour {
	/// <summary>
	/// Pieces of each category. ResetPositions places indices 0–9 of Shorts, Jersey and HairStyle,
	/// 0–6 of Shoes and 0–3 of SkinTone, so each array needs at least that many entries.
	/// </summary>
	public GameObject[] Shorts;
	public GameObject[] Jersey;
	public GameObject[] Shoes;
	public GameObject[] HairStyle;
	public GameObject[] SkinTone;
	/// <summary>
	/// Five category tiles. Turns rotate the array in place, and the tile in index 1 is the centred
	/// one. Its mainTexture name ("Hairstyles", "Jersey", "shoes", "Shorts" or "SkinTone") picks
	/// the active category.
	/// </summary>
	public GameObject[] Items;
	GameObject[] ItemsAuthored;
	/// <summary>
	/// Indexed 0 hairstyle, 1 jersey, 2 shoes, 3 shorts, 4 skin tone. Update keeps exactly the
	/// group of the current category active.
	/// </summary>
	public GameObject[] ItemGroup;
	/// <summary>
	/// Replaced in OnEnable by a new array of 10. Turns use only entries 0 to totalItemIndex.
	/// </summary>
	public GameObject[] ItemSelected;
	public GameObject NameEntry;
	public GameObject NoCoinsMsg;
	/// <summary>
	/// The hairstyle branches loop over ItemSelected.Length, which is 10, so this needs at least
	/// ten entries.
	/// </summary>
	public GameObject[] PlayerHairStyle;
	public GameObject MainMenu;
	public GameObject ProfileBackButton;
	public GameObject ProfileNextButton;

	/// <summary>
	/// Holds the entry that wraps from one end of a carousel to the other while the rest shift.
	/// </summary>
	GameObject CurObj,CurItemObj;
	public GameObject PlayerLockIcon;
	public GameObject BuyButton;
	public TextMesh BuyCoinsText;
	public GameObject ProfileInfoBg;
	public GameObject PlayerDisplayBg;
	int curItemIndex=1;
	/// <summary>
	/// Counts down from 0.5 s during a button pulse. The scale grows while 0.25 s or more remains
	/// and shrinks after that.
	/// </summary>
	float timerButtonTouchAnim =  0.5f;
	GameObject tempButtonObject;
	float timerToInButtons = 1.5f;
	GameObject tempObj;
	Vector3 tempObjPos;
	/// <summary>
	/// Slot positions for the inner carousel, indexed by slot, so at least ten are needed. ItemPos
	/// below gives the five outer slots.
	/// </summary>
	public Vector3[] PlayerPos;
	public Vector3[] ItemPos;
	Vector3 StartPos,EndPos;
	Vector3 buttonObjectScale;
	/// <summary>
	/// 0-based index of the centred piece. It picks the character texture or the hairstyle object.
	/// </summary>
	int curPlayer;
	/// <summary>
	/// Last usable index of the inner carousel: 9 for hairstyle, jersey and shorts, 6 for shoes, 3
	/// for skin tone.
	/// </summary>
	int totalItemIndex;
	/// <summary>
	/// 1-based piece numbers, one kept per category. PlayerPrefs keys such as "Jersey"+curJersey
	/// use them directly, and FillItemSelected treats curX-1 as the array index of the piece in
	/// slot 1.
	/// </summary>
	int curHairstyle,curJersey,curShorts,curShoes,curTone;
	/// <summary>
	/// Exactly one is true after a click or touch. Each is derived from curTex, and Update's buy
	/// display and UnlockPlayer read them.
	/// </summary>
	bool isHairstyle,isJersey,isShorts,isShoes,isTone;
	int UnlockNum;
	int mCoins;
	int mask = 0;
	public Texture[] tex;
	Texture curTex,curItemTex;
	int CurTexNum;
	public Material[] charMat;
	public Texture[] PlayerJerseyTex; 
	public Texture[] PlayerShoesTex;
	public Texture[] PlayerShortsTex;
	public Texture[] PlayerSkinToneTex;
	public Texture [] Texture_TShirt;
	public Texture [] Texture_HairStyle;
	public Texture [] Texture_Shoe;
	public Texture [] Texture_Skin;
	public Texture [] Texture_Shorts;
	/// <summary>
	/// Created anew in OnEnable with sizes 10, 10, 7, 10 and 4. UnlockPlayer sets them, but the
	/// ownership checks in Update and ButtonAnimPlay read PlayerPrefs keys instead.
	/// </summary>
	bool[] JerseyLock;
	bool[] HairstyleLock;
	bool[] ShoesLock;
	bool[] ShortsLock;
	bool[] SkinToneLock;
	public GameObject VersesMenuObj;
	public GameObject WorldcupVersesMenuObj;
	/// <summary>
	/// Set when a touch moves and cleared once a swipe is applied. A touch that starts and ends
	/// without a Moved phase turns nothing.
	/// </summary>
	bool m_isSwiped=false;
	/// <summary>
	/// False while a button pulse may run. ButtonScaleAnim sets it true when the pulse ends, and
	/// ButtonAnimPlay sets it back to false after acting.
	/// </summary>
	bool IsTouchButtons;
	bool m_isSelectedJersey=false,m_isSelectedShorts=false,m_isSelectedShoes=false,m_isSelectedHairstyle=false,m_isSelectedSkintone=false;
	public TextMesh CoinsDisplayText;
	public GameObject LeagueCountrySelectMenu;
	public GameObject WorldCupCountrySelectMenu;
	int HairstyleNum,JerseyNum,ShoesNum,ShortsNum,ToneNum;
	
	
	
	void OnEnable(){
		// GetInt returns 0 when no coins have been stored yet.
		CoinsDisplayText.text=string.Empty+PlayerPrefs.GetInt("TotalCoins");
		// Created on each enable, so every lock flag starts false.
		JerseyLock = new bool[10];
		HairstyleLock = new bool[10];
		ShoesLock = new bool[7];
		ShortsLock = new bool[10];
		SkinToneLock = new bool[4];
		// The screen always opens on jerseys, which have ten pieces.
		totalItemIndex=9;
		ItemSelected=new GameObject[10];
		// Must run before the slot-1 enlargement below, because it sets every piece back to the
		// 0.20 side scale.
		ResetPositions();
		
		
		
		// The inner carousel starts with Jersey[0..9] in authored order. This matches the slot
		// positions ResetPositions just gave them.
		for(int i=0;i<10;i++){
			JerseyLock[i]=false;
			HairstyleLock[i]=false;
			ShortsLock[i]=false;
			ItemSelected[i]=Jersey[i];
		}
		for(int i=0;i<7;i++){
			ShoesLock[i]=false;
		}
		
		for(int i=0;i<4;i++){
			SkinToneLock[i]=false;
		}
		// Cleared on every entry. Only a Next press writes them again, so leaving through Back
		// leaves all five at 0.
		PlayerPrefs.SetInt("SPECIAL_TSHIRT",0);
		PlayerPrefs.SetInt("SPECIAL_HAIRSTYLE",0);
		PlayerPrefs.SetInt("SPECIAL_SHOE",0);
		PlayerPrefs.SetInt("SPECIAL_SHORTS",0);
		PlayerPrefs.SetInt("SPECIAL_SKIN",0);
		// The piece in slot 1 is drawn larger to mark it as centred. ResetPositions gave every
		// slot the side scale the turns use.
		Items[1].transform.localScale = new Vector3(0.22f,1,0.22f);
		Jersey[1].transform.localScale = new Vector3(0.22f,1,0.22f);
		Shorts[1].transform.localScale = new Vector3(0.22f,1,0.22f);
		Shoes[1].transform.localScale = new Vector3(0.22f,1,0.22f);
		HairStyle[1].transform.localScale = new Vector3(0.22f,1,0.22f);
		SkinTone[1].transform.localScale = new Vector3(0.22f,1,0.22f);
		curItemIndex=1; //for jersey only
		// Matches the jersey group that ResetPositions made active.
		isJersey=true; isHairstyle=isShoes=isShorts=isTone=false;
		// Update compares the names of these two textures to decide the category and the centred
		// piece.
		curTex = Items[1].GetComponent<Renderer>().material.mainTexture; 
		curItemTex = ItemSelected[1].GetComponent<Renderer>().material.mainTexture;
		// PlayerTexture is stored 1-based, so 1 selects index 0. The key must be at least 1 when
		// this screen opens.
		int PlayerSkin = PlayerPrefs.GetInt("PlayerTexture")-1;
		charMat[0].mainTexture=Texture_TShirt[PlayerSkin];
		charMat[1].mainTexture=Texture_Shoe[PlayerSkin];
		charMat[2].mainTexture=Texture_Shorts[PlayerSkin];
		charMat[3].mainTexture=Texture_Skin[PlayerSkin];
		
		// Jersey[1] is centred, which is array index 1 and piece number 2. That is why each
		// 1-based curX starts at 2 and the 0-based curPlayer at 1.
		curPlayer=1;
		curJersey=2;
		curHairstyle=2;
		curShoes=2;
		curShorts=2;
		curTone=2;
		ProfileBackButton.GetComponent<Animation>().Play("ProfileBackButtonBounceInAnim");
	}
	/// <summary>
	/// Puts both carousels back into their authored slots and side scale, because the arrays may have
	/// been rotated during a previous visit. Items is first put back in the order kept on the first visit.
	/// </summary>
	void ResetPositions(){
		// The clone is taken only on the first enable. CopyTo then overwrites Items in place, so
		// every later reset restores that first order.
		if(ItemsAuthored==null) ItemsAuthored=(GameObject[])Items.Clone();
		ItemsAuthored.CopyTo(Items,0);
		// Jersey group on and the others off, to agree with the isJersey flag OnEnable sets.
		ItemGroup[1].SetActive(true);
		ItemGroup[0].SetActive(false);
		ItemGroup[2].SetActive(false);
		ItemGroup[3].SetActive(false);
		ItemGroup[4].SetActive(false);
		for(int i=0;i<=4;i++){
			Items[i].transform.localPosition = ItemPos[i];
			Items[i].transform.localScale = new Vector3(0.20f,1,0.20f);
		}
		
		// Each piece goes to the slot position of its own index. Shoes and SkinTone fill only
		// their first 7 and 4 slots.
		for(int i=0;i<=9;i++){
			HairStyle[i].transform.localPosition = PlayerPos[i];
			Shorts[i].transform.localPosition = PlayerPos[i];
			Jersey[i].transform.localPosition = PlayerPos[i];		
			HairStyle[i].transform.localScale = new Vector3(0.20f,1,0.20f);
			Shorts[i].transform.localScale = new Vector3(0.20f,1,0.20f);
			Jersey[i].transform.localScale = new Vector3(0.20f,1,0.20f);
		}
		for(int i=0;i<=6;i++){
			Shoes[i].transform.localPosition = PlayerPos[i];
			Shoes[i].transform.localScale = new Vector3(0.20f,1,0.20f);
		}
		for(int i=0;i<=3;i++){
			SkinTone[i].transform.localPosition = PlayerPos[i];
			SkinTone[i].transform.localScale = new Vector3(0.20f,1,0.20f);
		}
	}
	/// <summary>
	/// Refills the inner carousel after a category turn from the category now in slot 1, each entry
	/// the piece that earlier turns left in its slot: the cur… piece is in slot 1 and curItemTex
	/// names it. Any name not matched falls through to shorts.
	/// </summary>
	void FillItemSelected(){
		GameObject[] pieces=Shorts;
		int curPiece=curShorts;
		// 9 is kept for hairstyle, jersey and shorts. Shoes and skin tone shorten the carousel
		// below.
		totalItemIndex=9;
		if(curTex.name == "Hairstyles"){
			pieces=HairStyle;
			curPiece=curHairstyle;
		}else if(curTex.name == ("Jersey")){
			pieces=Jersey;
			curPiece=curJersey;
		}else if(curTex.name == ("shoes")){
			pieces=Shoes;
			curPiece=curShoes;
			totalItemIndex=6;
		}else if(curTex.name == ("SkinTone")){
			pieces=SkinTone;
			curPiece=curTone;
			totalItemIndex=3;
		}
		for(int i=0;i<=totalItemIndex;i++){
			// Adding totalItemIndex+1 keeps the index non-negative when curPiece is 1. Example for
			// shoes with curShoes=4 (n=7): i=0 gives (4-2+0+7)%7=2, so Shoes[2]; i=1 gives
			// Shoes[3], the current piece; i=6 gives 15%7=1, so Shoes[1].
			ItemSelected[i] = pieces[(curPiece-2+i+totalItemIndex+1)%(totalItemIndex+1)];
		}
		// Refreshed so the name lookup in Update finds the new slot-1 piece.
		curItemTex = ItemSelected[1].GetComponent<Renderer>().material.mainTexture;
	}
	/// <summary>
	/// PlayerNum is 0-based, but keys are 1-based: unlocking piece 0 writes "Jersey1". Buy passes
	/// the active category's cur… number less one, the piece Update reads as "Jersey"+curJersey. Only
	/// the active category's flag is set, so one purchase unlocks one piece.
	/// </summary>
	void UnlockPlayer(int PlayerNum){
		if(isJersey) {
			JerseyLock[PlayerNum] = true;
			PlayerPrefs.SetInt("Jersey"+(PlayerNum+1),1);
		}
		if(isHairstyle){
			HairstyleLock[PlayerNum] = true;
			PlayerPrefs.SetInt("Hairstyle"+(PlayerNum+1),1);
		}
		if(isShorts){
			ShortsLock[PlayerNum]=true;
			PlayerPrefs.SetInt("Shorts"+(PlayerNum+1),1);
		}
		if(isShoes){
			ShoesLock[PlayerNum] = true;
			PlayerPrefs.SetInt("Shoes"+(PlayerNum+1),1);
		}
		if(isTone){
			SkinToneLock[PlayerNum] = true;
			PlayerPrefs.SetInt("Skintone"+(PlayerNum+1),1);
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		// Runs every frame. The centred piece of the active category is owned when its key holds
		// 1. For example, curJersey=3 reads "Jersey3". An owned piece hides the button and clears
		// the price; otherwise the price shows 100.
		if(isJersey){
			if(PlayerPrefs.GetInt("Jersey"+curJersey)==1){
				BuyButton.SetActive(false);
				BuyCoinsText.text=string.Empty;
				m_isSelectedJersey = true;
			}
			else{
				BuyButton.SetActive(true);
				BuyCoinsText.text="100";
				m_isSelectedJersey = false;
			}
		}
		else if(isShoes){
			if(PlayerPrefs.GetInt("Shoes"+curShoes)==1){
				BuyButton.SetActive(false);
				BuyCoinsText.text=string.Empty;
				m_isSelectedShoes = true;
			}
			else{
				BuyButton.SetActive(true);
				BuyCoinsText.text="100";
				m_isSelectedShoes = false;
			}
		}
		else if(isShorts){
			if(PlayerPrefs.GetInt("Shorts"+curShorts)==1){
				BuyButton.SetActive(false);
				BuyCoinsText.text=string.Empty;
				m_isSelectedShorts = true;
			}
			else{
				BuyButton.SetActive(true);
				BuyCoinsText.text="100";
				m_isSelectedShorts = false;
			}
		}
		else if(isHairstyle){
			if(PlayerPrefs.GetInt("Hairstyle"+curHairstyle)==1){
				BuyButton.SetActive(false);
				BuyCoinsText.text=string.Empty;
				m_isSelectedHairstyle = true;
			}
			else{
				BuyButton.SetActive(true);
				BuyCoinsText.text="100";
				m_isSelectedHairstyle = false;
			}
		}
		else if(isTone){
			if(PlayerPrefs.GetInt("Skintone"+curTone)==1){
				BuyButton.SetActive(false);
				BuyCoinsText.text=string.Empty;
				m_isSelectedSkintone = true;
			}
			else{
				BuyButton.SetActive(true);
				BuyCoinsText.text="100";
				m_isSelectedSkintone = false;
			}
		}
		RaycastHit hit;
		// Built from the pointer position through the camera tagged MainCamera.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The right button turns the carousels back, so a right click is read here too.
		if((Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) && Physics.Raycast(ray,out hit)) {
			
			// Hides this screen and opens the name entry.
			if(hit.collider.gameObject.tag == "NewBtn") {
				NameEntry.SetActive(true);
				gameObject.SetActive(false);
			}
			if(hit.collider.gameObject.tag == "CloseBtn") {
				NoCoinsMsg.SetActive(false);
			}
			// Charges the 100 that the price text shows. With 250 coins the stored total becomes
			// 150 and the display is reread from the key. With 99 coins only NoCoinsMsg appears
			// and nothing is unlocked.
			if(hit.collider.gameObject.tag == "BuyButton") {
				int totalCoins = PlayerPrefs.GetInt("TotalCoins");
				if(totalCoins>=100){
					// Skin tone is the fallback when no other flag is set. On the next frame
					// Update sees the key at 1 and hides the button.
					UnlockPlayer((isJersey?curJersey:isHairstyle?curHairstyle:isShorts?curShorts:isShoes?curShoes:curTone)-1);
					PlayerPrefs.SetInt("TotalCoins",totalCoins-100);
					CoinsDisplayText.text=string.Empty+PlayerPrefs.GetInt("TotalCoins");
				}else{
					NoCoinsMsg.SetActive(true);
				}
			}
			// Back and Next only start the pulse here. The menu change happens in ButtonAnimPlay
			// once the pulse ends.
			if(hit.collider.gameObject.tag == "ProfileBackButton"){
				
				SetButtonAnim(ProfileBackButton);
			}if(hit.collider.gameObject.tag == "NextBtn"){
				SetButtonAnim(ProfileNextButton);
			}
			if(hit.collider.gameObject.tag == "touchobj") {
				// Click turns run only in the macOS editor. On any platform a hit on the carousel
				// still runs the lookup below.
				if ( Application.platform == RuntimePlatform.OSXEditor ) {
					if(Input.GetMouseButtonDown(0)){//swipe down
					
						// Rotate down by one slot. Each entry takes the next piece, which moves into
						// that entry's slot, and the first wraps to index totalItemIndex. The piece
						// now in slot 1 becomes the enlarged, current one, and curItemTex is read
						// from it.
						CurItemObj = ItemSelected[0];
						// Example with totalItemIndex=3, going from [A,B,C,D] to [B,C,D,A]. C
						// first gets side scale at i=1, and the last iteration then enlarges it,
						// so the enlargement has to come after the shift.
						for(int i=0;i<=totalItemIndex;i++){
							if(i==totalItemIndex){
								ItemSelected[totalItemIndex] = CurItemObj;
								ItemSelected[totalItemIndex].transform.localPosition = PlayerPos[totalItemIndex];
								ItemSelected[1].transform.localScale = new Vector3(0.25f,1,0.25f);
								curItemTex = ItemSelected[1].GetComponent<Renderer>().material.mainTexture;
								CurTexNum=1;
							}else{
								ItemSelected[i] = ItemSelected[i+1];
								ItemSelected[i].transform.localPosition = PlayerPos[i];
								ItemSelected[i].transform.localScale = new Vector3(0.20f,1,0.20f);
							}
						}
					}
					if(Input.GetMouseButtonDown(1)){//swipe up
						// Rotate up by one slot. The last piece wraps to slot 0, and the piece
						// landing in index 1 becomes the enlarged, current one.
						CurItemObj = ItemSelected[totalItemIndex];
						// Example: [A,B,C,D] becomes [D,A,B,C], and A lands in slot 1 and is
						// enlarged.
						for(int i=totalItemIndex;i>=0;i--){
							if(i==0){
								ItemSelected[0] = CurItemObj;
								ItemSelected[0].transform.localPosition = PlayerPos[0];
								ItemSelected[i].transform.localScale = new Vector3(0.20f,1,0.20f);
							}else{
								ItemSelected[i] = ItemSelected[i-1];
								ItemSelected[i].transform.localPosition = PlayerPos[i];
								if(i==1){
									ItemSelected[i].transform.localScale = new Vector3(0.25f,1,0.25f);
									curItemTex = ItemSelected[i].GetComponent<Renderer>().material.mainTexture;
									CurTexNum=i;
								}else{
									ItemSelected[i].transform.localScale = new Vector3(0.20f,1,0.20f);
								}
							}
						}
					}
				}
				// Maps the centred texture name to numbers. For example, "Jersey3" matches at i=2,
				// giving curPlayer 2 and curJersey 3. Only the numbers 1 to totalItemIndex+1 are
				// tried. When nothing matches, the earlier values stay.
				for(int i=0;i<=totalItemIndex;i++){
					if(curItemTex.name == "Hairstyles"+(i+1)){
						curPlayer=i;
						curHairstyle=i+1;
						m_isSelectedHairstyle = true;
					}else if(curItemTex.name == ("Jersey"+(i+1))) {
						curPlayer=i;
						curJersey=i+1;
						m_isSelectedJersey = true;
					}else if(curItemTex.name == ("shoes"+(i+1))) { 
						curPlayer=i;
						curShoes=i+1;
						m_isSelectedShoes = true;
					}else if(curItemTex.name == ("Shorts"+(i+1))) { 
						curPlayer=i;
						curShorts=i+1;
						m_isSelectedShorts = true;
					}else if(curItemTex.name == ("skinTone"+(i+1))) { 
						curPlayer=i;
						curTone=i+1;
						m_isSelectedSkintone = true;
					}
				}
				// Shows the chosen piece on the character. A hairstyle enables one PlayerHairStyle
				// object and disables the rest. The other categories set material textures in
				// charMat, using the same index order as OnEnable.
				if(curTex.name == "Hairstyles"){
					for(int i=0;i<ItemSelected.Length;i++){
						if(i==curPlayer){
							PlayerHairStyle[curPlayer].SetActive(true);
						}else{
							PlayerHairStyle[i].SetActive(false);
						}
					}
				}else if(curTex.name == ("Jersey")){
					charMat[0].mainTexture = PlayerJerseyTex[curPlayer];
				}else if(curTex.name == ("shoes")){
					charMat[1].mainTexture = PlayerShoesTex[curPlayer];
				}else if(curTex.name == ("Shorts")){
					charMat[2].mainTexture = PlayerShortsTex[curPlayer];
				}else if(curTex.name == ("SkinTone")){
					charMat[3].mainTexture = PlayerSkinToneTex[curPlayer];
				}
			}
			if(hit.collider.gameObject.tag == "touchItemObject") {
				if ( Application.platform == RuntimePlatform.OSXEditor ) {
					if(Input.GetMouseButtonDown(0)){//swipe up
						
						// Outer carousel forward. Items has five slots, each entry the category in
						// its slot; the one now in slot 1 becomes curTex, and the inner carousel is
						// refilled from it.
						CurObj = Items[0];
						// The literal 4 relies on Items having five entries. The shift and the
						// enlargement after it work as in the inner forward turn.
						for(int i=0;i<Items.Length;i++){
							if(i==4){
								Items[4] = CurObj;
								Items[4].transform.localPosition = ItemPos[4];
								Items[1].transform.localScale = new Vector3(0.25f,1,0.25f);
								curTex = Items[1].GetComponent<Renderer>().material.mainTexture;
								
							}else{
								Items[i] = Items[i+1];
								Items[i].transform.localPosition = ItemPos[i];
								Items[i].transform.localScale = new Vector3(0.20f,1,0.20f);
							}
						}
						// Called after curTex is updated, so the refill reads the new category.
						FillItemSelected();
					}
					if(Input.GetMouseButtonDown(1)){//swipe down
						// Outer carousel backward. The category landing in index 1 becomes curTex.
						CurObj = Items[4];
						for(int i=Items.Length-1;i>=0;i--){
							if(i==0){
								Items[0] = CurObj;
								Items[0].transform.localPosition = ItemPos[0];
								Items[i].transform.localScale = new Vector3(0.20f,1,0.20f);
							}else{
								Items[i] = Items[i-1];
								Items[i].transform.localPosition = ItemPos[i];
								if(i==1){
									Items[i].transform.localScale = new Vector3(0.25f,1,0.25f);
									curTex = Items[i].GetComponent<Renderer>().material.mainTexture;
								}else{
									Items[i].transform.localScale = new Vector3(0.20f,1,0.20f);
								}
							}
						}
						
						FillItemSelected();
					}
					
				}
			}
			// Runs after any hit, not only a carousel turn. It re-derives the single category flag
			// and the active group from curTex.
			if(curTex.name == "Hairstyles"){//	hair tag,texture
				isHairstyle = true;
				isJersey = false;
				isShoes = false;
				isShorts = false;
				isTone = false;
				ItemGroup[0].SetActive(true);
				ItemGroup[1].SetActive(false);
				ItemGroup[2].SetActive(false);
				ItemGroup[3].SetActive(false);
				ItemGroup[4].SetActive(false);
			}else if(curTex.name == ("Jersey")){ //jersey tag,texture
				isJersey = true;
				isHairstyle = false;
				isShoes = false;
				isShorts = false;
				isTone = false;
				ItemGroup[1].SetActive(true);
				ItemGroup[0].SetActive(false);
				ItemGroup[2].SetActive(false);
				ItemGroup[3].SetActive(false);
				ItemGroup[4].SetActive(false);
			}else if(curTex.name == ("shoes")){ //shoe texture and tag
				isShoes = true;
				isHairstyle = false;
				isJersey = false;
				isShorts = false;
				isTone = false;
				ItemGroup[2].SetActive(true);
				ItemGroup[0].SetActive(false);
				ItemGroup[1].SetActive(false);
				ItemGroup[3].SetActive(false);
				ItemGroup[4].SetActive(false);
			}else if(curTex.name == ("Shorts")){
				isShorts = true;//shorts
				isHairstyle = false;
				isJersey = false;
				isShoes = false;
				isTone = false;
				ItemGroup[3].SetActive(true);
				ItemGroup[0].SetActive(false);
				ItemGroup[1].SetActive(false);
				ItemGroup[2].SetActive(false);
				ItemGroup[4].SetActive(false);
			}else if(curTex.name == ("SkinTone")){
				isTone=true; //skintone
				isHairstyle = false;
				isJersey = false;
				isShoes = false;
				isShorts = false;
				ItemGroup[4].SetActive(true);
				ItemGroup[3].SetActive(false);
				ItemGroup[0].SetActive(false);
				ItemGroup[1].SetActive(false);
				ItemGroup[2].SetActive(false);
			}
		}
		
		// This touch path applies only on Android, and its raycast is limited to 1000 units.
		if(Application.platform == RuntimePlatform.Android && Input.touchCount > 0) {
			RaycastHit touchHit;
			Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(touchRay,out touchHit, 1000)) {
				// Began records the start, Moved marks a swipe, and Ended compares heights. Screen
				// y grows upward, so EndPos.y below StartPos.y is a downward swipe and turns the
				// carousel like a left click.
				if(touchHit.collider.gameObject.tag == "touchobj") {  //TShirt
					
					if(Input.GetTouch(0).phase == TouchPhase.Began) {
						StartPos = Input.GetTouch(0).position;
					}
					if(Input.GetTouch(0).phase == TouchPhase.Moved) {
						m_isSwiped = true;		
					}
					
					if(Input.GetTouch(0).phase == TouchPhase.Ended) {
						EndPos = Input.GetTouch(0).position;
						
						// m_isSwiped is shared with the outer carousel, and it is cleared only
						// after a swipe is applied.
						if(m_isSwiped){
							if(EndPos.y<StartPos.y){//swipe down
								CurItemObj = ItemSelected[0];
								for(int i=0;i<=totalItemIndex;i++){
									if(i==totalItemIndex){
										ItemSelected[totalItemIndex] = CurItemObj;
										ItemSelected[totalItemIndex].transform.localPosition = PlayerPos[totalItemIndex];
										ItemSelected[1].transform.localScale = new Vector3(0.25f,1,0.25f);
										curItemTex = ItemSelected[1].GetComponent<Renderer>().material.mainTexture;
										CurTexNum=1;
									}else{
										ItemSelected[i] = ItemSelected[i+1];
										ItemSelected[i].transform.localPosition = PlayerPos[i];
										ItemSelected[i].transform.localScale = new Vector3(0.20f,1,0.20f);
									}
								}
							}else{
								CurItemObj = ItemSelected[totalItemIndex];
								for(int i=totalItemIndex;i>=0;i--){
									if(i==0){
										ItemSelected[0] = CurItemObj;
										ItemSelected[0].transform.localPosition = PlayerPos[0];
										ItemSelected[i].transform.localScale = new Vector3(0.20f,1,0.20f);
									}else{
										ItemSelected[i] = ItemSelected[i-1];
										ItemSelected[i].transform.localPosition = PlayerPos[i];
										if(i==1){
											ItemSelected[i].transform.localScale = new Vector3(0.25f,1,0.25f);
											curItemTex = ItemSelected[i].GetComponent<Renderer>().material.mainTexture;
											CurTexNum=i;
										}else{
											ItemSelected[i].transform.localScale = new Vector3(0.20f,1,0.20f);
										}
									}
								}
							}
							m_isSwiped=false;
						}
					}
					// Runs on every frame a touch is over the inner carousel, not just when the
					// touch ends.
					for(int i=0;i<=totalItemIndex;i++){
						if(curItemTex.name == ("Hairstyles"+(i+1))){
							curPlayer=i;
							curHairstyle=i+1;
							m_isSelectedHairstyle = true;
						}else if(curItemTex.name == ("Jersey"+(i+1))) {
							curPlayer=i;
							curJersey=i+1;
							m_isSelectedJersey = true;
						}else if(curItemTex.name == ("shoes"+(i+1))) { 
							curPlayer=i;
							curShoes=i+1;
							m_isSelectedShoes = true;
						}else if(curItemTex.name == ("Shorts"+(i+1))) { 
							curPlayer=i;
							curShorts=i+1;
							m_isSelectedShorts = true;
						}else if(curItemTex.name == ("skinTone"+(i+1))) { 
							curPlayer=i;
							curTone=i+1;
							m_isSelectedSkintone = true;
						}
					}
					if(curTex.name == ("Hairstyles")){
						for(int i=0;i<ItemSelected.Length;i++){
							if(i==curPlayer){
								PlayerHairStyle[curPlayer].SetActive(true);
							}else{
								PlayerHairStyle[i].SetActive(false);
							}
						}
					}else if(curTex.name == ("Jersey")){
						charMat[0].mainTexture = PlayerJerseyTex[curPlayer];
					}else if(curTex.name == ("shoes")){
						charMat[1].mainTexture = PlayerShoesTex[curPlayer];
					}else if(curTex.name == ("Shorts")){
						charMat[2].mainTexture = PlayerShortsTex[curPlayer];
					}else if(curTex.name == ("SkinTone")){
						charMat[3].mainTexture = PlayerSkinToneTex[curPlayer];
					}
				}
				// Only a downward swipe turns forward as a left click does. Any other swipe that
				// ends turns backward.
				if(touchHit.collider.gameObject.tag == "touchItemObject") {
					if (Input.touchCount > 0) {
						if(Input.GetTouch(0).phase == TouchPhase.Began) {
							StartPos = Input.GetTouch(0).position;
						}
					}
					if (Input.touchCount > 0) {
						if(Input.GetTouch(0).phase == TouchPhase.Moved) {
							m_isSwiped = true;		
						}
					}
					if (Input.touchCount > 0) {
						if(Input.GetTouch(0).phase == TouchPhase.Ended) {
							
							EndPos = Input.GetTouch(0).position;
							if(m_isSwiped){
								if(EndPos.y<StartPos.y){//swipe up
									CurObj = Items[0];
									for(int i=0;i<Items.Length;i++){
										if(i==4){
											Items[4] = CurObj;
											Items[4].transform.localPosition = ItemPos[4];
											Items[1].transform.localScale = new Vector3(0.25f,1,0.25f);
											curTex = Items[1].GetComponent<Renderer>().material.mainTexture;
											
										}else{
											Items[i] = Items[i+1];
											Items[i].transform.localPosition = ItemPos[i];
											Items[i].transform.localScale = new Vector3(0.20f,1,0.20f);
										}
									}
									FillItemSelected();
								}else{
									CurObj = Items[4];
									for(int i=Items.Length-1;i>=0;i--){
										if(i==0){
											Items[0] = CurObj;
											Items[0].transform.localPosition = ItemPos[0];
											Items[i].transform.localScale = new Vector3(0.20f,1,0.20f);
										}else{
											Items[i] = Items[i-1];
											Items[i].transform.localPosition = ItemPos[i];
											if(i==1){
												Items[i].transform.localScale = new Vector3(0.25f,1,0.25f);
												curTex = Items[i].GetComponent<Renderer>().material.mainTexture;
											}else{
												Items[i].transform.localScale = new Vector3(0.20f,1,0.20f);
											}
										}
									}
									
									FillItemSelected();
								}
								m_isSwiped=false;
							}
							
						}
					}
				}
				// Re-derived on every touch frame whose ray hits any collider.
				if(curTex.name == "Hairstyles"){//	hair tag,texture
					isHairstyle = true;
					isJersey = false;
					isShoes = false;
					isShorts = false;
					isTone = false;
					ItemGroup[0].SetActive(true);
					ItemGroup[1].SetActive(false);
					ItemGroup[2].SetActive(false);
					ItemGroup[3].SetActive(false);
					ItemGroup[4].SetActive(false);
				}else if(curTex.name == ("Jersey")){ //jersey tag,texture
					isJersey = true;
					isHairstyle = false;
					isShoes = false;
					isShorts = false;
					isTone = false;
					ItemGroup[1].SetActive(true);
					ItemGroup[0].SetActive(false);
					ItemGroup[2].SetActive(false);
					ItemGroup[3].SetActive(false);
					ItemGroup[4].SetActive(false);
				}else if(curTex.name == ("shoes")){ //shoe texture and tag
					isShoes = true;
					isHairstyle = false;
					isJersey = false;
					isShorts = false;
					isTone = false;
					ItemGroup[2].SetActive(true);
					ItemGroup[0].SetActive(false);
					ItemGroup[1].SetActive(false);
					ItemGroup[3].SetActive(false);
					ItemGroup[4].SetActive(false);
				}else if(curTex.name == ("Shorts")){
					isShorts = true;//shorts
					isHairstyle = false;
					isJersey = false;
					isShoes = false;
					isTone = false;
					ItemGroup[3].SetActive(true);
					ItemGroup[0].SetActive(false);
					ItemGroup[1].SetActive(false);
					ItemGroup[2].SetActive(false);
					ItemGroup[4].SetActive(false);
				}else if(curTex.name == ("SkinTone")){
					isTone=true; //skintone
					isHairstyle = false;
					isJersey = false;
					isShoes = false;
					isShorts = false;
					ItemGroup[4].SetActive(true);
					ItemGroup[3].SetActive(false);
					ItemGroup[0].SetActive(false);
					ItemGroup[1].SetActive(false);
					ItemGroup[2].SetActive(false);
				}
			}
		}
		// Advances any running button pulse every frame, whether or not there was input.
		ButtonScaleAnim();
	}
	/// <summary>
	/// Called once a pulse ends. It acts on whichever button pulsed and then clears it.
	/// </summary>
	void ButtonAnimPlay(){
		if(tempButtonObject==ProfileBackButton){
			gameObject.SetActive(false);
			// A GameMode above 1 leads to the World Cup menus; any other value leads to the league
			// menus.
			if(PlayerPrefs.GetInt("GameMode") > 1) {
				WorldCupCountrySelectMenu.SetActive(true);
			}
			else {
				LeagueCountrySelectMenu.SetActive(true);
			}
			tempButtonObject = null;
			IsTouchButtons = false;
		}
		
		if(tempButtonObject==ProfileNextButton){
			print("m_isSelectedJersey"+m_isSelectedJersey);
			print("m_isSelectedHairstyle"+m_isSelectedHairstyle);
			print("m_isSelectedShoes"+m_isSelectedShoes);
			print("m_isSelectedShorts"+m_isSelectedShorts);
			print("m_isSelectedSkintone"+m_isSelectedSkintone);
			// Each SPECIAL_* key gets its category's current piece number when that piece is
			// owned, and 0 otherwise. For example, curShoes=4 with "Shoes4" set to 1 makes
			// SPECIAL_SHOE 4.
			if(PlayerPrefs.GetInt("Jersey"+curJersey)!=1){
				PlayerPrefs.SetInt("SPECIAL_TSHIRT",0);
			}else{
				PlayerPrefs.SetInt("SPECIAL_TSHIRT",curJersey);
			}
			if(PlayerPrefs.GetInt("Hairstyle"+curHairstyle)!=1){
				PlayerPrefs.SetInt("SPECIAL_HAIRSTYLE",0);
			}else{
				PlayerPrefs.SetInt("SPECIAL_HAIRSTYLE",curHairstyle);
			}
			
			if(PlayerPrefs.GetInt("Shoes"+curShoes)!=1){
				PlayerPrefs.SetInt("SPECIAL_SHOE",0);
			}else{
				PlayerPrefs.SetInt("SPECIAL_SHOE",curShoes);
			}
			
			if(PlayerPrefs.GetInt("Shorts"+curShorts)!=1){
				PlayerPrefs.SetInt("SPECIAL_SHORTS",0);
			}else{
				PlayerPrefs.SetInt("SPECIAL_SHORTS",curShorts);
			}
			
			if(PlayerPrefs.GetInt("Skintone"+curTone)!=1){
				PlayerPrefs.SetInt("SPECIAL_SKIN",0);
			}else{
				PlayerPrefs.SetInt("SPECIAL_SKIN",curTone);
			}
			
			
			gameObject.SetActive(false);
			if(PlayerPrefs.GetInt("GameMode") > 1) {
				WorldcupVersesMenuObj.SetActive(true);
			}
			else {
				VersesMenuObj.SetActive(true);
			}
			tempButtonObject = null;
			IsTouchButtons = false;
		}
	}
	void SetButtonAnim(GameObject buttonObj){
		// A pulse still running ends at its saved scale, so a second tap doesn't keep its growth.
		if(!IsTouchButtons && tempButtonObject!=null) tempButtonObject.transform.localScale = buttonObjectScale;
		tempButtonObject = buttonObj;
		// The scale is saved so the pulse can restore it. The timer is not reset, so a second tap
		// mid-pulse continues from the time left.
		buttonObjectScale = buttonObj.transform.localScale;
	}
	void ButtonScaleAnim(){
		if(!IsTouchButtons && tempButtonObject!=null){
			Vector3 tempScale=tempButtonObject.transform.localScale;
			// The scale steps by 0.05 per frame, so the size reached depends on the frame rate.
			// The saved scale is restored at the end either way.
			timerButtonTouchAnim-=Time.deltaTime;
			
			if(timerButtonTouchAnim>=0.25){
				tempButtonObject.transform.localScale = new Vector3(tempScale.x+.05f,tempScale.y+.05f,tempScale.z); 
			}else{
				tempButtonObject.transform.localScale = new Vector3(tempScale.x-.05f,tempScale.y-.05f,tempScale.z); 
			}
			// Setting IsTouchButtons stops further steps. The timer is rearmed for the next tap
			// and the original size is restored before the menu change.
			if(timerButtonTouchAnim<=0){
				IsTouchButtons = true;
				timerButtonTouchAnim=0.5f;
				tempButtonObject.transform.localScale = buttonObjectScale;
				ButtonAnimPlay();
			}
		}
	}
	
}
