/*
 * Initializes the ad SDK in Awake and shows a banner from Start. ShowInter shows an interstitial
 * only while the NOADS pref is below 1.
 */
using UnityEngine;

public class _ApplovinAds : MonoBehaviour {

	// Use this for initialization
	void Awake () {

        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        AppLovin.SetUnityAdListener("GameObject");
        print("Applovin Called");

  }

    void Start()
    {
        ShowBanner();
    }

	
	// Update is called once per frame
	void Update () {
	
	
	}


    public void ShowInter()
    {
        // A missing NOADS key reads as 0, so interstitials show until the pref is set to 1 or
        // more.
        if( PlayerPrefs.GetInt("NOADS") < 1 )
        AppLovin.ShowInterstitial();
    }


    public void ShowBanner()
    {
        AppLovin.SetAdPosition(-10000f, -50000f);
        AppLovin.ShowAd();
    }



}
