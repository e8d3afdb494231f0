/*
 * Builds the main menu in a Menus scene with one tappable button per action, then presses each one
 * and checks the recorded results. Those results are platform calls on PlayGamesPlatform.Instance,
 * ad calls on ads, login requests on FacebookManager, opened URLs, the sound setting and the
 * offline path. Build clears the asked list on the static Instance because the assertions compare
 * the whole list.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	MainMenu menu;
	AudioSource music;
	ChartboostExample ads;

	void Build ()
	{
		Menus.Start ();
		PlayerPrefs.SetInt ("mySound", 1);
		PlayGamesPlatform.Instance.asked.Clear ();
		GameObject manager = GamePlayScene.Make ("Manager", null);
		music = manager.AddComponent<AudioSource> ();
		UIManager ui = manager.AddComponent<UIManager> ();
		// One object serves as MainMenuObject, StadiumCam and Stadium alike.
		ui.MainMenuObject = ui.StadiumCam = ui.Stadium = GamePlayScene.Make ("Stadium", null);
		GameObject root = GamePlayScene.Make ("MainMenu", null);
		root.AddComponent<AudioSource> ();
		menu = root.AddComponent<MainMenu> ();
		menu.Manager = manager;
		menu.CBManager = GamePlayScene.Make ("CBManager", null);
		ads = menu.CBManager.AddComponent<ChartboostExample> ();
		menu.GCManager = GamePlayScene.Make ("GCManager", null).AddComponent<_GameCenterManager> ();
		menu.MsgBox = GamePlayScene.Make ("MsgBox", null);
		menu.SingleMultiSelectObject = GamePlayScene.Make ("SingleMulti", null);
		menu.SingleMultiSelectObject.SetActive (false);
		menu.SoundOnOffMat = new[] { new Material { name = "SoundOn" }, new Material { name = "SoundOff" } };
		menu.PlayButton = Menus.Button ("PlayButton", root);
		menu.MoreGamesButton = Menus.Button ("MoreGameButton", root);
		menu.ShopButton = Menus.Button ("ShopButton", root);
		menu.FacebookButton = Menus.Button ("FacebookButton", root);
		menu.SoundButton = Menus.Button ("SettingButton", root);
		menu.AchievementButton = Menus.Button ("AchievementButton", root);
		menu.ProfileButton = Menus.Button ("ProfileButton", root);
		// The 0.1 s advance lets the menu's start-up frames run before any button is tapped.
		EngineHost.Advance (0.1f);
	}

	[Fact]
	public void EachMainMenuButtonDoesItsJobAfterItsPulse ()
	{
		Build ();
		PlayerPrefs.SetInt ("Ach_Striker", 1);
		PlayerPrefs.SetInt ("TotalScore", 700);
		// Each online press waits 1.6 s, not the 0.6 s default. The achievement press is expected
		// to record exactly three calls in order: authenticate, report the striker achievement at
		// 100, then show the achievements UI.
		Menus.Press (menu.AchievementButton, 1.6f);
		Assert.Equal (new[] { "Authenticate", "ReportProgress YOUR_ACHIEVEMENT_STRIKER_ID 100", "ShowAchievementsUI" }, PlayGamesPlatform.Instance.asked);
		Menus.Press (menu.ProfileButton, 1.6f);
		Assert.Contains ("ReportScore 700 YOUR_LEADERBOARD_HIGHSCORE_ID", PlayGamesPlatform.Instance.asked);
		Assert.Equal ("ShowLeaderboardUI", PlayGamesPlatform.Instance.asked [PlayGamesPlatform.Instance.asked.Count - 1]);
		Menus.Press (menu.ShopButton, 1.6f);
		Assert.StartsWith ("https://twitter.com/intent/tweet", Application.openedURL);
		// The login count is read before the press, so the check holds whatever count earlier
		// tests left on the shared instance.
		int logins = FacebookManager.GetInstance ().loginsAsked;
		Menus.Press (menu.FacebookButton, 1.6f);
		Assert.Equal (logins + 1, FacebookManager.GetInstance ().loginsAsked);
		Menus.Press (menu.MoreGamesButton, 1.6f);
		Assert.Equal (new[] { "ShowMoreGames" }, ads.asked);
		// After the default 0.6 s wait the single/multi object is on, and 2 s later the main menu
		// object is expected to be off.
		Menus.Press (menu.PlayButton);
		Assert.True (menu.SingleMultiSelectObject.activeSelf);
		EngineHost.Advance (2f);
		Assert.False (menu.gameObject.activeSelf);
	}

	[Fact]
	public void SoundTogglesBetweenOneAndZeroWithItsMaterialAndTheMusic ()
	{
		Build ();
		Renderer button = menu.SoundButton.GetComponent<Renderer> ();
		Assert.Equal ("SoundOn", button.material.name);
		Menus.Press (menu.SoundButton, 1.6f);
		Assert.Equal (0, PlayerPrefs.GetInt ("mySound"));
		Assert.Equal ("SoundOff", button.material.name);
		Assert.False (music.isPlaying);
		Menus.Press (menu.SoundButton, 1.6f);
		Assert.Equal (1, PlayerPrefs.GetInt ("mySound"));
		Assert.Equal ("SoundOn", button.material.name);
		Assert.True (music.isPlaying);
	}

	[Fact]
	public void OfflineTheOnlineButtonsShowTheMessageBoxAndAndroidBackQuits ()
	{
		Build ();
		// With reachability set to NotReachable, each of the four online buttons must open MsgBox.
		// Across all four presses only "Authenticate" is recorded and no URL is opened.
		Application.internetReachability = NetworkReachability.NotReachable;
		PlayerPrefs.SetInt ("Ach_Striker", 1);
		foreach (GameObject b in new[] { menu.AchievementButton, menu.ProfileButton, menu.ShopButton, menu.FacebookButton }) {
			Menus.Press (b);
			Assert.True (menu.MsgBox.activeSelf);
			// The 1 s pause after each press separates the taps so every button gets its own
			// check.
			EngineHost.Advance (1f);
		}
		Assert.Equal (new[] { "Authenticate" }, PlayGamesPlatform.Instance.asked);
		Assert.Null (Application.openedURL);
		// Holding Escape for one 0.02 s step is expected to set quitRequested.
		Input.SetKey (KeyCode.Escape, true);
		EngineHost.Advance (0.02f);
		Assert.True (Application.quitRequested);
	}
}
