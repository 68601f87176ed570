using Amazon.MobileAnalytics.MobileAnalyticsManager;
using UnityEngine;

/// <summary>
/// The game's wrapper of Amazon Mobile Analytics: creates the analytics manager for the app id
/// and hands it the game's custom events (AnalyticsManager) and monetization events
/// (InAppPurchaseScript).
/// </summary>
public class AWSAnalytics : MonoBehaviour
{
	public static AWSAnalytics instance;

	/// <summary>
	/// True once the analytics manager exists; AnalyticsManager sends nothing to Amazon before.
	/// </summary>
	public static bool isAmazonInitialized;

	public string appId;

	[HideInInspector]
	public MobileAnalyticsManager analyticsManager;

	void Awake()
	{
		instance = this;
		analyticsManager = MobileAnalyticsManager.GetOrCreateInstance(appId);
		isAmazonInitialized = true;
	}

	public void SendAmazonEvent(CustomEvent customEvent)
	{
		analyticsManager.RecordEvent(customEvent);
	}
}
