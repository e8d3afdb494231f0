/*
 * Builds the mode-selection screen with Build(coins, unlocked), each call starting a fresh Menus
 * scene. It then presses buttons and checks which object becomes active and how TotalCoins,
 * WorldCupUnlocked and GameMode change. The first test also covers SingleMultiSelectMenu in its
 * own scene. The cup rules checked are a 500-coin unlock and, once unlocked, a 100-coin charge per
 * play, each refused below its price.
 */
using UnityEngine;
using Xunit;

public class ModeTests
{
	ModeSelection modes;
	GameObject countrySelect;

	/// <summary>
	/// Coins and the unlock flag are stored before ModeSelection is added and the engine advanced,
	/// so they are in place for its first frames.
	/// </summary>
	void Build (int coins, int unlocked = 0)
	{
		Menus.Start ();
		PlayerPrefs.SetInt ("TotalCoins", coins);
		PlayerPrefs.SetInt ("WorldCupUnlocked", unlocked);
		GameObject root = GamePlayScene.Make ("ModeSelect", null);
		root.AddComponent<AudioSource> ();
		modes = root.AddComponent<ModeSelection> ();
		modes.LeagueModeButton = Menus.Button ("LeagueModeButton", root);
		modes.WorldCupModeButton = Menus.Button ("WorldCupModeButton", root);
		modes.WorldCupLockButton = Menus.Button ("WorldCupLock", root);
		modes.ChallangeModeButton = Menus.Button ("ChallangeModeButton", root);
		// The tag is kept exactly as spelled, because Menus.Button gives each button its tag as
		// both name and tag.
		modes.ModeSelectionBackButton = Menus.Button ("ModeSelectionBackButtontn", root);
		modes.MsgBox = GamePlayScene.Make ("MsgBox", root.transform);
		modes.WorldCupYesButton = Menus.Button ("YesBtn", modes.MsgBox);
		modes.WorldCupNoButton = Menus.Button ("NoBtn", modes.MsgBox);
		modes.WorldCupOkButton = Menus.Button ("OkBtn", modes.MsgBox);
		modes.NoCoinsText = GamePlayScene.Make ("NoCoins", modes.MsgBox.transform).AddComponent<TextMesh> ();
		modes.ConfirmText = GamePlayScene.Make ("Confirm", modes.MsgBox.transform).AddComponent<TextMesh> ();
		modes.MsgBox.SetActive (false);
		modes.WorldcupInfoMessage = GamePlayScene.Make ("WorldcupInfo", root.transform);
		// No field holds this button, so the test finds it only through its "wok" tag.
		Menus.Button ("wok", modes.WorldcupInfoMessage);
		modes.CoinsShortMessage = GamePlayScene.Make ("CoinsShort", root.transform);
		modes.CoinsShortMessageWC = GamePlayScene.Make ("CoinsShortWC", root.transform);
		modes.CoinsShortMessageWC.SetActive (false);
		modes.CHModeOptions = GamePlayScene.Part ("CHModeOptions", null);
		modes.CHModeOptions.AddComponent<AudioSource> ();
		_HandleCHMenu ch = modes.CHModeOptions.AddComponent<_HandleCHMenu> ();
		// 1 << 3 is 8, the single bit for layer 3, and the chplay and chback buttons are put on
		// layer 3 below.
		ch.lm = 1 << 3;
		ch.ModeSelectObj = root;
		ch.LogoObj = GamePlayScene.Make ("Logo", null);
		Menus.Button ("chplay", modes.CHModeOptions).layer = 3;
		Menus.Button ("chback", modes.CHModeOptions).layer = 3;
		modes.CHModeOptions.SetActive (false);
		modes.MenuBG = GamePlayScene.Make ("MenuBG", null);
		modes.CoinsText = GamePlayScene.Text ("Coins", root.transform);
		modes.CoinsBg = GamePlayScene.Gui ("CoinsBg", root.transform, 0, 0);
		countrySelect = modes.CountrySelectObject = GamePlayScene.Make ("CountrySelect", null);
		countrySelect.SetActive (false);
		modes.SingleMultiObject = GamePlayScene.Make ("SingleMulti", null);
		modes.SingleMultiObject.SetActive (false);
		// The 1.6 s advance lets the screen's start-up finish before the first press.
		EngineHost.Advance (1.6f);
	}

