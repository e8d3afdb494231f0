/*
 * Builds the country selection screens in code and drives them through their flag handlers or
 * simulated presses, taps and drags. The facts check the PlayerPrefs keys each pick writes, which
 * flag material each versus screen shows, and which menus end up active. Build fills the select,
 * verses and cupVerses fields for the CountrySelectScript facts. FlagMenu builds the two
 * button-based flag menus through reflection. The last fact drives both versus screens on their
 * own, checking the scene each one loads and the counters it clears.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CountryTests
{
	CountrySelectScript select;
	VersesMenu verses;
	WorldCupVersesMenu cupVerses;
	/// <summary>
	/// Materials Flag1 to Flag32 sit at indexes 0 to 31, so picking country n shows "Flag" + n.
	/// </summary>
	Material[] flags = Enumerable.Range (1, 32).Select (i => new Material { name = "Flag" + i }).ToArray ();

	/// <summary>
	/// Fills the five named public fields of T with new child parts by reflection, then hides the
	/// screen. GetField gives null for a field T lacks, and the SetValue call on it then throws.
	/// </summary>
	static GameObject Verses<T> (string name) where T : MonoBehaviour
	{
		GameObject v = GamePlayScene.Make (name, null);
		v.AddComponent<T> ();
		foreach (string part in new[] { "VersesFlag1", "VersesFlag2", "VersesReady", "VersesBackButton", "VersesBG" })
			typeof(T).GetField (part).SetValue (v.GetComponent<T> (), GamePlayScene.Part (part, v));
		v.SetActive (false);
		return v;
	}

	/// <summary>The country screen as the flag buttons call it, with the versus screens it feeds.</summary>
	void Build (int mode)
	{
		// GameMode 1 sends picks along the league path to VersesMenu, and 2 along the cup draw to
		// WorldCupVersesMenu. The profile and mode menus start hidden, so the facts can see the
		// script open them.
		Menus.Start ();
		PlayerPrefs.SetInt ("GameMode", mode);
		GameObject parent = GamePlayScene.Make ("CountryParent", null);
		GameObject go = GamePlayScene.Make ("CountrySelect", parent.transform);
		go.AddComponent<AudioSource> ();
		select = go.AddComponent<CountrySelectScript> ();
		select.ParentObj = parent;
		select.PanelObj = GamePlayScene.Make ("Panel", go.transform);
		select.yourCountryTitle = GamePlayScene.Make ("YourTitle", go.transform);
		select.opponentCountryTitle = GamePlayScene.Make ("OpponentTitle", go.transform);
		select.BackButton = Menus.Button ("countryBackBtn", go);
		select.ProfileMenu = GamePlayScene.Make ("Profile", null);
		select.ProfileMenu.SetActive (false);
		select.ModeSelectMenu = GamePlayScene.Make ("Modes", null);
		select.ModeSelectMenu.SetActive (false);
		select.MatArray = flags;
		select.VersesMenuObject = Verses<VersesMenu> ("Verses");
		verses = select.VersesMenuObject.GetComponent<VersesMenu> ();
		select.WorldCupVersesMenuObject = Verses<WorldCupVersesMenu> ("CupVerses");
		cupVerses = select.WorldCupVersesMenuObject.GetComponent<WorldCupVersesMenu> ();
		EngineHost.Advance (0.1f);
	}

	[Fact]
	public void TheLeaguePickStoresOwnCountryThenAnotherOpponentAndOpensTheProfile ()
	{
		Build (1);
		// Flags tagged "3" and "4" each get a UISprite child, so the fade of the picked flag can
		// be told apart from an untouched one.
		GameObject three = GamePlayScene.Make ("Flag3", null, "3"), four = GamePlayScene.Make ("Flag4", null, "4");
		foreach (GameObject f in new[] { three, four }) {
			f.AddComponent<DisableFlag> ();
			GamePlayScene.Make ("UISprite", f.transform).AddComponent<UISprite> ();
		}
		select.FlagSelect (3);
		select.OnFlagClick ();
		// The checks follow a 0.6 s advance, which gives the click time to take effect before they
		// run.
		EngineHost.Advance (0.6f);
		Assert.Equal (new[] { 3, 3, 3 }, new[] { "PlayerName", "PlayerTexture", "VersesFlag1Tex" }.Select (PlayerPrefs.GetInt));
		Assert.Equal ("Flag3", verses.VersesFlag1.GetComponent<Renderer> ().material.name);
		Assert.True (select.opponentCountryTitle.activeSelf);
		// The picked own country fades to alpha 0.2 while the other flag stays at 1.
		Assert.Equal (0.2f, three.GetComponentsInChildren<UISprite> () [0].alpha);
		Assert.Equal (1f, four.GetComponentsInChildren<UISprite> () [0].alpha);

		// A second pick sets the opponent: AIName, AITexture and VersesFlag2Tex become 9 and the
		// second flag shows Flag9. The profile then opens and the country parent is hidden.
		select.FlagSelect (9);
		select.OnFlagClick ();
		EngineHost.Advance (0.6f);
		Assert.Equal (new[] { 9, 9, 9 }, new[] { "AIName", "AITexture", "VersesFlag2Tex" }.Select (PlayerPrefs.GetInt));
		Assert.Equal ("Flag9", verses.VersesFlag2.GetComponent<Renderer> ().material.name);
		Assert.True (select.ProfileMenu.activeSelf);
		Assert.False (select.ParentObj.activeSelf);
	}

	[Fact]
	public void TheOwnCountryIsRefusedAsOpponentAndBackReturnsToModes ()
	{
		Build (1);
		select.FlagSelect (5);
		select.OnFlagClick ();
		EngineHost.Advance (0.6f);
		// Picking country 5 again, without OnFlagClick, leaves AIName at PlayerPrefs' default of 0
		// and the profile closed.
		select.FlagSelect (5);
		EngineHost.Advance (0.6f);
		Assert.Equal (0, PlayerPrefs.GetInt ("AIName"));
		Assert.False (select.ProfileMenu.activeSelf);
		Assert.True (select.ParentObj.activeSelf);
		// Back opens the mode menu and hides the country parent.
		Menus.Tap (select.BackButton);
		EngineHost.Advance (0.6f);
		Assert.True (select.ModeSelectMenu.activeSelf);
		Assert.False (select.ParentObj.activeSelf);
	}

	[Fact]
	public void TheCupDrawPutsTheOther31CountriesInSlotsOneTo31AndFacesSlotOne ()
	{
		Build (2);
		// Countries 1 and 32 are the ends of the range and 12 lies between them. Turning the
		// object off and on again re-enables the script before each draw.
		foreach (int own in new[] { 1, 12, 32 }) {
			select.gameObject.SetActive (false);
			select.gameObject.SetActive (true);
			select.FlagSelect (own);
			// Slot 0 holds the own country and slots 1 to 31 hold the other 31 in some order. For
			// own 12 they hold 1 to 11 and 13 to 32, and slot 1 is the opponent shown on the
			// second flag.
			int[] slots = Enumerable.Range (0, 32).Select (i => PlayerPrefs.GetInt ("VersesPlayer" + i)).ToArray ();
			Assert.Equal (own, slots [0]);
			Assert.Equal (Enumerable.Range (1, 32).Where (i => i != own), slots.Skip (1).OrderBy (i => i));
			Assert.Equal (slots [1], PlayerPrefs.GetInt ("AIName"));
			Assert.Equal ("Flag" + slots [1], cupVerses.VersesFlag2.GetComponent<Renderer> ().material.name);
			Assert.Equal ("Flag" + own, cupVerses.VersesFlag1.GetComponent<Renderer> ().material.name);
		}
		select.OnFlagClick ();
		EngineHost.Advance (0.6f);
		Assert.True (select.ProfileMenu.activeSelf);
	}

	/// <summary>A flag menu: 32 flags tagged "1".."32" on layer 17 and the parts both flag menus share.</summary>
	static T FlagMenu<T, V> () where T : MonoBehaviour where V : MonoBehaviour
	{
		Camera cam = Menus.Start ();
		GameObject root = GamePlayScene.Make ("FlagMenu", null);
		root.AddComponent<AudioSource> ();
		T menu = root.AddComponent<T> ();
		// Buttons named "1" to "32" sit at indexes 0 to 31 of flagButtons, so flag n is at index n
		// - 1.
		GameObject[] flags = Enumerable.Range (1, 32).Select (i => Menus.Button ("" + i, root)).ToArray ();
		foreach (GameObject f in flags)
			f.layer = 17;
		GameObject profile = GamePlayScene.Make ("Profile", null);
		profile.SetActive (false);
		// Each key has to match a public field name on T. Both CountrySelectMenu and
		// WorlCupCountrySelect take this same set.
		var parts = new System.Collections.Generic.Dictionary<string, object> {
			{ "CountryCamera", cam }, { "flagButtons", flags }, { "flagMenuBackButton", Menus.Button ("FlagMenuBackButton", root) },
			{ "flagNextButton", GamePlayScene.Part ("Next", root) }, { "flagPrevButton", GamePlayScene.Part ("Prev", root) },
			{ "CountrySelectTitleButton", GamePlayScene.Part ("Title", root) }, { "TestText", GamePlayScene.Text ("TestText", root.transform) },
			{ "VersesMenuObject", Verses<V> ("Verses") }, { "ProfileMenuObject", profile }
		};
		foreach (var part in parts)
			typeof(T).GetField (part.Key).SetValue (menu, part.Value);
		return menu;
	}

	[Fact]
	public void TappingFlagsPicksOwnCountryThenFadesItAmongTheOpponents ()
	{
		CountrySelectMenu menu = FlagMenu<CountrySelectMenu, VersesMenu> ();
		GameObject root = menu.gameObject;
		menu.CountryOppTitleButton = GamePlayScene.Part ("OppTitle", root);
		EngineHost.Advance (0.1f);
		// A 1.1 s press on flag 3 makes it the own country and fades its material to alpha 0.2. A
		// short press on the same flag then leaves AIName at 0.
		Menus.Press (menu.flagButtons [2], 1.1f);
		Assert.Equal (3, PlayerPrefs.GetInt ("PlayerName"));
		Assert.Equal (0.2f, menu.flagButtons [2].GetComponent<Renderer> ().material.color.a);
		Menus.Press (menu.flagButtons [2], 0.1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("AIName"));
		// A 1.6 s press on flag 9 sets it as the opponent and opens the profile. The versus flag
		// takes the name "9", the button's own name, not Flag9 as in Build's array.
		Menus.Press (menu.flagButtons [8], 1.6f);
		Assert.Equal (9, PlayerPrefs.GetInt ("AITexture"));
		Assert.Equal ("9", menu.VersesMenuObject.GetComponent<VersesMenu> ().VersesFlag2.GetComponent<Renderer> ().material.name);
		Assert.True (menu.ProfileMenuObject.activeSelf);
		Assert.False (root.activeSelf);
	}

	[Fact]
	public void BackFromBothListsLeavesThePickedFlagPickable ()
	{
		CountrySelectMenu menu = FlagMenu<CountrySelectMenu, VersesMenu> ();
		menu.CountryOppTitleButton = GamePlayScene.Part ("OppTitle", menu.gameObject);
		menu.ModeSelectObject = GamePlayScene.Make ("Modes", null);
		EngineHost.Advance (0.1f);
		Menus.Press (menu.flagButtons [2], 1.1f);
		// The first Back leaves the opponent list and the second leaves the menu. Flag 3 is then
		// back on layer 17 at full alpha, so it can be picked again.
		Menus.Press (menu.flagMenuBackButton, 1.1f);
		Menus.Press (menu.flagMenuBackButton, 1.6f);
		Assert.False (menu.gameObject.activeSelf);
		Assert.Equal (17, menu.flagButtons [2].layer);
		Assert.Equal (1f, menu.flagButtons [2].GetComponent<Renderer> ().material.color.a);
	}

	[Fact]
	public void TappingACupFlagDrawsTheOtherCountriesAndOpensTheProfile ()
	{
		WorlCupCountrySelect menu = FlagMenu<WorlCupCountrySelect, WorldCupVersesMenu> ();
		GameObject root = menu.gameObject;
		EngineHost.Advance (0.1f);
		foreach (int own in new[] { 7, 0 }) {
			// The second tap, within the first one's pulse, picks the flag drawn as first opponent.
			int flag = own > 0 ? own : PlayerPrefs.GetInt ("AIName");
			Menus.Tap (menu.flagButtons [flag - 1]);
			int[] slots = Enumerable.Range (0, 32).Select (i => PlayerPrefs.GetInt ("VersesPlayer" + i)).ToArray ();
			// Each tap draws again: the 32 slots hold 1 to 32 once each, and the tapped flag
			// becomes the player's flag.
			Assert.Equal (Enumerable.Range (1, 32), slots.OrderBy (i => i));
			Assert.Equal (new[] { flag, flag, slots [1] }, new[] { "PlayerName", "VersesFlag1Tex", "AIName" }.Select (PlayerPrefs.GetInt));
			Assert.Equal ("" + slots [1], menu.VersesMenuObject.GetComponent<WorldCupVersesMenu> ().VersesFlag2.GetComponent<Renderer> ().material.name);
		}
		// The profile only opens 1.6 s after the taps, with the flag menu hidden.
		EngineHost.Advance (1.6f);
		Assert.True (menu.ProfileMenuObject.activeSelf);
		Assert.False (root.activeSelf);
	}

	[Fact]
	public void ADragThatStartsOnAFlagDropsItsTapAndTheNextTouchLeavesItDropped ()
	{
		CountrySelectMenu menu = FlagMenu<CountrySelectMenu, VersesMenu> ();
		menu.CountryOppTitleButton = GamePlayScene.Part ("OppTitle", menu.gameObject);
		EngineHost.Advance (0.1f);
		GameObject flag = menu.flagButtons [2];
		Vector3 scale = flag.transform.localScale;
		Vector2 at = Host.ScreenPoint (flag);
		// A drag of 40 pixels that starts on flag 3, and then a tap in the far corner, leave the
		// flag's scale, its layer and the opponent title animation as they were.
		GamePlayScene.Swipe (at, at + new Vector2 (40, 0), 3);
		GamePlayScene.Tap (new Vector2 (5, 5));
		EngineHost.Advance (2f);
		Assert.Equal (scale, flag.transform.localScale);
		Assert.Equal (17, flag.layer);
		Assert.False (menu.CountryOppTitleButton.GetComponent<Animation> ().IsPlaying ("CountryOppTitleBounceIn"));
	}

	[Fact]
	public void VersusReadyStartsTheMatchOrTheCupWithCountersResetAndBackReturns ()
	{
		Menus.Start ();
		GameObject countries = GamePlayScene.Make ("Countries", null);
		countries.SetActive (false);
		GameObject v = Verses<VersesMenu> ("Verses");
		v.GetComponent<VersesMenu> ().CountrySelectMenu = countries;
		v.SetActive (true);
		foreach (GameObject part in new[] { v.GetComponent<VersesMenu> ().VersesReady, v.GetComponent<VersesMenu> ().VersesBackButton })
			Menus.Button (part.name == "VersesReady" ? "VersesReady" : "VersesBack", part);
		PlayerPrefs.SetInt ("GoalCount", 3);
		EngineHost.Advance (0.1f);
		// Back shows the country menu again and hides the versus screen. Ready then loads GamePlay
		// with GoalCount reset from 3 to 0.
		Menus.Press (GameObject.FindWithTag ("VersesBack"), 1.6f);
		Assert.True (countries.activeSelf);
		Assert.False (v.activeSelf);
		v.SetActive (true);
		EngineHost.Advance (0.1f);
		Menus.Tap (GameObject.FindWithTag ("VersesReady"));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("GoalCount"));

		Menus.Start ();
		GameObject cup = Verses<WorldCupVersesMenu> ("CupVerses");
		WorldCupVersesMenu cupMenu = cup.GetComponent<WorldCupVersesMenu> ();
		cupMenu.StartUpTitle = GamePlayScene.Part ("StartUpTitle", cup);
		cupMenu.TitleBG = GamePlayScene.Make ("TitleBG", null);
		cup.SetActive (true);
		Menus.Button ("VersesReady", cupMenu.VersesReady);
		PlayerPrefs.SetInt ("RoundName", 4);
		PlayerPrefs.SetInt ("TotalScore", 900);
		EngineHost.Advance (0.1f);
		// Ready on the cup screen loads WorldCup and resets RoundName and TotalScore to 0.
		Menus.Tap (GameObject.FindWithTag ("VersesReady"));
		Assert.Equal ("WorldCup", Application.loadedLevelName);
		Assert.Equal (new[] { 0, 0 }, new[] { "RoundName", "TotalScore" }.Select (PlayerPrefs.GetInt));
	}
}
