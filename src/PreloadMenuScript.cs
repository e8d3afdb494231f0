/*
 * Runs the startup sequence from timers that all start in the same Start call: the splash appears
 * at 3 seconds, scene 1 begins loading asynchronously at 4, and at 6 the splash is hidden and the
 * loading objects are shown. Once loading is flagged, Update counts mLoadingTimer down from 6.1
 * and steps a flip-book animation by swapping LoadingAnim's texture every tenth of a second. Start
 * also seeds PlayerPrefs defaults on the first run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreloadMenuScript : MonoBehaviour
{
	public GameObject SplashScreen; 				//SplashScreen GameObject
	public GameObject LoadingObjects; 			//Loading Objects GameObject
	public GameObject LoadingAnim;
	/// <summary>
	/// Counts down from 6.1 while isLoading is set; Update maps it to a frame index.
	/// </summary>
	private float mLoadingTimer; 					//Loading Timer
	/// <summary>
	/// Set only by the loading-screen coroutine; gates the frame animation in Update.
	/// </summary>
	private bool isLoading;

	/// <summary>
	/// Frames for LoadingAnim; Update reads indices 1 through 23, so it needs at least 24 entries.
	/// </summary>
	public Texture[] tex;
	void Start()
	{
		//Setting Loading Objects to false for getting a clean start
		LoadingObjects.SetActive(false);
		//Start the Splash
		InitSplashScreen(3f);
		//Start Intro Loading
		InitLoadingScreen(6f);

		LoadingObjects.SetActive(false);
		// The 4 second wait counts from Start, like the 3 and 6 second ones, since all three
		// coroutines begin in this frame.
		StartCoroutine(ShowMainMenu());
		mLoadingTimer = 6.1f;

		// PlayerPrefs.GetInt returns 0 for a missing key, so 0 marks a first run; setting the flag
		// to 1 keeps the defaults below from being applied again.
		int IsFirstPlay = PlayerPrefs.GetInt("IsFirstPlay");
		if(IsFirstPlay == 0)
		{
			PlayerPrefs.SetInt("TotalCoins",100);
			PlayerPrefs.SetInt("IsFirstPlay" , 1);
			PlayerPrefs.SetInt("mySound", 1);
		}
	}
	
	//Go to main menu
	IEnumerator ShowMainMenu()
	{
		yield return new WaitForSeconds(4f); 	//Wait 4 sec during Splash
		Application.LoadLevelAsync (1);
	}
	
	//Show Licence Screen
	void InitLicenceScreen()
	{	
	}
	
	//Initializing Splash Screen
	void InitSplashScreen(float timer)
	{
		StartCoroutine (waitForShowSplashScreen(timer));
	}
	
	void InitLoadingScreen(float timer)
	{
		StartCoroutine (waitForShowLoadingObjectswithAnim(timer));
	}
	
	/// <summary>
	/// Hides the loading objects after the given delay.
	/// </summary>
	void ExitLoadingScreen(float timer)
	{
		StartCoroutine ( waitForExitLoadingObjectswithAnim(timer));
	}
	
	void Update()
	{
		if(isLoading)
		{
			// The decrement stops once the timer reaches zero or below, so it can end slightly
			// negative but then no longer changes.
			if(mLoadingTimer > 0)
			{
				mLoadingTimer -= Time.deltaTime;
			}
			
			// Each 0.1 second band picks one frame: for example 5.65 falls in [5.6, 5.7) and shows
			// tex[5]. Values from 6 to 6.1 show tex[1]; below 3.8 no branch matches and the last
			// frame set stays.
			if(mLoadingTimer >= 6f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[1];
			}
			else if(mLoadingTimer >= 5.9 && mLoadingTimer < 6f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[2];
			}
			else if(mLoadingTimer >= 5.8f && mLoadingTimer < 5.9f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[3];
			}
			else if(mLoadingTimer >= 5.7f && mLoadingTimer < 5.8f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[4];
			}
			else if(mLoadingTimer >= 5.6f && mLoadingTimer < 5.7f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[5];
			}
			else if(mLoadingTimer >= 5.5f && mLoadingTimer < 5.6f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[6];
			}
			else if(mLoadingTimer >= 5.4f && mLoadingTimer < 5.5f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[7];
			}
			else if(mLoadingTimer >= 5.3f && mLoadingTimer < 5.4f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[8];
			}
			else if(mLoadingTimer >= 5.2f && mLoadingTimer < 5.3f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[9];
			}
			else if(mLoadingTimer >= 5.1f && mLoadingTimer < 5.2f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[10];
			}
			else if(mLoadingTimer >= 5f && mLoadingTimer < 5.1f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[11];
			}
			else if(mLoadingTimer >= 4.9f && mLoadingTimer < 5f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[12];
			}
			else if(mLoadingTimer >= 4.8f && mLoadingTimer < 4.9f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[13];
			}
			else if(mLoadingTimer >= 4.7f && mLoadingTimer < 4.8f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[14];
			}
			else if(mLoadingTimer >= 4.6f && mLoadingTimer < 4.7f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[15];
			}
			else if(mLoadingTimer >= 4.5f && mLoadingTimer < 4.6f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[16];
			}
			else if(mLoadingTimer >= 4.4f && mLoadingTimer < 4.5f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[17];
			}
			else if(mLoadingTimer >= 4.3f && mLoadingTimer < 4.4f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[18];
			}
			else if(mLoadingTimer >= 4.2f && mLoadingTimer < 4.3f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[19];
			}
			else if(mLoadingTimer >= 4.1f && mLoadingTimer < 4.2f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[20];
			}
			else if(mLoadingTimer >= 4f && mLoadingTimer < 4.1f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[21];
			}
			else if(mLoadingTimer >= 3.9f && mLoadingTimer < 4f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[22];
			}
			else if(mLoadingTimer >= 3.8f && mLoadingTimer < 3.9f)
			{
				LoadingAnim.GetComponent<Renderer>().material.mainTexture = tex[23];
			}
		}
	}
	
	
	IEnumerator waitForShowSplashScreen(float timer)
	{
		yield return new WaitForSeconds(timer);
		SplashScreen.SetActive(true);
	}
	
	/// <summary>
	/// Swaps the splash for the loading objects and starts the frame animation in Update.
	/// </summary>
	IEnumerator waitForShowLoadingObjectswithAnim(float timer)
	{
		
		yield return new WaitForSeconds(timer);
		SplashScreen.SetActive(false);
		LoadingObjects.SetActive(true);
		isLoading = true;
	}
	
	IEnumerator waitForExitLoadingObjectswithAnim(float timer)
	{
		
		yield return new WaitForSeconds(timer);
		LoadingObjects.SetActive(false);
	}
	
	
}
