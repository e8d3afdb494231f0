/*
 * Connects to Google Play Games through Unity's Social API and sends locally stored progress to
 * it. Start makes PlayGamesPlatform the active Social provider and begins sign-in, so the public
 * GC_ methods reach that platform only when called after Start. GC_ReportAchievementScore reads
 * achievement flags that the game scripts set in PlayerPrefs and reports each one that is set.
 * GC_ReportHighScore posts two leaderboard scores and loads one board. Every callback only writes
 * a status text into mylog.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class _GameCenterManager : MonoBehaviour
{
    IScore[] MyScore;
    GooglePlayGames.PlayGamesPlatform ps;

    /// <summary>
    /// Holds the latest status text; each callback overwrites it, replacing this login placeholder.
    /// </summary>
    string mylog = " Login....";

    void OnGUI()
    {
    }


    void Start()
    {
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        // Activate installs PlayGamesPlatform as Social.Active, which sign-in and every later
        // Social call in this class go through.
        GooglePlayGames.PlayGamesPlatform.Activate();
        AuthenticatePlayer();
    }

    void AuthenticatePlayer()
    {
        // Sign-in is asynchronous; its result arrives later in ProcessAuthentication.
        Social.Active.localUser.Authenticate(ProcessAuthentication);
    }

    /// <summary>
    /// Each flag reads 0 until a scoring script sets it to 1 (GetInt returns 0 for a missing key),
    /// so only unlocked achievements are reported, and they are sent again on every call. The
    /// achievements screen opens as soon as the reports are started, without waiting for their
    /// callbacks.
    /// </summary>
    public void GC_ReportAchievementScore()
    {
        /// Strick for 3 Games...Won...
        if(PlayerPrefs.GetInt("Ach_Striker") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_STRIKER_ID");
        if(PlayerPrefs.GetInt("Ach_StarStriker") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_STAR_STRIKER_ID");
        /// Newbie.... Lose 3 Times....
        if(PlayerPrefs.GetInt("Ach_Newbie") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_NEWBIE_ID");
        /// Elite Player, Winning over 15 Games..
        if(PlayerPrefs.GetInt("Ach_ElitePlayer") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_ELITE_PLAYER_ID");
        /// World Cup Winner...
        if(PlayerPrefs.GetInt("Ach_CupWinner") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_CUP_WINNER_ID");
        if(PlayerPrefs.GetInt("Ach_LegendaryPlayer") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_LEGENDARY_PLAYER_ID");
        if(PlayerPrefs.GetInt("Ach_Trainee") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_TRAINEE_ID");
        if(PlayerPrefs.GetInt("Ach_PenaltyExpert") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_PENALTY_EXPERT_ID");
        ///  Budding Keeper...Save His 1's goal
        if(PlayerPrefs.GetInt("Ach_BuddingKeeper") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_BUDDING_KEEPER_ID");
        /// Super Goalie..Save 5 Goals..
        if(PlayerPrefs.GetInt("Ach_SuperGoalie") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_SUPER_GOALIE_ID");
        if(PlayerPrefs.GetInt("Ach_SuperCoach") > 0)
            SubmitAchievementProgress("YOUR_ACHIEVEMENT_SUPER_COACH_ID");
        GC_ShowAchievement();
    }

    void SubmitAchievementProgress(string MyID)
    {
        // Progress 100 reports the achievement as fully completed.
        Social.ReportProgress(MyID,100, delegate(bool success)
        {
            if (success)
            {
                mylog = "successfully reported Achievement";
            }
            else
            {
                mylog = "Something... wrong on report score";
            }
        });
    }

    public void GC_ReportHighScore()
    {
        // TotalScore grows only in GameMode above 1, in _GameNotification; the int is widened to
        // the long that ReportScore takes.
        long myscore = PlayerPrefs.GetInt("TotalScore");
        Social.ReportScore(myscore, "YOUR_LEADERBOARD_HIGHSCORE_ID", delegate(bool success)
        {
            if (success)
            {
                mylog = "successfully reported";
            }
            else
            {
                mylog = "Something... wrong on report score";
            }
        });

        // These run immediately after ReportScore is started, so the board that is loaded or shown
        // may not yet include the score just sent.
        LeagueScorereport();
        LoadScoreList();
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Casts Social.Active to PlayGamesPlatform to open one board by ID; the cast succeeds only
    /// after Activate in Start has run.
    /// </summary>
    public void GC_ShowLeaderBoard()
    {
          ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_HIGHSCORE_ID");
    }

    public void GC_ShowAchievement()
    {
        Social.ShowAchievementsUI();
    }

    void Update()
    {

    }
    /// <summary>
    /// Receives the sign-in result; a failure only changes the status text and nothing retries.
    /// </summary>
    void ProcessAuthentication(bool success)
    {
        if (success)
        {
            mylog = "successfully authonicated";
        }
        else
        {
            mylog = "fail to authonicate";
        }
    }

    void LeagueScorereport()
    {
        // LeagueScore grows only in GameMode 1 or lower, in _GameNotification.
        long myscore = PlayerPrefs.GetInt("LeagueScore");
        Social.ReportScore(myscore, "YOUR_LEADERBOARD_LEAGUE_ID", delegate(bool success)
        {
            if (success)
            {
                mylog = "successfully reported League Score";
            }
            else
            {
                mylog = "Something... wrong on report score";
            }
        });
    }    

    void LoadScoreList()
    {
        // The callback gets its own score array, and each entry is formatted as one line of user
        // ID, formatted value and date.
        Social.LoadScores("YOUR_LEADERBOARD_LEAGUE_ID", delegate(IScore[] MyScore)
        {
            if (MyScore.Length > 0)
            {
                Debug.Log("Got " + MyScore.Length + " scores");
                mylog = "Leaderboard:\n";
                foreach (IScore MyScoreData in MyScore)
                {
                    mylog += "\t" + MyScoreData.userID + " " + MyScoreData.formattedValue + " " + MyScoreData.date + "\n";
                }
                Debug.Log(mylog);
            }
            else
            {
                Debug.Log("No scores loaded");
                mylog = "No score found" + MyScore.Length;
            }
            // This assignment replaces the text built in either branch, so after a load mylog
            // holds only the count, e.g. "Data from GPL3".
            mylog = "Data from GPL" + MyScore.Length;
        });
    }


}
