using UnityEngine;
using Xunit;

public class SmallScreenTests
{
	[Fact]
	public void OkClosesTheBoxGoLoadsTheMenuIMakesABallAndSpacePressesArePrinted ()
	{
		Menus.Start ();
		GameObject box = GamePlayScene.Make ("NoConnection", null);
		box.AddComponent<NoConnection> ();
		GameObject ok = Menus.Button ("OkBtn");
		GameObject menu = GamePlayScene.Make ("TempMenu", null);
		menu.AddComponent<AudioSource> ();
		TempMenu temp = menu.AddComponent<TempMenu> ();
		temp.bg = GamePlayScene.Gui ("bg", null, 0, 0);
		temp.Go = GamePlayScene.Gui ("Go", null, 0.8f, 0.8f);
		// Go is anchored at 0.8 of the screen with a 100 by 100 inset, so the final tap at 0.8 of
		// each side plus 50 pixels lands in its middle.
		temp.Go.pixelInset = new Rect (0, 0, 100, 100);
		ReloadMyLevel reload = GamePlayScene.Make ("Reload", null).AddComponent<ReloadMyLevel> ();
		reload.reload = GamePlayScene.Gui ("reload", null, 0, 0);
		reload.Ball = EngineHost.Prefab (GamePlayScene.Make ("Ball", null));
		GamePlayScene.Make ("Logic", null).AddComponent<LogicTest> ();
		// One frame lets every component start before any input arrives.
		EngineHost.Advance (0.02f);

		Host.TapOn (ok);
		Assert.False (box.activeSelf);

		Input.SetKey (KeyCode.I, true);
		EngineHost.Advance (0.02f);
		Input.SetKey (KeyCode.I, false);
		Assert.NotNull (GameObject.Find ("Ball(Clone)"));

		// The log must be empty here so that the expected sequence below comes only from the Space
		// presses.
		Assert.Empty (Debug.logs);
		for (int i = 0; i < 3; i++) {
			Input.SetKey (KeyCode.Space, true);
			EngineHost.Advance (0.02f);
			Input.SetKey (KeyCode.Space, false);
			EngineHost.Advance (0.02f);
		}
		// Three presses give six lines: each count appears twice, and counts above one use the
		// plural.
		Assert.Equal (new[] { " I am getting 1 hit", " I am getting 1 hit", " I am getting 2 hits", " I am getting 2 hits", " I am getting 3 hits", " I am getting 3 hits" }, Debug.logs);

		GamePlayScene.Tap (new Vector2 (0.8f * Screen.width + 50, 0.8f * Screen.height + 50));
		Assert.Equal ("UI", Application.loadedLevelName);
	}
}
