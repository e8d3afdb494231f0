using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the Inspector; Start uses it without a null check.
    /// </summary>
    public GoogleAnalyticsV3 googleAnalytics;

    void Start()
    {
        googleAnalytics.LogScreen("Main Menu");

        // In this example, we are tracking the timing of the first load of the scene
        googleAnalytics.LogTiming(
            new TimingHitBuilder()
                .SetTimingLabel("First load")
            );
    }

    void Update()
    {

    }
}
