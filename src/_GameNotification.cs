/*
 * Reacts once to the outcome of a single kick and then removes itself. Awake reads the running
 * match totals and places an effect point under the goalkeeper. Start reads the turn and HitIndex
 * from _FoolBallManager to choose the camera, effects, message, sound and face animation. Some
 * outcomes add to persistent counters, scores, points and coins in PlayerPrefs, which _GameOver
 * later shows or resets, and can unlock an achievement. The object destroys itself six seconds
 * after Start.
 */
using UnityEngine;
using System.Collections;

public class _GameNotification : MonoBehaviour {

    public GameMessanger GM;
    public _FoolBallManager fm;
    /// <summary>
    /// Express is turned into a string with ToString and passed to ExpressionAnimation, so these
    /// member names are the exact values sent.
    /// </summary>
    enum Expression
    {
        HappyGK, SadGK, HappyPlayer, SadPlayer
    };
    /// <summary>
    /// Stays at its default HappyGK when HitIndex is 4 or lies outside 1 to 4, because those paths
    /// never assign it.
    /// </summary>
    Expression Express;
    public AudioClip GoalMissSound, GoalSavedSound,GoalSound;
    float fadeTime;
    bool isLoaded;
    public GameObject ShockWave, GoalWave;
    Vector3 GKeeper;
    int CurrentGold;
    int CurrentPoints;
    bool isNoNeedcamera;
    void Awake()
    {
        // These per-match totals are the ones _GameOver shows in its earnings message.
        CurrentGold = PlayerPrefs.GetInt("CurrentGold");
        CurrentPoints = PlayerPrefs.GetInt("CurrentPoints");
        // Needs an object tagged shockwave in the scene; its x and z are kept, and y is fixed at
        // -1.6 as the height where the shock wave spawns.
        GKeeper = GameObject.FindGameObjectWithTag("shockwave").transform.position;
        GKeeper = new Vector3(GKeeper.x, -1.6f, GKeeper.z);
    }

