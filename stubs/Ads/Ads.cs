// Stand-ins for the ad plug-ins the game calls: AdColony, AppLovin, RevMob, Chartboost's
// ChartboostExample component and Google Mobile Ads (AdSize, AdRequest, GoogleMobileAdsScript).
// Ad services are not rebuilt: each records what was asked and answers as a device without the
// service would (no video is ever available).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public static Action<bool> OnVideoFinished;
	public static List<string> asked = new List<string> ();

	public static void Configure (string appVersion, string appId, string[] zoneIds)
	{
		asked.Add ("Configure " + appId);
	}

	public static bool IsVideoAvailable (string zoneId)
	{
		return false;
	}

	public static void ShowVideoAd (string zoneId)
	{
		asked.Add ("ShowVideoAd " + zoneId);
	}
}

public static class AppLovin
{
	public static List<string> asked = new List<string> ();

	public static void SetSdkKey (string key)
	{
		asked.Add ("SetSdkKey");
	}

	public static void InitializeSdk ()
	{
		asked.Add ("InitializeSdk");
	}

	public static void SetUnityAdListener (string gameObjectName)
	{
		asked.Add ("SetUnityAdListener");
	}

	public static void ShowInterstitial ()
	{
		asked.Add ("ShowInterstitial");
	}

	public static void SetAdPosition (float x, float y)
	{
		asked.Add ("SetAdPosition");
	}

	public static void ShowAd ()
	{
		asked.Add ("ShowAd");
	}
}

public class RevMob
{
	public static List<string> asked = new List<string> ();

	public static RevMob Start (Dictionary<string, string> appIds, string gameObjectName)
	{
		asked.Add ("Start " + gameObjectName);
		return new RevMob ();
	}

	public RevMobFullscreen CreateFullscreen ()
	{
		asked.Add ("CreateFullscreen");
		return new RevMobFullscreen ();
	}
}

public class RevMobFullscreen
{
	public void Show ()
	{
		RevMob.asked.Add ("Show");
	}
}

public class RevMobPopup
{
}

public class RevMobLink
{
}

public class RevMobBanner
{
}

public class ChartboostExample : MonoBehaviour
{
	public List<string> asked = new List<string> ();

	public void ShowMoreGames ()
	{
		asked.Add ("ShowMoreGames");
	}

	public void showChartBoost ()
	{
		asked.Add ("showChartBoost");
	}
}

public class GoogleMobileAdsScript : MonoBehaviour
{
}

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
