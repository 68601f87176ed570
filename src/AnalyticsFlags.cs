/// <summary>
/// Whether Firebase is set up. Firebase events are only sent once it is; the Firebase here needs
/// no set-up, so it is from the start.
/// </summary>
public static class FirebaseAnalyticsEvents
{
	public static bool isFirebaseInitialized = true;
}

/// <summary>
/// The device model that the analytics events send as device_make.
/// </summary>
public static class FacebookAnalytics
{
	public static string playerStatus = string.Empty;
}

/// <summary>
/// Which save the player chose when the cloud save and this device's save disagreed.
/// </summary>
public static class GoogleCloudSave
{
	public static string conflictDataOptionChosen = string.Empty;
}
