/*
 * Checks the customisation shop: a carousel of five categories (hairstyles, jerseys, shoes, shorts
 * and skin tones), a carousel of the pieces in the current category, a Buy button priced at 100
 * coins, and Next, Back and New buttons that leave for other menus. Build resets the menus, writes
 * the coins, PlayerTexture 3 and the game mode to PlayerPrefs, wires a new BuyScript into the shop
 * field and runs it for 0.1 s; some tests call it again to start over. Swipe turns a carousel by
 * its tag, touchItemObject for categories and touchobj for pieces. Results are read back from
 * PlayerPrefs, charMat textures, piece positions, scales and active flags, and Specials reads what
 * Next wrote.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	BuyScript shop;

	static GameObject Piece (string texture, GameObject parent)
	{
		GameObject p = GamePlayScene.Part (texture, parent);
		p.GetComponent<Renderer> ().material.mainTexture = new Texture2D (texture);
		// Every piece starts 0.2 wide, so any piece drawn wider than 0.2 is an enlarged one, which
		// the last test counts.
		p.transform.localScale = new Vector3 (0.2f, 1, 0.2f);
		return p;
	}

	static GameObject[] Pieces (string prefix, int count, GameObject parent)
	{
		// Pieces are named prefix1 to prefixN, so the object at index i carries the texture
		// numbered i + 1.
		return Enumerable.Range (1, count).Select (i => Piece (prefix + i, parent)).ToArray ();
	}

	static GameObject Hidden (string name)
	{
		GameObject go = GamePlayScene.Make (name, null);
		go.SetActive (false);
		return go;
	}

	void Build (int coins, int mode = 1)
	{
		Menus.Start ();
		PlayerPrefs.SetInt ("TotalCoins", coins);
		// With PlayerTexture 3 the shop opens wearing TShirt3 on charMat[0], which the first test
		// checks.
		PlayerPrefs.SetInt ("PlayerTexture", 3);
		// In the tests, GameMode 1 sends Next to the versus menu and 2 to the cup versus menu, and
		// Back in mode 1 opens the league country menu.
		PlayerPrefs.SetInt ("GameMode", mode);
		GameObject root = GamePlayScene.Make ("Shop", null);
		shop = root.AddComponent<BuyScript> ();
		shop.Items = new[] { "Hairstyles", "Jersey", "shoes", "Shorts", "SkinTone" }.Select (c => Piece (c, root)).ToArray ();
		shop.ItemPos = Enumerable.Range (0, 5).Select (i => new Vector3 (i, 5, 20)).ToArray ();
		shop.PlayerPos = Enumerable.Range (0, 10).Select (i => new Vector3 (i, -5, 20)).ToArray ();
		shop.HairStyle = Pieces ("Hairstyles", 10, root);
		shop.Jersey = Pieces ("Jersey", 10, root);
		shop.Shoes = Pieces ("shoes", 7, root);
		shop.Shorts = Pieces ("Shorts", 10, root);
		// Shoes have 7 pieces and skin tones 4, against 10 for the other categories, so a category
		// turn has to respect each array's own length.
		shop.SkinTone = Pieces ("skinTone", 4, root);
		shop.ItemGroup = Enumerable.Range (0, 5).Select (i => GamePlayScene.Make ("Group" + i, root.transform)).ToArray ();
		shop.PlayerHairStyle = Enumerable.Range (0, 10).Select (i => GamePlayScene.Make ("Hair" + i, root.transform)).ToArray ();
		shop.NameEntry = Hidden ("NameEntry");
		shop.NoCoinsMsg = Hidden ("NoCoins");
		Menus.Button ("CloseBtn", shop.NoCoinsMsg);
		shop.ProfileBackButton = Menus.Button ("ProfileBackButton", root);
		shop.ProfileNextButton = Menus.Button ("NextBtn", root);
		shop.BuyButton = Menus.Button ("BuyButton", root);
		Menus.Button ("NewBtn", root);
		Menus.Button ("touchobj", root);
		Menus.Button ("touchItemObject", root);
		shop.BuyCoinsText = GamePlayScene.Make ("BuyCoins", root.transform).AddComponent<TextMesh> ();
		shop.CoinsDisplayText = GamePlayScene.Make ("Coins", root.transform).AddComponent<TextMesh> ();
		// In the checks below, charMat[0] takes jersey textures, charMat[1] shoe textures and
		// charMat[2] shorts textures.
		shop.charMat = Enumerable.Range (0, 4).Select (i => new Material ()).ToArray ();
		shop.PlayerJerseyTex = GamePlayScene.Art ("PJersey", 10);
		shop.PlayerShoesTex = GamePlayScene.Art ("PShoes", 7);
		shop.PlayerShortsTex = GamePlayScene.Art ("PShorts", 10);
		shop.PlayerSkinToneTex = GamePlayScene.Art ("PSkin", 4);
		shop.Texture_TShirt = GamePlayScene.Art ("TShirt", 32);
		shop.Texture_Shoe = GamePlayScene.Art ("Shoe", 32);
		shop.Texture_Shorts = GamePlayScene.Art ("Shorts", 32);
		shop.Texture_Skin = GamePlayScene.Art ("Skin", 32);
		shop.VersesMenuObj = Hidden ("Verses");
		shop.WorldcupVersesMenuObj = Hidden ("CupVerses");
		shop.LeagueCountrySelectMenu = Hidden ("Countries");
		shop.WorldCupCountrySelectMenu = Hidden ("CupCountries");
		EngineHost.Advance (0.1f);
	}

	/// <summary>A finger swipe over the carousel with the tag, down unless up is set.</summary>
	static void Swipe (string tag, bool up = false)
	{
		// Each carousel and button that is looked up by tag needs a tag of its own, because
		// FindWithTag returns a single object.
		Host.SwipeOn (GameObject.FindWithTag (tag), up);
	}

	/// <summary>Two category swipes up to the skin tones, Next, and the shop opened again.</summary>
	void ReopenAfterTheSkinTones ()
	{
		// Two upward category turns reach group 4; Next hides the shop, and it is then shown again
		// and run for 0.1 s, as when a player comes back.
		for (int i = 0; i < 2; i++)
			Swipe ("touchItemObject", true);
		Assert.True (shop.ItemGroup [4].activeSelf);
		Menus.Press (shop.ProfileNextButton);
		shop.gameObject.SetActive (true);
		EngineHost.Advance (0.1f);
	}

	static int[] Specials ()
	{
		// Each key holds the number of the bought piece that is worn, or 0 when there is none, in
		// the order jersey, hairstyle, shoe, shorts, skin.
		return new[] { "SPECIAL_TSHIRT", "SPECIAL_HAIRSTYLE", "SPECIAL_SHOE", "SPECIAL_SHORTS", "SPECIAL_SKIN" }.Select (PlayerPrefs.GetInt).ToArray ();
	}

	[Fact]
	public void BuyingTheCentredJerseyUnlocksItAndNextWearsItToTheVersusScreen ()
	{
		// With 250 coins, a tap previews PJersey2 and an upward swipe moves to PJersey1 at a price
		// of 100; buying it leaves 150, stores Jersey1 and hides Buy.
		Build (250);
		Assert.Equal ("TShirt3", shop.charMat [0].mainTexture.name);
		Menus.Press (GameObject.FindWithTag ("touchobj"), 0.1f);
		Assert.Equal ("PJersey2", shop.charMat [0].mainTexture.name);
		Swipe ("touchobj", true);
		Assert.Equal ("PJersey1", shop.charMat [0].mainTexture.name);
		Assert.True (shop.BuyButton.activeSelf);
		Assert.Equal ("100", shop.BuyCoinsText.text);
		Menus.Press (shop.BuyButton, 0.1f);
		Assert.Equal (150, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Jersey1"));
		Assert.False (shop.BuyButton.activeSelf);
		// In mode 1, Next records jersey 1 as worn and moves to the versus menu.
		Menus.Press (shop.ProfileNextButton);
		Assert.Equal (new[] { 1, 0, 0, 0, 0 }, Specials ());
		Assert.True (shop.VersesMenuObj.activeSelf);
		Assert.False (shop.gameObject.activeSelf);
	}

	[Fact]
	public void WithoutCoinsBuyShowsTheMessageAndBackAndNewLeaveTheShop ()
	{
		// With 99 coins, one short of the price, Buy shows the message and changes neither the
		// coins nor Jersey1.
		Build (99);
		Swipe ("touchobj", true);
		Menus.Press (shop.BuyButton, 0.1f);
		Assert.True (shop.NoCoinsMsg.activeSelf);
		Assert.Equal (99, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Jersey1"));
		Menus.Press (GameObject.FindWithTag ("CloseBtn"), 0.1f);
		Assert.False (shop.NoCoinsMsg.activeSelf);
		Menus.Press (shop.ProfileBackButton);
		Assert.True (shop.LeagueCountrySelectMenu.activeSelf);

		// The shop is rebuilt so that New is pressed on a fresh visit, which opens name entry.
		Build (99);
		Menus.Press (GameObject.FindWithTag ("NewBtn"), 0.1f);
		Assert.True (shop.NameEntry.activeSelf);
		Assert.False (shop.gameObject.activeSelf);
	}

	[Fact]
	public void APurchaseTakesExactlyOneHundredAndOnlyUnlockedPiecesAreWornInTheCup ()
	{
		// Exactly 100 coins buy one piece and leave 0, and the next piece still offers Buy; in cup
		// mode Next then writes no specials, because the piece shown wasn't bought.
		Build (100, 2);
		Swipe ("touchobj");
		Menus.Press (shop.BuyButton, 0.1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCoins"));
		Swipe ("touchobj");
		Assert.True (shop.BuyButton.activeSelf);
		Menus.Press (shop.ProfileNextButton);
		Assert.Equal (new[] { 0, 0, 0, 0, 0 }, Specials ());
		Assert.True (shop.WorldcupVersesMenuObj.activeSelf);
		Assert.False (shop.VersesMenuObj.activeSelf);
	}

	[Fact]
	public void OnTheEditorClicksTurnBothCarouselsAndPickAHairstyle ()
	{
		Build (300);
		Application.platform = RuntimePlatform.OSXEditor;
		// In the editor, a right click on the category carousel turns it to group 0, the
		// hairstyles.
		Host.RightClick (GameObject.FindWithTag ("touchItemObject"));
		Assert.True (shop.ItemGroup [0].activeSelf);
		Assert.False (shop.ItemGroup [1].activeSelf);
		Menus.Press (GameObject.FindWithTag ("touchobj"), 0.1f);
		// A click on the piece carousel leaves every category and piece at its own slot; Buy then
		// costs 100 and turns on exactly one player hairstyle, whose 1-based number is both the
		// stored key and the special.
		Assert.Equal (shop.ItemPos, shop.Items.Select (p => p.transform.localPosition));
		Assert.Equal (shop.PlayerPos, shop.ItemSelected.Select (p => p.transform.localPosition));
		Menus.Press (shop.BuyButton, 0.1f);
		Assert.Equal (200, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, shop.PlayerHairStyle.Count (h => h.activeSelf));
		int n = System.Array.FindIndex (shop.PlayerHairStyle, h => h.activeSelf) + 1;
		Assert.Equal (1, PlayerPrefs.GetInt ("Hairstyle" + n));
		Menus.Press (shop.ProfileNextButton);
		Assert.Equal (new[] { 0, n, 0, 0, 0 }, Specials ());
	}

	[Fact]
	public void TurningTheCategoriesBackToShoesTurnsOnlyTheSevenShoesAndBackOnToJerseysAllTen ()
	{
		Build (100);
		// Four upward category turns pass the seven-piece shoe array without logging an exception,
		// and turning the shoes leaves Jersey[7] in its slot.
		for (int i = 0; i < 4; i++)
			Swipe ("touchItemObject", true);
		Assert.DoesNotContain (Debug.logs, l => l.Contains ("Exception"));
		Swipe ("touchobj", true);
		Assert.Equal ("PShoes1", shop.charMat [1].mainTexture.name);
		Assert.Equal (shop.PlayerPos [7], shop.Jersey [7].transform.localPosition);
		Menus.Press (shop.BuyButton, 0.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Shoes1"));
		// Back on jerseys all ten pieces turn, and six downward swipes end on PJersey8.
		Swipe ("touchItemObject", true);
		for (int i = 0; i < 6; i++)
			Swipe ("touchobj");
		Assert.Equal ("PJersey8", shop.charMat [0].mainTexture.name);
	}

	[Fact]
	public void BuyUnlocksThePieceShownAfterACategoryChange ()
	{
		// After a turn away, a piece swipe and a turn back to jerseys, Buy unlocks Jersey2, the
		// piece shown, and not Jersey1.
		Build (200);
		Swipe ("touchItemObject", true);
		Swipe ("touchobj");
		Swipe ("touchItemObject");
		Assert.True (shop.ItemGroup [1].activeSelf);
		Assert.Equal ("100", shop.BuyCoinsText.text);
		Menus.Press (shop.BuyButton, 0.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Jersey2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Jersey1"));
		Assert.False (shop.BuyButton.activeSelf);
	}

	[Fact]
	public void NextSavesOnlyBoughtPiecesAlsoAfterTheShopReopens ()
	{
		// Only the bought hairstyle is written, not the pieces previewed in other categories;
		// reopened with nothing bought, Next writes all zeros.
		Build (100);
		Swipe ("touchItemObject", true);
		Swipe ("touchobj", true);
		Menus.Press (shop.BuyButton, 0.1f);
		Swipe ("touchItemObject");
		Swipe ("touchItemObject");
		Swipe ("touchobj");
		Swipe ("touchItemObject");
		Swipe ("touchobj");
		Menus.Press (shop.ProfileNextButton);
		Assert.Equal (new[] { 0, 1, 0, 0, 0 }, Specials ());
		shop.gameObject.SetActive (true);
		EngineHost.Advance (0.1f);
		Menus.Press (shop.ProfileNextButton);
		Assert.Equal (new[] { 0, 0, 0, 0, 0 }, Specials ());
	}

	[Fact]
	public void BuyAsSoonAsTheShopOpensUnlocksTheCentredJerseyOnEachVisit ()
	{
		// Buying before any swipe unlocks Jersey2, the piece centred on opening, and after a
		// reopen Buy stays hidden for it.
		Build (300);
		Menus.Press (shop.BuyButton, 0.1f);
		Assert.Equal (200, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Jersey2"));
		Assert.False (shop.BuyButton.activeSelf);
		ReopenAfterTheSkinTones ();
		Assert.False (shop.BuyButton.activeSelf);
	}

	[Fact]
	public void AfterAVisitEndingOnTheSkinTonesTheShopReopensOnTheJerseys ()
	{
		// A visit that ended on skin tones reopens on the jerseys: an upward swipe shows PJersey1
		// and Buy stores Jersey1.
		Build (100);
		ReopenAfterTheSkinTones ();
		Swipe ("touchobj", true);
		Assert.True (shop.ItemGroup [1].activeSelf);
		Assert.Equal ("PJersey1", shop.charMat [0].mainTexture.name);
		Menus.Press (shop.BuyButton, 0.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Jersey1"));
	}

	[Fact]
	public void ACategoryEnteredAgainTurnsOnFromThePieceItWasLeftOn ()
	{
		// Two downward swipes put Jersey[3] in slot 1, and it is still there after a turn away and
		// back; the next swipe moves Jersey[4] into slot 1 and Jersey[3] into slot 0.
		Build (100);
		Swipe ("touchobj");
		Swipe ("touchobj");
		Swipe ("touchItemObject");
		Swipe ("touchItemObject", true);
		Assert.Equal (shop.PlayerPos [1], shop.Jersey [3].transform.localPosition);
		Swipe ("touchobj");
		Assert.Equal ("PJersey5", shop.charMat [0].mainTexture.name);
		Assert.Equal (shop.PlayerPos [1], shop.Jersey [4].transform.localPosition);
		Assert.Equal (shop.PlayerPos [0], shop.Jersey [3].transform.localPosition);
	}

	[Fact]
	public void ATapAfterACategoryTurnPreviewsThePieceBuyUnlocks ()
	{
		// After two piece swipes and two category turns, a tap previews PShorts2 on charMat[2] and
		// Buy unlocks Shorts2.
		Build (100);
		Swipe ("touchobj");
		Swipe ("touchobj");
		Swipe ("touchItemObject");
		Swipe ("touchItemObject");
		Menus.Press (GameObject.FindWithTag ("touchobj"), 0.1f);
		Assert.Equal ("PShorts2", shop.charMat [2].mainTexture.name);
		Menus.Press (shop.BuyButton, 0.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Shorts2"));
	}

	[Fact]
	public void AReopenedShopDrawsOnlyTheCentredPieceAndCategoryEnlarged ()
	{
		// After one piece swipe, two category turns and Next, the reopened shop has only two
		// pieces wider than 0.2: Items[1] and Jersey[1].
		Build (100);
		Swipe ("touchobj");
		Swipe ("touchItemObject");
		Swipe ("touchItemObject");
		Menus.Press (shop.ProfileNextButton);
		shop.gameObject.SetActive (true);
		EngineHost.Advance (0.1f);
		Assert.Equal (new[] { shop.Items [1], shop.Jersey [1] }, shop.Items.Concat (shop.Jersey).Where (p => p.transform.localScale.x > 0.2f));
	}
}
