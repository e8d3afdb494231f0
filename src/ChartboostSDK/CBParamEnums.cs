namespace ChartboostSDK
{
	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA,
		CHARACTER_LEVEL,
		OTHER_SEQUENTIAL,
		OTHER_NONSEQUENTIAL
	}

	// The possible consent states for GDPR
	public enum CBPIDataUseConsent
	{
		Unknown = -1,
		NoBehavioral = 0,
		YesBehavioral = 1
	}

	// The behavior to take for the status bar when ads are shown and hidden.
	public enum CBStatusBarBehavior
	{
		Ignore = 0,		// Ads do not alter the status bar and the user's Android setting is ignored.
		RespectButtons,	// Android will respect the status bar setting of Hide System Buttons.
		Respect,		// Android will respect both status bar settings of Hide System Buttons and Fullscreen.
	}

#if UNITY_ANDROID
	// The error codes returned when a click fails.
	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
#endif
}
