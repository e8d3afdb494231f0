/*
 * Checks the online-service screens and managers: the achievements and leaderboard screens, the
 * games-service manager, and the ad and analytics components. Each test builds its objects,
 * advances simulated time and compares the calls recorded by the social platform, the ad SDKs and
 * analytics against exact sequences, so order is tested as well as content. The PlayGamesPlatform
 * and ad recorders are static, so they are cleared before the calls compared against them. Parts
 * and Board are shared builders: Parts makes numbered child parts, and Board a fully wired
 * leaderboard screen with its camera at height 5.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class ServiceTests
{
	static GameObject[] Parts (string name, int count, GameObject parent)
	{
		// Parts are named name0 up to name followed by count minus 1; the achievement screen gets
		// three of each row element.
		return Enumerable.Range (0, count).Select (i => GamePlayScene.Part (name + i, parent)).ToArray ();
	}

	[Fact]
	public void TheAchievementScreenAnimatesInScrollsWithinItsBoundsAndGoesBack ()
	{
		Camera cam = Menus.Start ();
		GameObject root = GamePlayScene.Make ("Achievements", null);
		AchievementScript ach = root.AddComponent<AchievementScript> ();
		ach.AchCamera = cam;
		ach.AchievementCam = GamePlayScene.Make ("AchCam", null);
		ach.AchTitle = GamePlayScene.Part ("AchTitle", root);
		ach.AchBackButton = Menus.Button ("AchievementBackButton", root);
		ach.AchievementBgObject = Parts ("Bg", 3, root);
		ach.AchievementFbBtn = Parts ("Fb", 3, root);
		ach.AchievementTwitterBtn = Parts ("Tw", 3, root);
		ach.AchievementInfoTxt = Parts ("Info", 3, root);
		ach.AchievementCoinObj = Parts ("Coin", 3, root);
		ach.AchievementIconObj = Parts ("Icon", 3, root);
		ach.MenuLogo = GamePlayScene.Make ("Logo", null);
		ach.MainMenu = GamePlayScene.Make ("MainMenu", null);
		ach.MainMenu.SetActive (false);
		// After 2.1 s the intro has run: the menu logo is hidden and every row background is
		// playing AchBgIn.
		EngineHost.Advance (2.1f);
		Assert.False (ach.MenuLogo.activeSelf);
		Assert.All (ach.AchievementBgObject, b => Assert.True (b.GetComponent<Animation> ().IsPlaying ("AchBgIn")));
		// Swiping up from y 200 to 600 in four steps leaves the camera at y -1.51, so the scroll
		// is held at that value.
		GamePlayScene.Swipe (new Vector2 (640, 200), new Vector2 (640, 600), 4);
		Assert.Equal (-1.51f, cam.transform.position.y);
		// Pressing back and waiting 1.6 s brings back the main menu and logo and hides the
		// achievements root.
		Menus.Press (ach.AchBackButton, 1.6f);
		Assert.True (ach.MainMenu.activeSelf && ach.MenuLogo.activeSelf);
		Assert.False (root.activeSelf);
	}

	/// <summary>The leaderboard screen, its text rows tagged "row" and their backgrounds "rowbg".</summary>
	static LeaderboardScript Board ()
	{
		Camera cam = Menus.Start ();
		// The camera starts at height 5 so that the scroll check measures from a known point.
		cam.transform.position = new Vector3 (0, 5, 0);
		GameObject root = GamePlayScene.Make ("Leaderboard", null);
		LeaderboardScript board = root.AddComponent<LeaderboardScript> ();
		board.LeaderboardCamera = cam;
		board.LeaderboardCam = GamePlayScene.Make ("BoardCam", null);
		board.LeaderboardTitle = GamePlayScene.Part ("Title", root);
		board.LeaderboardHeaderBg = GamePlayScene.Part ("Header", root);
		board.LeaderboardMyRankBtn = GamePlayScene.Part ("MyRank", root);
		board.LeaderboardBackButton = Menus.Button ("AchievementBackButton", root);
		// The row text and row background prefabs are tagged row and rowbg so that every copy the
		// board makes can be found by tag.
		board.LeaderBoardTextPrefab = EngineHost.Prefab (GamePlayScene.Part ("RowText", null));
		board.LeaderBoardTextPrefab.tag = "row";
		board.LeaderBoardRowBGPrefab = EngineHost.Prefab (GamePlayScene.Part ("RowBg", null));
		board.LeaderBoardRowBGPrefab.tag = "rowbg";
		// Text rows are laid out from x -3 and their backgrounds from x 3, both at depth 20.
		board.TextPosition = GamePlayScene.Make ("TextPos", null, null, -3, 0, 20);
		board.RowBgPosition = GamePlayScene.Make ("RowPos", null, null, 3, 0, 20);
		board.MenuLogo = GamePlayScene.Make ("Logo", null);
		board.MainMenu = GamePlayScene.Make ("MainMenu", null);
		board.MainMenu.SetActive (false);
		return board;
	}

	[Fact]
	public void TheLeaderboardSignsInReportsShowsAndLaysOutItsRows ()
	{
		LeaderboardScript board = Board ();
		Camera cam = board.LeaderboardCamera;
		EngineHost.Advance (2.1f);
		// Here the active social platform is the local one: after 2.1 s it is signed in, holds a
		// score of 100 on Leaderboard01 and has been asked to show the leaderboard.
		Local local = (Local)Social.Active;
		Assert.True (local.authenticated);
		Assert.Equal (100, local.scores.Single (s => s.leaderboardID == "Leaderboard01").value);
		Assert.Contains ("leaderboard", local.shown);
		GameObject[] rows = GameObject.FindGameObjectsWithTag ("row");
		// Ten rows are placed one unit apart from y 0 down to -9, each background at the same
		// height as its text, and every row is playing AchTextIn.
		Assert.Equal (new[] { 0f, -1, -2, -3, -4, -5, -6, -7, -8, -9 }, rows.Select (r => r.transform.position.y));
		Assert.Equal (rows.Select (r => r.transform.position.y), GameObject.FindGameObjectsWithTag ("rowbg").Select (r => r.transform.position.y));
		Assert.All (rows, r => Assert.True (r.GetComponent<Animation> ().IsPlaying ("AchTextIn")));
		// Swiping down from y 600 to 100 moves the camera from 5 up to 7.75.
		GamePlayScene.Swipe (new Vector2 (640, 600), new Vector2 (640, 100), 4);
		Assert.Equal (7.75f, cam.transform.position.y);
		Menus.Press (board.LeaderboardBackButton, 1.6f);
		Assert.True (board.MainMenu.activeSelf);
		Assert.False (board.gameObject.activeSelf);

		// A second board is built after Play Games is activated; with that platform active, the
		// screen asks only to authenticate and to create the leaderboard.
		Board ();
		PlayGamesPlatform.Instance.asked.Clear ();
		PlayGamesPlatform.Activate ();
		EngineHost.Advance (0.1f);
		Assert.Equal (new[] { "Authenticate", "CreateLeaderboard" }, PlayGamesPlatform.Instance.asked);
	}

	[Fact]
	public void TheGamesServiceSignsInThroughPlayGamesAndReportsOnlySetAchievementsAndBothScores ()
	{
		Host.Fresh ();
		PlayGamesPlatform.Instance.asked.Clear ();
		// Within one frame the manager makes PlayGamesPlatform the active social platform and
		// turns its debug log on.
		_GameCenterManager gc = GamePlayScene.Make ("GC", null).AddComponent<_GameCenterManager> ();
		EngineHost.Advance (0.02f);
		Assert.Same (PlayGamesPlatform.Instance, Social.Active);
		Assert.True (PlayGamesPlatform.DebugLogEnabled);
		// Only Trainee and CupWinner are set, so progress 100 is expected for just those two, cup
		// winner first, before the achievements UI is shown.
		PlayerPrefs.SetInt ("Ach_Trainee", 1);
		PlayerPrefs.SetInt ("Ach_CupWinner", 1);
		// TotalScore goes to the high-score board and LeagueScore to the league board, then league
		// scores are loaded and the UI is shown; GC_ShowLeaderBoard adds one more show call that
		// names the high-score board.
		PlayerPrefs.SetInt ("TotalScore", 1200);
		PlayerPrefs.SetInt ("LeagueScore", 800);
		gc.GC_ReportAchievementScore ();
		gc.GC_ReportHighScore ();
		gc.GC_ShowLeaderBoard ();
		Assert.Equal (new[] {
			"Authenticate",
			"ReportProgress YOUR_ACHIEVEMENT_CUP_WINNER_ID 100", "ReportProgress YOUR_ACHIEVEMENT_TRAINEE_ID 100", "ShowAchievementsUI",
			"ReportScore 1200 YOUR_LEADERBOARD_HIGHSCORE_ID", "ReportScore 800 YOUR_LEADERBOARD_LEAGUE_ID", "LoadScores YOUR_LEADERBOARD_LEAGUE_ID", "ShowLeaderboardUI",
			"ShowLeaderboardUI YOUR_LEADERBOARD_HIGHSCORE_ID"
		}, PlayGamesPlatform.Instance.asked);
	}

	[Fact]
	public void AdsAreAskedForAsWrittenAndAnalyticsLogTheScreenAndTiming ()
	{
		Host.Fresh ();
		AdColony.asked.Clear ();
		AppLovin.asked.Clear ();
		RevMob.asked.Clear ();
		GameObject go = GamePlayScene.Make ("Ads", null);
		// All four components share one object and start in one 0.02 s advance, after which each
		// recorder holds its full start-up sequence, including two full-screen creations for
		// RevMob.
		_AdColonyManager colony = go.AddComponent<_AdColonyManager> ();
		_ApplovinAds lovin = go.AddComponent<_ApplovinAds> ();
		go.AddComponent<RevMobSampleAppCSharp> ();
		GoogleAnalytics analytics = go.AddComponent<GoogleAnalytics> ();
		analytics.googleAnalytics = go.AddComponent<GoogleAnalyticsV3> ();
		EngineHost.Advance (0.02f);
		Assert.Equal (new[] { "Configure YOUR_ADCOLONY_APP_ID" }, AdColony.asked);
		Assert.NotNull (AdColony.OnVideoFinished);
		Assert.Equal (new[] { "SetSdkKey", "InitializeSdk", "SetUnityAdListener", "SetAdPosition", "ShowAd" }, AppLovin.asked);
		Assert.Equal (new[] { "Start Ads", "CreateFullscreen", "CreateFullscreen", "Show" }, RevMob.asked);
		Assert.Equal (new[] { "screen Main Menu", "timing First load" }, analytics.googleAnalytics.logged);

		// With no video ready, CallVideoAd logs Video Not Available and doesn't ask to show the
		// zone's ad.
		colony.CallVideoAd ();
		Assert.DoesNotContain ("ShowVideoAd YOUR_ADCOLONY_ZONE_ID", AdColony.asked);
		Assert.Contains ("Video Not Available", Debug.logs);
		lovin.ShowInter ();
		Assert.Equal ("ShowInterstitial", AppLovin.asked.Last ());
		// Once NOADS is 1, ShowInter adds no call, as the unchanged count of AppLovin calls shows.
		PlayerPrefs.SetInt ("NOADS", 1);
		int asked = AppLovin.asked.Count;
		lovin.ShowInter ();
		Assert.Equal (asked, AppLovin.asked.Count);
	}
}
