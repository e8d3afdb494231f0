/*
 * Checks the profile menu from start to finish: the stats panel, the card carousel that picks the
 * player's picture, the name entry screen and the back button. One test wires the save game, the
 * stats texts, eight cards and the name entry by hand, then drives swipes, clicks, presses and
 * keyboard input through helpers, checking PlayerPrefs, texture names and which objects are
 * active. Each step builds on the carousel position and platform left by the step before.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ProfileTests
{
	[Fact]
	public void TheCardCarouselPicksThePictureTheTypedNameIsStoredAndTheStatsFollowTheSave ()
	{
		Menus.Start ();
		GamePlayScene.Make ("SaveGame", null).AddComponent<SaveGame> ();
		PlayerManager stats = GamePlayScene.Make ("Stats", null).AddComponent<PlayerManager> ();
		stats.Skill = GamePlayScene.Text ("Skill", null);
		stats.MatchesWon = GamePlayScene.Text ("Won", null);
		stats.MatchesLost = GamePlayScene.Text ("Lost", null);
		stats.TotalMatches = GamePlayScene.Text ("Total", null);
		stats.PlayerName = GamePlayScene.Text ("Name", null);

		GameObject root = GamePlayScene.Make ("Profile", null);
		ProfileScript profile = root.AddComponent<ProfileScript> ();
		// Cards 1 to 8 carry textures ChartSticker01 to ChartSticker08, and slot i is at (i, 0,
		// 20), so the position check below can match each card to its slot.
		profile.Player = Enumerable.Range (1, 8).Select (i => {
			GameObject card = GamePlayScene.Part ("Card" + i, root);
			card.GetComponent<Renderer> ().material.mainTexture = new Texture2D ("ChartSticker0" + i);
			return card;
		}).ToArray ();
		profile.PlayerPos = Enumerable.Range (0, 8).Select (i => new Vector3 (i, 0, 20)).ToArray ();
		profile.tex = GamePlayScene.Art ("Picture", 8);
		profile.charMat = new Material ();
		profile.ProfileBackButton = Menus.Button ("ProfileBackButton", root);
		GameObject touch = Menus.Button ("touchobj", root);
		GameObject newButton = Menus.Button ("NewBtn", root);
		profile.MainMenu = GamePlayScene.Make ("MainMenu", null);
		profile.MainMenu.SetActive (false);

		GameObject entry = GamePlayScene.Make ("NameEntry", null);
		NameEntryScript names = entry.AddComponent<NameEntryScript> ();
		names.EditText = GamePlayScene.Text ("EditText", entry.transform);
		GameObject edit = Menus.Button ("EditText", entry);
		GameObject done = Menus.Button ("DoneBtn", entry);
		names.ProfileMenu = root;
		profile.NameEntry = entry;
		entry.SetActive (false);
		EngineHost.Advance (0.1f);
		// After 0.1 s the panel shows Pro, 5, 5 and 10, and a new MatchesWon of 7 shows up one
		// frame later, so the panel follows the saved values while it runs.
		Assert.Equal (new[] { "Pro", "5", "5", "10" }, new[] { stats.Skill, stats.MatchesWon, stats.MatchesLost, stats.TotalMatches }.Select (t => t.text));
		PlayerPrefs.SetInt ("MatchesWon", 7);
		EngineHost.Advance (0.02f);
		Assert.Equal ("7", stats.MatchesWon.text);

		// Down turns to the next card and up back, on the phone by swipes, in the editor by left
		// and right clicks; every card stays in its own slot and the one in slot 1 is picked.
		Host.SwipeOn (touch);
		// Two downward swipes give Picture3 then Picture4, and an upward one goes back to
		// Picture3; the editor press and right click then repeat the same two steps.
		Assert.Equal ("Picture3", profile.charMat.mainTexture.name);
		Host.SwipeOn (touch);
		Assert.Equal ("Picture4", profile.charMat.mainTexture.name);
		Host.SwipeOn (touch, true);
		Assert.Equal ("Picture3", profile.charMat.mainTexture.name);
		Application.platform = RuntimePlatform.OSXEditor;
		Menus.Press (touch, 0.1f);
		Assert.Equal ("Picture4", profile.charMat.mainTexture.name);
		Host.RightClick (touch);
		Assert.Equal ("Picture3", profile.charMat.mainTexture.name);
		// Only the card scaled to 0.25 is enlarged, and it carries ChartSticker03, matching the
		// Picture3 that was last picked.
		Assert.Equal (profile.PlayerPos, profile.Player.Select (p => p.transform.localPosition));
		Assert.Equal ("ChartSticker03", profile.Player.Single (p => p.transform.localScale.x == 0.25f).GetComponent<Renderer> ().material.mainTexture.name);
		Application.platform = RuntimePlatform.Android;

		Menus.Press (newButton, 0.1f);
		Assert.True (entry.activeSelf);
		Assert.False (root.activeSelf);
		// PlayerName is set to 14 before editing, so the test can show that entering a name stores
		// it under ProfileName and leaves that integer unchanged.
		PlayerPrefs.SetInt ("PlayerName", 14);
		Menus.Press (edit, 0.1f);
		// Typed text doesn't reach EditText while the keyboard is open; it is shown and saved only
		// once done is set.
		TouchScreenKeyboard.visible.text = "Rio";
		EngineHost.Advance (0.1f);
		Assert.Equal ("", names.EditText.text);
		TouchScreenKeyboard.visible.done = true;
		EngineHost.Advance (0.1f);
		Assert.Equal ("Rio", names.EditText.text);
		Assert.Equal ("Rio", PlayerPrefs.GetString ("ProfileName"));
		Assert.Equal (14, PlayerPrefs.GetInt ("PlayerName"));
		Menus.Press (done, 0.1f);
		Assert.True (root.activeSelf);
		Assert.False (entry.activeSelf);

		// Back opens the main menu and hides the profile menu.
		Menus.Press (profile.ProfileBackButton);
		Assert.True (profile.MainMenu.activeSelf);
		Assert.False (root.activeSelf);
	}
}
