/*
 * Runs the Preload scene's start-up on a fresh engine and checks splash timing, first-launch
 * defaults in PlayerPrefs and the menu music. The UI scene is registered as a builder for
 * EngineHost. Launch wires the fields PreloadMenuScript uses, and keeps splash, menu and music in
 * fields so each test can inspect objects created inside the scene builder.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
	GameObject splash, menu;
	AudioSource music;

	/// <summary>The Preload scene at start, and the UI scene's builder for when it is asked for.</summary>
	void Launch ()
	{
		// music and menu are assigned only inside this builder, so the assertions on them come
		// after the UI level has loaded.
		EngineHost.RegisterScene ("UI", () => {
			GameObject manager = GamePlayScene.Make ("Manager", null);
			music = manager.AddComponent<AudioSource> ();
			UIManager ui = manager.AddComponent<UIManager> ();
			ui.MainMenuObject = menu = GamePlayScene.Make ("MainMenu", null);
			ui.StadiumCam = GamePlayScene.Make ("StadiumCam", null);
			ui.Stadium = GamePlayScene.Make ("Stadium", null);
			foreach (GameObject g in new[] { menu, ui.StadiumCam, ui.Stadium })
				g.SetActive (false);
		});
		splash = GamePlayScene.Make ("Splash", null);
		splash.SetActive (false);
		PreloadMenuScript p = GamePlayScene.Make ("Preload", null).AddComponent<PreloadMenuScript> ();
		p.SplashScreen = splash;
		p.LoadingObjects = GamePlayScene.Make ("LoadingObjects", null);
		p.LoadingAnim = GamePlayScene.Make ("LoadingAnim", p.LoadingObjects.transform);
		p.LoadingAnim.AddComponent<Renderer> ().material = new Material ();
		p.tex = GamePlayScene.Art ("Loading", 24);
	}

	[Fact]
	public void FirstLaunchStoresDefaultsShowsTheSplashThenLoadsTheMenuWithMusic ()
	{
		Host.Fresh ();
		Launch ();
		// The splash must still be hidden at 2.9 s and shown by 3.1 s. No level is loaded yet at
		// that point, and "UI" is expected by 4.1 s.
		EngineHost.Advance (2.9f);
		Assert.False (splash.activeSelf);
		EngineHost.Advance (0.2f);
		Assert.True (splash.activeSelf);
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("mySound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("IsFirstPlay"));
		Assert.Null (Application.loadedLevelName);
		EngineHost.Advance (1f);
		Assert.Equal ("UI", Application.loadedLevelName);
		EngineHost.Advance (0.1f);
		Assert.True (menu.activeSelf && GameObject.Find ("Stadium") != null);
		Assert.True (music.isPlaying && music.loop);
	}

	[Fact]
	public void ALaterLaunchKeepsWhatIsStoredAndTheMenuStaysSilentWithSoundOff ()
	{
		Host.Fresh ();
		PlayerPrefs.SetInt ("IsFirstPlay", 1);
		PlayerPrefs.SetInt ("TotalCoins", 40);
		PlayerPrefs.SetInt ("mySound", 0);
		Launch ();
		// 4.2 s covers the splash, the UI load and the 0.1 s after it from the first test. Because
		// IsFirstPlay is already 1, the stored 40 coins and sound 0 must come through unchanged.
		EngineHost.Advance (4.2f);
		Assert.Equal (40, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("mySound"));
		Assert.True (menu.activeSelf);
		Assert.False (music.isPlaying);
	}
}
