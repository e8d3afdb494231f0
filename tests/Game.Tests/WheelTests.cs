/*
 * Builds a customisation screen in code and checks it through simulated swipes and button presses.
 * Build saves the coin total and player texture, then creates a selection manager with two wheels
 * from Wheel: a category wheel and an item-details wheel. Each wheel has a drag pad on its own
 * layer and a trigger slot. Build also wires the textures, materials, hair objects and buttons,
 * hides the other menus, and then runs one frame. The tests check the preview and price at the
 * start and after Spin, and what Buy, Next, Back and Play now change.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WheelTests
{
	/// <summary>
	/// Holds the manager from the latest Build; a second Build in the same test replaces it.
	/// </summary>
	_SelectionManager sm;

	/// <summary>A wheel of ten items tagged ch1..ch10 turning on a kinematic body, with its drag pad and slot trigger.</summary>
	static GameObject Wheel (string name, float x, int layer, out GameObject slot)
	{
		// The wheel and slot sit at depth 15 and the pad at 14; lm is a mask holding only the
		// pad's layer.
		GameObject wheel = GamePlayScene.Make (name, null, null, x, 0, 15);
		wheel.AddComponent<Rigidbody> ().isKinematic = true;
		_ITEM_WHEEL turn = wheel.AddComponent<_ITEM_WHEEL> ();
		turn.Cam2d = Camera.main;
		turn.lm = 1 << layer;
		for (int i = 0; i < 10; i++) {
			// Items are pi/5 radians (36 degrees) apart on a radius-2 circle; item 1 at angle 0
			// sits at local x = 2, exactly where the slot is placed (x + 2).
			double a = i * System.Math.PI / 5;
			GameObject item = GamePlayScene.Part ("Item" + (i + 1), wheel);
			item.tag = "ch" + (i + 1);
			item.transform.localPosition = new Vector3 (2 * (float)System.Math.Cos (a), 0, 2 * (float)System.Math.Sin (a));
			item.transform.localScale = new Vector3 (0.18f, 0.18f, 5);
			item.AddComponent<BoxCollider> ();
		}
		GameObject pad = GamePlayScene.Make (name + "Pad", null, null, x, 0, 14);
		pad.layer = layer;
		pad.transform.localScale = new Vector3 (4, 20, 0.1f);
		pad.AddComponent<BoxCollider> ();
		slot = GamePlayScene.Make (name + "Slot", null, null, x + 2, 0, 15);
		slot.transform.localScale = new Vector3 (0.4f, 0.4f, 6);
		slot.AddComponent<BoxCollider> ().isTrigger = true;
		return wheel;
	}

	/// <summary>
	/// The tests pass 150 and 99 to sit either side of the 100-coin price they expect.
	/// </summary>
	void Build (int coins)
	{
		Menus.Start ();
		PlayerPrefs.SetInt ("TotalCoins", coins);
		PlayerPrefs.SetInt ("PlayerTexture", 3);
		GameObject root = GamePlayScene.Make ("Selection", null);
		root.AddComponent<AudioSource> ();
		sm = root.AddComponent<_SelectionManager> ();
		GameObject slot;
		sm.ItemWheel = Wheel ("ItemWheel", -4, 10, out slot);
		slot.AddComponent<_Item_Trigger> ().SM = sm;
		sm.ItemDetailsWheel = Wheel ("DetailsWheel", 4, 11, out slot);
		slot.AddComponent<_Item_Detail_Trigger> ().Sm = root;
		// These are the rendered objects under the details wheel; the tests read the first one's
		// texture name to see which category is previewed.
		sm.CurrentItems = sm.ItemDetailsWheel.GetComponentsInChildren<Renderer> ().Select (r => r.gameObject).ToArray ();
		sm.JerseyTexture = GamePlayScene.Art ("JerseyThumb", 10);
		sm.HairTexture = GamePlayScene.Art ("HairThumb", 10);
		sm.ShoesTexture = GamePlayScene.Art ("ShoesThumb", 10);
		sm.SkinTexture = GamePlayScene.Art ("SkinThumb", 10);
		sm.ShortsTexture = GamePlayScene.Art ("ShortsThumb", 10);
		sm.BuyBtn = Menus.Button ("BuyButton", root);
		sm.NoCoinsMsg = GamePlayScene.Make ("NoCoins", root.transform);
		sm.CoinsDisplayText = GamePlayScene.Make ("Coins", root.transform).AddComponent<TextMesh> ();
		sm.BuyCoinsText = GamePlayScene.Make ("BuyCoins", root.transform).AddComponent<TextMesh> ();
		sm.charMat = Enumerable.Range (0, 4).Select (i => new Material ()).ToArray ();
		sm.Texture_TShirt = GamePlayScene.Art ("TShirt", 32);
		sm.Texture_Shoe = GamePlayScene.Art ("Shoe", 32);
		sm.Texture_Shorts = GamePlayScene.Art ("Shorts", 32);
		sm.Texture_Skin = GamePlayScene.Art ("Skin", 32);
		sm.charTex_TShirt = GamePlayScene.Art ("CharJersey", 10);
		sm.charTex_Shoe = GamePlayScene.Art ("CharShoe", 10);
		sm.charTex_Shorts = GamePlayScene.Art ("CharShorts", 10);
		sm.charTex_Skin = GamePlayScene.Art ("CharSkin", 10);
		sm.PlayerHairStyle = Enumerable.Range (0, 10).Select (i => GamePlayScene.Make ("Hair" + i, root.transform)).ToArray ();
		sm.CountrySelectMenu = GamePlayScene.Make ("Countries", null);
		sm.VersesMenuObj = GamePlayScene.Make ("Verses", null);
		sm.WorldcupVersesMenuObj = GamePlayScene.Make ("CupVerses", null);
		// Starting these hidden lets the tests see which one a button shows.
		foreach (GameObject g in new[] { sm.CountrySelectMenu, sm.VersesMenuObj, sm.WorldcupVersesMenuObj, sm.NoCoinsMsg })
			g.SetActive (false);
		Menus.Button ("ProfileBackButton", root);
		Menus.Button ("NextBtn", root);
		Menus.Button ("playnow", root);
		// This frame lets the manager start, which the first test expects to select category 1 and
		// jersey 1.
		EngineHost.Advance (0.1f);
	}

	/// <summary>Drags a finger up over a wheel's pad.</summary>
	static void Spin (GameObject wheel)
	{
		Vector2 at = Host.ScreenPoint (GameObject.Find (wheel.name + "Pad"));
		GamePlayScene.Swipe (at, at + new Vector2 (0, 360), 12);
		EngineHost.Advance (0.1f);
	}

	[Fact]
	public void TurningTheWheelsFillsACategoryAndPreviewsItsItemsForSale ()
	{
		Build (150);
		// With item 1 of each wheel at its slot, the start state is category 1, jersey 1, priced
		// at 100 and not yet bought, so Buy shows.
		Assert.Equal (1, PlayerPrefs.GetInt ("CatIndex"));
		Assert.Equal ("JerseyThumb1", sm.CurrentItems [0].GetComponent<Renderer> ().material.mainTexture.name);
		Assert.Equal ("CharJersey1", sm.charMat [0].mainTexture.name);
		Assert.True (sm.BuyBtn.activeSelf);
		Assert.Equal ("100", sm.BuyCoinsText.text);

		// Marking jerseys 2 to 10 as bought means whichever item the spin stops on is owned, so
		// Buy must hide.
		for (int i = 2; i <= 10; i++)
			PlayerPrefs.SetInt ("B_JERSEY" + i, 1);
		Spin (sm.ItemDetailsWheel);
		int item = PlayerPrefs.GetInt ("SPECIAL_TSHIRT");
		Assert.InRange (item, 2, 10);
		Assert.Equal ("CharJersey" + item, sm.charMat [0].mainTexture.name);
		Assert.False (sm.BuyBtn.activeSelf);

		Spin (sm.ItemWheel);
		int category = PlayerPrefs.GetInt ("CatIndex");
		Assert.InRange (category, 2, 10);
		string[] thumbs = { "JerseyThumb", "HairThumb", "ShoesThumb", "SkinThumb", "ShortsThumb" };
		// Categories cycle through five thumbnail sets: category 7 gives (7 - 1) % 5 = 1,
		// HairThumb.
		Assert.Equal (thumbs [(category - 1) % 5] + "1", sm.CurrentItems [0].GetComponent<Renderer> ().material.mainTexture.name);
	}

	[Fact]
	public void BuyNeedsAHundredCoinsAndNextBackAndPlayNowLeave ()
	{
		Build (150);
		// 150 - 100 leaves 50 coins, and jersey 1 is saved as bought.
		Menus.Press (sm.BuyBtn, 0.1f);
		Assert.Equal (50, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("B_JERSEY1"));
		Assert.False (sm.BuyBtn.activeSelf);
		Menus.Press (GameObject.FindWithTag ("NextBtn"), 0.1f);
		// Next saves the current jersey as SPECIAL_TSHIRT, shows the verses menu and hides the
		// selection screen.
		Assert.Equal (1, PlayerPrefs.GetInt ("SPECIAL_TSHIRT"));
		Assert.True (sm.VersesMenuObj.activeSelf);
		Assert.False (sm.gameObject.activeSelf);

		// 99 is one coin short, so the total stays and the no-coins message shows.
		Build (99);
		Menus.Press (sm.BuyBtn, 0.1f);
		Assert.Equal (99, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.True (sm.NoCoinsMsg.activeSelf);
		Menus.Press (GameObject.FindWithTag ("ProfileBackButton"), 0.1f);
		Assert.True (sm.CountrySelectMenu.activeSelf);
		Build (0);
		Menus.Press (GameObject.FindWithTag ("playnow"), 0.1f);
		Assert.Equal ("ChallengeMode", Application.loadedLevelName);
	}
}
