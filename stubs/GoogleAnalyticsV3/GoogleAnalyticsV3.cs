// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3, TimingHitBuilder): analytics are
// not sent anywhere; what was logged is kept.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public List<string> logged = new List<string> ();

	public void LogScreen (string title)
	{
		logged.Add ("screen " + title);
	}

	public void LogTiming (TimingHitBuilder builder)
	{
		logged.Add ("timing " + builder.label);
	}
}

public class TimingHitBuilder
{
	internal string label;

	public TimingHitBuilder SetTimingLabel (string timingLabel)
	{
		label = timingLabel;
		return this;
	}
}
