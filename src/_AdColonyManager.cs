/*
 * Configures AdColony on start with an app id, a zone list and a finish callback. A video ad for a
 * zone plays only if one is available.
 */
using UnityEngine;

public class _AdColonyManager : MonoBehaviour {
	private bool isVideoLoaded =false;
	void Start () {
		Initialize ();
	}
	
	void Update () {
		
	}

	public void CallVideoAd()
	{

		PlayAVideo ("YOUR_ADCOLONY_ZONE_ID");
	}

	  
	public void Initialize(){
		
		// The callback is assigned before Configure, so it is in place for any video shown later.
		AdColony.OnVideoFinished = OnVideoFinished ; 

		//Configuration : 1.0 , store :google

				AdColony.Configure("version:1.0,store:google","YOUR_ADCOLONY_APP_ID",
		                   new string[]{"YOUR_ADCOLONY_ZONE_ID","YOUR_ADCOLONY_ZONE_ID"
		                   				,"YOUR_ADCOLONY_ZONE_ID"});

	
	}
	public void PlayAVideo(string zoneID)
	{
		if (AdColony.IsVideoAvailable (zoneID)) {
						isVideoLoaded = false;
						Debug.Log ("Play AdColony Video");
						AdColony.ShowVideoAd (zoneID);
				} else {
						Debug.Log ("Video Not Available");
				}

	}


	void OnVideoFinished(bool ad_was_shown)
	{
		Debug.Log ("On Video Finished");
	}


	}
