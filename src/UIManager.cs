/*
 * Brings up the menu scene at startup: Start runs the ShowMainMenu coroutine, which activates the
 * main menu, stadium camera and stadium, then starts or stops this object's AudioSource according
 * to the saved sound setting.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour {

	public GameObject LicenceScreen;
	public GameObject LoadingObjects;
	public GameObject LoadingAnim;
	public GameObject MainMenuObject;
	
	public GameObject StadiumCam;
	public GameObject Stadium;
	
	private float mLoadingTimer;
	private bool isLoading;



	// Use this for initialization
	void Start () 
	{
		StartCoroutine(ShowMainMenu());
		
	}
	
	private IEnumerator ShowMainMenu ()
	{
		yield return new WaitForSeconds(0f);
		
		MainMenuObject.SetActive(true);
		StadiumCam.SetActive(true);
		Stadium.SetActive(true);

        //Play Menu BG Music.
        PlayMenuBGSound();
    }

    public Texture[] tex;
    public void PlayMenuBGSound()
    {
        // Only a stored value of exactly 1 turns the music on; a missing key reads as
        // PlayerPrefs.GetInt's default of 0, so the music stays off.
        if (PlayerPrefs.GetInt("mySound") ==1)
        {
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = true;
        }
        else
        {
            GetComponent<AudioSource>().loop = false;
            GetComponent<AudioSource>().Stop();
        }

    }

    // Update is called once per frame
    void Update () 
	{
		
	}	
}
