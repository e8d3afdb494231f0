/*
 * Registers three scenes by name, the cup match, the celebration and the winner screen, and starts
 * a cup from PlayerPrefs holding a full draw of 32 slots. The matches are played through
 * Match.Regulation, and Next on the game-over screen moves on. The facts follow the round counter,
 * the title and opponent of each round, the rewards and scene changes after the seventh win, the
 * slot range each round draws its opponent from, and which hair piece the last two scenes show.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CupTests
{
	static GameObject[] Hair (GameObject parent)
	{
		return Enumerable.Range (1, 10).Select (i => GamePlayScene.Make ("Hair" + i, parent.transform)).ToArray ();
	}

	/// <summary>The scenes the cup moves through: the cup match, the celebration and the winner screen.</summary>
	static void RegisterCupScenes ()
	{
		EngineHost.RegisterScene ("WorldCup", () => GamePlayScene.Build ());
		EngineHost.RegisterScene ("WorldcupCelebration", () => {
			GameObject party = GamePlayScene.Make ("Celebration", null);
			party.AddComponent<AudioSource> ();
			_WorldCupWinAnimation win = party.AddComponent<_WorldCupWinAnimation> ();
			win.Model_Player_HairStyle = Hair (party);
			win.CroseFadeTransition = EngineHost.Prefab (GamePlayScene.Make ("CroseFadeTransition", null));
		});
		EngineHost.RegisterScene ("EndWorldCup", () => {
			Menus.Camera ();
			GameObject end = GamePlayScene.Make ("Winner", null);
			end.AddComponent<AudioSource> ();
			WorldCupMenuScript menu = end.AddComponent<WorldCupMenuScript> ();
			// The mask 1 << 3 is the bit for layer 3, which the back button is put on.
			menu.mask = 1 << 3;
			menu.WinnerFlag = GamePlayScene.Part ("WinnerFlag", end);
			menu.CoinsText = GamePlayScene.Make ("Coins", end.transform).AddComponent<TextMesh> ();
			menu.ScoreText = GamePlayScene.Make ("Score", end.transform).AddComponent<TextMesh> ();
			menu.HairStyle = Hair (end);
			menu.MatArray = Enumerable.Range (1, 32).Select (i => new Material { name = "Flag" + i }).ToArray ();
			menu.BackButton = Menus.Button ("WorldcupWinBackButton", end);
			menu.BackButton.layer = 3;
		});
	}

	static void StartCup (int own)
	{
		Host.Fresh ();
		RegisterCupScenes ();
		PlayerPrefs.SetInt ("GameMode", 2);
		PlayerPrefs.SetInt ("VersesFlag1Tex", own);
		PlayerPrefs.SetInt ("PlayerName", own);
		PlayerPrefs.SetInt ("PlayerTexture", own);
		for (int i = 0; i < 32; i++)
			PlayerPrefs.SetInt ("VersesPlayer" + i, i == 0 ? own : i < own ? i : i + 1);
		PlayerPrefs.SetInt ("AIName", PlayerPrefs.GetInt ("VersesPlayer1"));
		PlayerPrefs.SetInt ("AITexture", PlayerPrefs.GetInt ("VersesPlayer1"));
		EngineHost.LoadScene ("WorldCup");
		EngineHost.Advance (0.1f);
	}

	/// <summary>Plays the cup match to its end with the given goals, then taps Next on the game-over screen.</summary>
	static void PlayAndNext (int playerGoals, int aiGoals)
	{
		_FoolBallManager fm = GameObject.Find ("_FootBallManager").GetComponent<_FoolBallManager> ();
		Match.Regulation (fm, playerGoals, aiGoals);
		Match.Tap (GameObject.FindWithTag ("gameover").GetComponent<_GameOver> ().BtnNext);
		// The 2.1 s advance lets the next screen or scene take over after Next.
		EngineHost.Advance (2.1f);
	}

	[Fact]
	public void WinningEveryRoundLeadsThroughTheTitlesToTheCelebrationAndTheWinnerScreen ()
	{
		StartCup (5);
		PlayerPrefs.SetInt ("SPECIAL_HAIRSTYLE", 10);
		PlayerPrefs.SetInt ("TotalCoins", 40);
		PlayerPrefs.SetInt ("WinWorldCupCount", 4);
		string[] titles = { "Round2Title", "Round3Title", "Round16Title", "QuarterFinalTitle", "SemiFinalTitle", "FinalTitle" };
		// Each of the first six wins sets RoundName to 1 through 6 and, 1.6 s on, plays that
		// round's title on the versus menu before Ready reloads WorldCup.
		for (int round = 1; round <= 6; round++) {
			PlayAndNext (1, 0);
			Assert.Equal (round, PlayerPrefs.GetInt ("RoundName"));
			GameObject vs = GameObject.Find ("VersesMenu");
			EngineHost.Advance (1.6f);
			Assert.True (GameObject.Find (titles [round - 1]).GetComponent<Animation> ().IsPlaying ("WorldCupTitleIngameBounceInAnim"));
			Assert.Equal ("Flag" + PlayerPrefs.GetInt ("AIName"), vs.GetComponent<WorldCupIngameVersesMenu> ().VersesFlag2.GetComponent<Renderer> ().material.name);
			Host.TapOn (GameObject.FindWithTag ("VersesReady"));
			Assert.Equal ("WorldCup", Application.loadedLevelName);
			EngineHost.Advance (0.1f);
		}
		// The manager is taken before the last match, because the celebration scene follows that
		// match.
		_FoolBallManager fm = GameObject.Find ("_FootBallManager").GetComponent<_FoolBallManager> ();
		PlayAndNext (1, 0);
		Assert.Equal ("WorldcupCelebration", Application.loadedLevelName);
		// The seventh win marks the cup as won, raises WinWorldCupCount from 4 to 5 and grants
		// Legendary Player. Coins go from 40 to 340.
		Assert.Equal (new[] { 1, 5, 1, 340 }, new[] { "Ach_CupWinner", "WinWorldCupCount", "Ach_LegendaryPlayer", "TotalCoins" }.Select (PlayerPrefs.GetInt));
		Assert.Equal ("Legendary Player", fm.AchievementText.text);
		Assert.True (GameObject.Find ("Hair10").activeSelf);
		// The fade prefab appears 6.1 s into the celebration, and a second later the winner screen
		// loads with Flag5 and only the bought Hair10 shown.
		EngineHost.Advance (6.1f);
		Assert.NotNull (GameObject.Find ("CroseFadeTransition(Clone)"));
		EngineHost.Advance (1f);
		Assert.Equal ("EndWorldCup", Application.loadedLevelName);
		EngineHost.Advance (0.1f);
		WorldCupMenuScript winner = GameObject.Find ("Winner").GetComponent<WorldCupMenuScript> ();
		Assert.Equal ("340", winner.CoinsText.text);
		Assert.Equal ("Flag5", winner.WinnerFlag.GetComponent<Renderer> ().material.name);
		Assert.Equal (new[] { "Hair10" }, winner.HairStyle.Where (h => h.activeSelf).Select (h => h.name));
		Menus.Tap (winner.BackButton);
		Assert.Equal ("UI", Application.loadedLevelName);
	}

	[Fact]
	public void EachRoundDrawsItsOpponentFromItsOwnSlotsAndALossGoesHome ()
	{
		StartCup (20);
		WorldCupManager cup = GameObject.Find ("Camera_Main").GetComponent<WorldCupManager> ();
		// Each start method must draw from its own slots: slot 2, slot 3, slots 4 to 7, 8 to 11,
		// 12 to 15 and 16 to 31. Twenty draws per round try the random picks.
		var rounds = new (System.Action start, int round, int first, int last)[] {
			(cup.StartRound1, 1, 2, 2), (cup.StartRound2, 2, 3, 3), (cup.StartRound16, 3, 4, 7),
			(cup.StartQuarterFinalRound, 4, 8, 11), (cup.StartSemiFinalRound, 5, 12, 15), (cup.StartFinalRound, 6, 16, 31)
		};
		foreach (var r in rounds)
			for (int i = 0; i < 20; i++) {
				r.start ();
				Assert.Equal (r.round, PlayerPrefs.GetInt ("RoundName"));
				// Single throws unless exactly one slot in the range holds AIName. The slots hold
				// distinct countries, so a draw from outside the range fails here.
				int slot = Enumerable.Range (r.first, r.last - r.first + 1).Single (s => PlayerPrefs.GetInt ("VersesPlayer" + s) == PlayerPrefs.GetInt ("AIName"));
				Assert.Equal (PlayerPrefs.GetInt ("AIName"), PlayerPrefs.GetInt ("AITexture"));
				Assert.Equal ("Flag" + PlayerPrefs.GetInt ("AIName"), cup.VersesFlag2.GetComponent<Renderer> ().material.name);
				Assert.Equal ("Flag20", cup.VersesFlag1.GetComponent<Renderer> ().material.name);
			}

		StartCup (20);
		// A 0 to 1 loss ends the cup and returns to UI.
		PlayAndNext (0, 1);
		Assert.Equal ("UI", Application.loadedLevelName);
	}

	/// <summary>
	/// Pieces 0 and 1 both show Hair1, and piece n from 1 to 10 shows Hair n on both screens.
	/// </summary>
	[Theory]
	[InlineData (0, "Hair1")]
	[InlineData (1, "Hair1")]
	[InlineData (4, "Hair4")]
	[InlineData (10, "Hair10")]
	public void TheCelebrationAndWinnerScreenShowBoughtHairPieceNAsModelN (int piece, string shown)
	{
		Host.Fresh ();
		RegisterCupScenes ();
		PlayerPrefs.SetInt ("SPECIAL_HAIRSTYLE", piece);
		PlayerPrefs.SetInt ("VersesFlag1Tex", 1);
		EngineHost.LoadScene ("WorldcupCelebration");
		EngineHost.Advance (0.1f);
		Assert.Equal (new[] { shown }, GameObject.Find ("Celebration").GetComponentsInChildren<Transform> ().Select (t => t.gameObject.name).Where (n => n.StartsWith ("Hair")));
		EngineHost.LoadScene ("EndWorldCup");
		EngineHost.Advance (0.1f);
		Assert.Equal (new[] { shown }, GameObject.Find ("Winner").GetComponent<WorldCupMenuScript> ().HairStyle.Where (h => h.activeSelf).Select (h => h.name));
	}
}