	static GameObject Tagged (string tag)
	{
		return GameObject.FindWithTag (tag);
	}

	[Fact]
	public void SinglePlayerOpensModesAndLeagueChallengeAndBackGoWhereTheySay ()
	{
		Menus.Start ();
		GameObject root = GamePlayScene.Make ("SingleMulti", null);
		SingleMultiSelectMenu single = root.AddComponent<SingleMultiSelectMenu> ();
		single.SinglePlayerButton = Menus.Button ("SinglePlayerButton", root);
		single.MultiPlayerButton = Menus.Button ("MultiPlayerButton", root);
		single.SingleMultiBackButton = Menus.Button ("SingleMultiBackButton", root);
		single.ModeSelectObject = GamePlayScene.Make ("Modes", null);
		single.ModeSelectObject.SetActive (false);
		single.MainMenuObject = GamePlayScene.Make ("Main", null);
		single.MainMenuObject.SetActive (false);
		EngineHost.Advance (0.1f);
		// ModeSelectObject is expected to be on right after the press, and the SingleMulti root
		// off 1 s later.
		Menus.Press (single.SinglePlayerButton);
		Assert.True (single.ModeSelectObject.activeSelf);
		EngineHost.Advance (1f);
		Assert.False (root.activeSelf);

		Build (0);
		Menus.Press (modes.LeagueModeButton, 1.6f);
		Assert.Equal (1, PlayerPrefs.GetInt ("GameMode"));
		Assert.True (countrySelect.activeSelf);

		Build (0);
		Menus.Press (modes.ChallangeModeButton);
		Assert.True (modes.CHModeOptions.activeSelf);
		Menus.Press (Tagged ("chplay"), 1.1f);
		Assert.Equal ("ChallengeMode", Application.loadedLevelName);

		Build (0);
		// The 1.1 s wait lets the challenge options open before chback is pressed. Back must hide
		// them and leave ModeSelection active.
		Menus.Press (modes.ChallangeModeButton, 1.1f);
		Menus.Press (Tagged ("chback"), 0.1f);
		Assert.False (modes.CHModeOptions.activeSelf);
		Assert.True (modes.gameObject.activeSelf);

		Build (0);
		Menus.Press (modes.ModeSelectionBackButton);
		Assert.True (modes.SingleMultiObject.activeSelf);
	}

	[Fact]
	public void UnlockingTheCupCosts500AndIsRefusedWithFewerCoins ()
	{
		// 499 coins, one short of 500, must show CoinsShortMessage and keep the confirm box
		// closed.
		Build (499);
		Assert.True (modes.WorldCupLockButton.activeSelf);
		Menus.Press (modes.WorldCupLockButton);
		Assert.True (modes.CoinsShortMessage.activeSelf);
		Assert.False (modes.MsgBox.activeSelf);

		// 650 coins minus the 500 unlock leave 150. The cup is marked unlocked, GameMode becomes 2
		// and country selection opens.
		Build (650);
		Menus.Press (modes.WorldCupLockButton);
		Assert.True (modes.MsgBox.activeSelf && modes.ConfirmText.gameObject.activeSelf);
		Menus.Press (Tagged ("YesBtn"), 1.1f);
		Assert.Equal (150, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("WorldCupUnlocked"));
		Assert.Equal (2, PlayerPrefs.GetInt ("GameMode"));
		Assert.True (countrySelect.activeSelf);
	}

	[Fact]
	public void AnUnlockedCupCosts100APlayAndShowsTheShortMessageWithFewer ()
	{
		// With the cup unlocked, 99 coins are below the 100 play price and must show
		// CoinsShortMessageWC. 250 coins leave 150 after confirming.
		Build (99, 1);
		Menus.Press (modes.WorldCupModeButton);
		Assert.True (modes.CoinsShortMessageWC.activeSelf);
		Assert.False (modes.WorldcupInfoMessage.activeSelf);

		Build (250, 1);
		Menus.Press (modes.WorldCupModeButton);
		Assert.True (modes.WorldcupInfoMessage.activeSelf);
		Menus.Press (Tagged ("wok"), 1.1f);
		Assert.Equal (150, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (2, PlayerPrefs.GetInt ("GameMode"));
		Assert.True (countrySelect.activeSelf);
	}
}
