/*
 * Acts as the challenge-mode game-over screen. On Start it sends CallVideoAd to the object tagged
 * adm, sizes its GUI textures to the screen, shows a score of 000 and clears the GoalCount and
 * GoalSaved prefs. Each frame, a click on the home button sends showChartBoost to the object
 * tagged cbm and loads the UI scene. The restart button reloads ChallengeMode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class _CHGameOver : MonoBehaviour {

	// Use this for initialization

    public GUITexture bg;
    public GUITexture GameStatus;
    public Texture2D[] overImg;
    public GUIText TextScoreDisplay;

    public GUITexture BtnHome;
    public GUITexture BtnRestart;
    public GameObject AdColonyManager;

    public GameObject CBManager;

	void Start () {


             AdColonyManager = GameObject.FindWithTag("adm");
        AdColonyManager.SendMessage("CallVideoAd");

        CBManager = GameObject.FindWithTag("cbm");
        
        bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        GameStatus.pixelInset = new Rect(0, 0, Screen.width/2, Screen.height/6);
        // The buttons are squares a sixth of the screen height; a screen 1080 high gives 180
        // pixels.
        BtnHome.pixelInset = new Rect(0, 0, Screen.height / 6, Screen.height / 6);
        BtnRestart.pixelInset = new Rect(0, 0, Screen.height / 6, Screen.height / 6);

        TextScoreDisplay.text = "000";

        PlayerPrefs.SetInt("GoalCount", 0);
        PlayerPrefs.SetInt("GoalSaved",0);

	
	}
	
	// Update is called once per frame
	void Update () {
	
        
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 PT = Input.mousePosition;

            if (BtnHome.HitTest(PT)) {

                // Time scale goes back to 1 because the challenge game over froze it at 0, and a
                // frozen scale would carry into the next scene.
                Time.timeScale = 1;
                CBManager.SendMessage("showChartBoost");
                Application.LoadLevel("UI");
            }

            if (BtnRestart.HitTest(PT))
            {
                Time.timeScale = 1;
                Application.LoadLevel("ChallengeMode");
            }

        }
	}

     IEnumerator NextClickEvent(float timer)
    {
        yield return new WaitForSeconds(timer);
    }



}