	void Start () {
        isLoaded = true;
        fm = GameObject.Find("_FootBallManager").GetComponent<_FoolBallManager>();        
        GM = GameObject.FindGameObjectWithTag("GM").GetComponent<GameMessanger>();
        // On this turn the outcomes are counted as saves in GoalSaved; on the other turn, goals
        // are counted in GoalCount.
        if (fm.IsPlayerTurn)
        {
            switch (fm.HitIndex)
            {
                // Case 1 is the only outcome on this turn that pays out: 100 score, 100 points and
                // 5 coins, along with the shock wave effect.
                case 1:
                    fm.ExpressionCamera(2);
                    Instantiate(ShockWave,GKeeper, Quaternion.identity);
                   
                    // _GameOver zeroes GoalSaved at match end, so the checks below count saves
                    // within one match. Each check fires only on its exact count and only once,
                    // because its flag stays at 1. Example: a save that raises GoalSaved from 4 to
                    // 5 while Ach_SuperGoalie is still 0 sets that flag and shows achievement 10.
                    int SavedTotal = PlayerPrefs.GetInt("GoalSaved");
                    PlayerPrefs.SetInt("GoalSaved", SavedTotal + 1);

                    if (PlayerPrefs.GetInt("GoalSaved") == 1 && PlayerPrefs.GetInt("Ach_BuddingKeeper") == 0)
                    {
                        PlayerPrefs.SetInt("Ach_BuddingKeeper", 1);
                        fm.ShowAchievement(9);
                    }
                    if (PlayerPrefs.GetInt("GoalSaved") == 5 && PlayerPrefs.GetInt("Ach_SuperGoalie") == 0)
                    {
                        PlayerPrefs.SetInt("Ach_SuperGoalie", 1);
                        fm.ShowAchievement(10);
                    }
                    
                    // GameMode above 1 sends the score to TotalScore, and any other mode sends it
                    // to LeagueScore; these are the two values _GameCenterManager reports.
                    if (PlayerPrefs.GetInt("GameMode") > 1)
                    {
                        int TotalScore = PlayerPrefs.GetInt("TotalScore");
                        PlayerPrefs.SetInt("TotalScore", TotalScore + 100);
                    }
                    else
                    {
                        int TotalScore = PlayerPrefs.GetInt("LeagueScore");
                        PlayerPrefs.SetInt("LeagueScore", TotalScore + 100);
                    }
                    CurrentPoints += 100;
                    PlayerPrefs.SetInt("CurrentPoints", CurrentPoints);
                    CurrentGold += 5;
                    PlayerPrefs.SetInt("CurrentGold", CurrentGold);
                    int TotalCoin = PlayerPrefs.GetInt("TotalCoins");
                    PlayerPrefs.SetInt("TotalCoins", TotalCoin + 5);                    
                    GM.GK_Saved_Message();
                    Express = Expression.HappyGK;
                    if (PlayerPrefs.GetInt("mySound") == 1)
                    {
                        GetComponent<AudioSource>().PlayOneShot(GoalSavedSound);
                    }
                break;
                // Case 2 plays the same save message and sound as case 1, but awards nothing and
                // counts no save.
                case 2:
                    fm.ExpressionCamera(2);
                    GM.GK_Saved_Message();
                    Express = Expression.HappyGK;
                    if (PlayerPrefs.GetInt("mySound") == 1)
                    {
                        GetComponent<AudioSource>().PlayOneShot(GoalSavedSound);
                    }
                break;
                // Case 3 shows the goal wave and the fail message and changes no stored total.
                case 3:
                     fm.ExpressionCamera(2);
                    Instantiate(GoalWave);
                    GM.GK_Fail_Message();
                    Express = Expression.SadGK;
                    if (PlayerPrefs.GetInt("mySound") == 1)
                    {
                        GetComponent<AudioSource>().PlayOneShot(GoalMissSound);
                    }
                break;
                // Case 4 only shows a time-out message, with no camera change, sound or Express
                // assignment.
                case 4:
                    GM.GK_TimeOut_Message();
                break;
            }
        }
        else
        {
            switch (fm.HitIndex)
            {
                // Case 1 here shows the shock wave at the keeper point and the player fail
                // message, and awards nothing.
                case 1:               

                   Instantiate(ShockWave, GKeeper, Quaternion.identity);

                    Express = Expression.SadPlayer;
                    if (PlayerPrefs.GetInt("mySound") == 1)
                    {
                        GetComponent<AudioSource>().PlayOneShot(GoalMissSound);
                    }
                    fm.ExpressionCamera(1);
                    GM.P_Fail_Message();
                    isNoNeedcamera = true;
                break;
                case 2:                    
                    Express = Expression.SadPlayer;
                    fm.ExpressionCamera(1);
                    if (PlayerPrefs.GetInt("mySound") == 1)
                    {
                        GetComponent<AudioSource>().PlayOneShot(GoalMissSound);
                    }
                    GM.P_Missed_Message();                   
                break;
                // Case 3 pays double the save reward: 200 score, 200 points and 10 coins. As with
                // saves, Trainee unlocks at the first goal of a match and PenaltyExpert exactly at
                // the fifth, e.g. when GoalCount goes from 4 to 5.
                case 3:
                     isNoNeedcamera = true;
                     Instantiate(GoalWave);
                    int GoalCount = PlayerPrefs.GetInt("GoalCount");
                    PlayerPrefs.SetInt("GoalCount", GoalCount + 1);

                    if (PlayerPrefs.GetInt("GoalCount") == 1 && PlayerPrefs.GetInt("Ach_Trainee") == 0)
                    {
                        PlayerPrefs.SetInt("Ach_Trainee", 1);
                        fm.ShowAchievement(7);
                    }
                    if (PlayerPrefs.GetInt("GoalCount") == 5 && PlayerPrefs.GetInt("Ach_PenaltyExpert") == 0)
                    {
                        PlayerPrefs.SetInt("Ach_PenaltyExpert", 1);
                        fm.ShowAchievement(8);
                    }

                    if (PlayerPrefs.GetInt("GameMode") > 1)
                    {
                        int TotalScore = PlayerPrefs.GetInt("TotalScore");
                        PlayerPrefs.SetInt("TotalScore", TotalScore + 200);
                    }
                    else
                    {
                        int TotalScore = PlayerPrefs.GetInt("LeagueScore");
                        PlayerPrefs.SetInt("LeagueScore", TotalScore + 200);
                    }
                    int TotalCoin = PlayerPrefs.GetInt("TotalCoins");
                    PlayerPrefs.SetInt("TotalCoins", TotalCoin + 10);
                    CurrentPoints += 200;
                    PlayerPrefs.SetInt("CurrentPoints", CurrentPoints);
                    CurrentGold += 10;
                    PlayerPrefs.SetInt("CurrentGold", CurrentGold);
                    GM.P_Goal_Message();
                    Express = Expression.HappyPlayer;
                    if (PlayerPrefs.GetInt("mySound") == 1)
                    {
                        GetComponent<AudioSource>().PlayOneShot(GoalSound);
                    }                   
                break;
                case 4:
                    GM.P_TimeOut_Message();
                break;
            }
        }
        // Runs for every outcome, time-outs included, using whatever value Express holds.
        fm.ExpressionAnimation(Express.ToString());

        // Destroying the object earlier would cut off the one-shot sound played from its
        // AudioSource.
        Destroy(this.gameObject, 6f);
    }

    IEnumerator WaitForParticle(float tm, Vector3 pos)
    {
        yield return new WaitForSeconds(tm);
    }
	// Update is called once per frame
	void Update () {	
	}
}
