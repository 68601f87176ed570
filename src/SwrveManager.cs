/*
 * Wraps the Swrve SDK in one persistent MonoBehaviour. Awake builds the SDK config, registers this
 * object for in-app message, custom button and push callbacks, initialises the SDK, and hooks the
 * purchase double-verification result. CheckAnyABTestingEnabled reads A/B test resource attributes
 * once and writes the outcomes into Global, CoinToGemConverter, SessionHandler and its own flags,
 * firing an experiment analytics event per lookup when allowed. Update turns a stored verification
 * result into analytics, IAP tracking and the purchase grant, and hides the in-app message
 * collider shortly after a message closes. Custom button actions are parsed as deep links and
 * routed through OpenScreen to scene or menu changes, while the remaining public methods log and
 * forward events, user properties, purchases and resource lookups to the SDK.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using SwrveUnity;
using SwrveUnity.Messaging;
using SwrveUnity.ResourceManager;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Implements the three Swrve listener interfaces so the SDK can call back into this one object;
/// the config built in Awake names this instance as the listener for all three, so only the
/// surviving singleton receives callbacks.
/// </summary>
public class SwrveManager : MonoBehaviour, ISwrveCustomButtonListener, ISwrveMessageListener, ISwrvePushNotificationListener {
	/// <summary>
	/// Object switched on while an in-app message is on screen and off again about 0.1 seconds
	/// after it closes. If it is left unset in the Inspector, Awake falls back to the first Canvas
	/// found among this object's children. IsIamEnabled reports its active state.
	/// </summary>
	public GameObject colliderObjectForIAM;

	/// <summary>
	/// The fields in this group are overwritten by CheckAnyABTestingEnabled. For iAP_Type the
	/// iap_type attribute maps as follows: DEFAULT or type3 give case_none, type1 gives
	/// case_Only_1_D, and any other string, including an unexpected one, gives case_1_3_D.
	/// </summary>
	[Header("A|B Test")]
	public IAP_type iAP_Type;
	/// <summary>
	/// Set from level_complete_ad_booster. DEFAULT, or any value the enum conversion rejects, falls
	/// back to var_ftc_50percentcoin_ad_onforall.
	/// </summary>
	public LevelCompleteAdBoosterType levelCompleteAdBoosterType;

	/// <summary>
	/// The initialiser only holds until CheckAnyABTestingEnabled runs. That method sets
	/// var_no_starter_pack when the attribute is DEFAULT or cannot be converted, so the field's
	/// starting value is not what a fresh install with no fetched campaigns ends up with.
	/// </summary>
	public StarterPackType starterPackType = StarterPackType.var_new_starter_pack;
	/// <summary>
	/// Only reassigned when starterPackType resolves to var_new_starter_pack. For every other
	/// starter pack type it keeps whatever value it had before, Inspector value included.
	/// </summary>
	public StarterPackSkuSet starterPackSkuSet;
	/// <summary>
	/// Backing values for the RedirectToLastPlayedCity and RamenEnabled properties. They read false
	/// until CheckAnyABTestingEnabled has run, and afterwards true whenever the attribute came back
	/// as DEFAULT.
	/// </summary>
	private bool _redirectToLastPlayedCity, _ramenEnabled;
	/// <summary>
	/// Copied into Global.isDemoLevelEnabled by CheckAnyABTestingEnabled; DEFAULT counts as
	/// enabled.
	/// </summary>
	private bool _demoLevelEnabled;
	/// <summary>
	/// Backs IsCMS_Enabled and is mirrored into SessionHandler.isMiniStoreEnabled; DEFAULT counts
	/// as active.
	/// </summary>
	private bool _cms_StoreActive;
	/// <summary>
	/// Backs TacoEnabled. Unlike the other street flags, DEFAULT resolves to false here.
	/// </summary>
	private bool _tacoEnabled;
	/// <summary>
	/// Singleton reference, set by Awake or GetInstance. A second SwrveManager destroys itself in
	/// Awake when this already points elsewhere.
	/// </summary>
	private static SwrveManager _instance;

	/// <summary>
	/// Cached lazily by CheckAnyABTestingEnabled. GetResourceForABTesting dereferences it directly,
	/// so it must be set before that helper is called.
	/// </summary>
	private SwrveResourceManager swrveResourceManager;
	/// <summary>
	/// Makes CheckAnyABTestingEnabled run its body once per app session. The flag is set before any
	/// lookup, so if a lookup throws part-way through, the values after it stay unassigned and
	/// later calls still return early.
	/// </summary>
	private bool isABTestingValuesAssigned;
	private bool isFirePartyBusEvent;

	/// <summary>
	/// Pending purchase verification result: -1 means nothing pending, 0 means verification failed,
	/// 1 means it passed. The purchase callback writes it, and Update consumes it and resets it to
	/// -1.
	/// </summary>
	private int doubleVerificationStatus = -1;

	/// <summary>
	/// Unscaled time at which the last in-app message was dismissed, or -1 when no hide is pending.
	/// Update compares against it to deactivate the collider after a short delay.
	/// </summary>
	private float iamClosedTime = -1;

	/// <summary>
	/// Returns the existing instance, or creates a new GameObject carrying this component.
	/// AddComponent runs Awake immediately, while _instance is still null, so Awake claims the new
	/// component as the singleton and the assignment here stores the same object again.
	/// </summary>
	public static SwrveManager GetInstance() {
		if (_instance == null) {
			_instance = new GameObject ("SwrveManager").AddComponent<SwrveManager> ();
		}
		return _instance;
	}

	/// <summary>
	/// The first instance claims the singleton slot and survives scene loads. Any later copy is
	/// also marked DontDestroyOnLoad, but it is then destroyed and returns before any SDK setup, so
	/// configuration and the verification subscription happen only once.
	/// </summary>
	private void Awake() {
		if (_instance == null) {
			_instance = this;
		}
		DontDestroyOnLoad (this.gameObject);
		if (_instance != this) {
			Destroy (this.gameObject);
			return;
		}

		// Silences the SDK's own logging; this class's Log method still writes its own warnings.
		SwrveLog.Level = SwrveLog.LogLevel.Disabled;
		// Fallback lookup for the collider when none was assigned. GetComponentInChildren also
		// checks this object itself. If no Canvas exists, the field stays null.
		if (colliderObjectForIAM == null) {
			Canvas iamCanvas = transform.GetComponentInChildren<Canvas>();
			if (iamCanvas != null)
				colliderObjectForIAM = iamCanvas.gameObject;
		}

		// Targets the EU data stack and uses Firebase as the Android push provider. This instance
		// is registered for message, custom button and push callbacks, so OnShow, OnDismiss,
		// OnAction and the push handlers below are driven by the SDK.
		var config = new SwrveConfig {
			SelectedStack = Stack.EU,
			InAppMessageListener = this,
			InAppMessageCustomButtonListener = this,
			PushNotificationListener = this,
			PushNotificationEnabled = true,
			AndroidPushProvider = AndroidPushProvider.GOOGLE_FIREBASE,
			PushNotificationEvents = new HashSet<string>()
			{
				"custom_event"
			},
			AndroidPushNotificationIconId = "notify_icon_small",
			DefaultAndroidChannel = new AndroidChannel("1234", "com.solvalorstudios.foodtruckchef", AndroidChannel.ImportanceLevel.Default)
		};

		// Skips Init when the SDK is already initialised, so creating this manager again cannot
		// initialise the SDK a second time.
		if(!SwrveComponent.Instance.SDK.Initialised)
			SwrveComponent.Instance.Init(0, "YOUR_SWRVE_API_KEY", config);

		// The purchase flow reports its verification result through this event. Only the outcome
		// is stored here: true maps to 0 (failed) and false maps to 1 (passed). The analytics,
		// tracking and grant happen on the next Update.
		InAppPurchaseScript.doubleVerifyFromAdjust += statusFailed => {
			doubleVerificationStatus = statusFailed ? 0 : 1;
		};
	}

	/// <summary>
	/// Swrves check any a/b testing enabled for new feature.
	/// </summary>
	public void CheckAnyABTestingEnabled()
	{
		// Exits on every call after the first. The results are written into static globals and
		// this object's fields, which persist for the rest of the session.
		if(isABTestingValuesAssigned)
			return;

		isABTestingValuesAssigned = true;

		// Cached here rather than in Awake, so this method needs the SDK to be initialised before
		// it is called.
		if(swrveResourceManager == null)
			swrveResourceManager = SwrveComponent.Instance.SDK.ResourceManager;

		// Passes the PartyBusCapABTest tag, so the permission to fire the analytics event is read
		// under that key instead of under the resource's Event_Key. Only the exact string ON
		// enables the cap.
		string partyAbValues = GetResourceForABTesting("660b1ab9-bd3f-4a9a-8b2b-8467d86cf45a", "party_bus_cap_master", "DEFAULT", "PartyBusCapABTest");
		if(partyAbValues.Equals("ON"))
		{
			CoinToGemConverter.partyBusCapEnabled = true;

			// Any non-DEFAULT value is parsed as an integer; for example, "60" gives capLimit 60.
			// The cap numbers lookup is tagged PartyBusCapABTest as well, and both DEFAULT and a
			// disabled cap leave capLimit at 40.
			string partyAbValues_Value = GetResourceForABTesting("a94eb0f0-2388-4746-bdf8-e065500131ae", "party_bus_cap_numbers", "DEFAULT", "PartyBusCapABTest");
			if(!partyAbValues_Value.Equals("DEFAULT"))
				CoinToGemConverter.capLimit = int.Parse(partyAbValues_Value);
			else
				CoinToGemConverter.capLimit = 40;
		}
		else
		{
			CoinToGemConverter.partyBusCapEnabled = false;
			CoinToGemConverter.capLimit = 40;
		}

		// Same pattern as most flags below: DEFAULT means true, and any other value is true only
		// if it is exactly ON. For example, "OFF" or "on" both give false.
		string redirectPlayButton = GetResourceForABTesting("7e473703-fcf8-4625-aa30-da8f98a2c441", "ui_play_button", "DEFAULT");
		if(!redirectPlayButton.Equals("DEFAULT"))
			_redirectToLastPlayedCity = redirectPlayButton.Equals("ON");
		else
			_redirectToLastPlayedCity = true;

		// Ramen street flag. DEFAULT enables it, and only the exact string ON enables it
		// otherwise.
		string ramenEnabled = GetResourceForABTesting("c817f61a-bf67-485e-a3ba-92cf31adb1e4", "ramen_street", "DEFAULT");
		if(!ramenEnabled.Equals("DEFAULT"))
			_ramenEnabled = ramenEnabled.Equals("ON");
		else
			_ramenEnabled = true;
		
		// Writes entry 15 of the shared unlock table: 2000 when ramen street is off, 36 when it is
		// on. Entry 16 is handled the same way for taco street further down.
		if(!_ramenEnabled)
			Global.unlockCityExperienceLevel[15] = 2000;
		else
			Global.unlockCityExperienceLevel[15] = 36;

		// Demo level flag. DEFAULT enables it, and only ON enables it otherwise.
		string demolevelEnabled = GetResourceForABTesting("a54461e4-1b20-4956-9bd9-874e900b861f", "demo_level", "DEFAULT");
		if(!demolevelEnabled.Equals("DEFAULT"))
			_demoLevelEnabled = demolevelEnabled.Equals("ON");
		else
			_demoLevelEnabled = true;

		Global.isDemoLevelEnabled = _demoLevelEnabled;

		// With the demo level off, the demo is also marked completed and ServerDataHandler is told
		// not to open it. Nothing resets these two globals when the flag is on.
		if(!Global.isDemoLevelEnabled) {
			ServerDataHandler.OpenDemoLevel = false;
			Global.IsDemoLevelCompleted = true;
		}

		// Resolves iAP_Type from the iap_type attribute.
		string iapValues = GetResourceForABTesting("4b05437c-8aea-4941-b8b5-d437a2f410c4", "iap_type", "DEFAULT");
		if(iapValues.Equals("DEFAULT") || iapValues.Equals("type3"))
			iAP_Type = IAP_type.case_none;
		else if(iapValues.Equals("type1"))
			iAP_Type = IAP_type.case_Only_1_D;
		else
			iAP_Type = IAP_type.case_1_3_D;

		// The ad booster value is converted to the enum by name.
		string levelCompleteAdBooster = GetResourceForABTesting("28ceca6e-ddea-4451-8515-d98ac12c0aa3", "level_complete_ad_booster", "DEFAULT");

		// Any exception thrown while converting the string, such as an unknown variant name, is
		// swallowed here and the same default as DEFAULT is used.
		try
		{
			if (levelCompleteAdBooster.Equals("DEFAULT"))
				levelCompleteAdBoosterType = LevelCompleteAdBoosterType.var_ftc_50percentcoin_ad_onforall;
			else
				levelCompleteAdBoosterType = SwrveUtility.ToEnum<LevelCompleteAdBoosterType>(levelCompleteAdBooster, true);
		}
		catch (Exception)
		{
			levelCompleteAdBoosterType = LevelCompleteAdBoosterType.var_ftc_50percentcoin_ad_onforall;
		}

		// DEFAULT is rewritten to OFF, so daily quests are only enabled by the exact string ON.
		string dailyQuestVariant = GetResourceForABTesting("51d9f6a8-3820-4b2c-a8cc-0ce2cd646392", "DailyQuestVariant", "DEFAULT");
		if(dailyQuestVariant == "DEFAULT" )
			dailyQuestVariant = "OFF";
		
		Global.isDailyQuestEnabledFromSwrve = dailyQuestVariant.Equals("ON");
		if(Global.isDailyQuestEnabledFromSwrve)
		{
			// DEFAULT or low selects variant A and high selects B. Any other string leaves
			// Global.dailyQuestVariant as it was.
			string dailyQuestNumbers = GetResourceForABTesting("b72aa064-450b-4566-a3da-7c05c0493751", "daily_quest_numbers", "DEFAULT");
			if(dailyQuestNumbers.Equals("DEFAULT") || dailyQuestNumbers.Equals("low"))
				Global.dailyQuestVariant = "A";
			else if(dailyQuestNumbers.Equals("high"))
				Global.dailyQuestVariant = "B";

			// Daily quests replace the party bus and casino: enabling them disables both and
			// starts the quest data download. This happens here, during the first call, with no
			// other gate.
			Global.isPartyBusDisabled = true;
			Global.isCasinoEnabled = false;

			DailyQuestServerHandler.Instance.DownloadDataFromServer();
			
		}
		else
		{
			// The off path forces variant A and turns the party bus and casino back on.
			Global.dailyQuestVariant = "A";
			Global.isDailyQuestEnabledFromSwrve = false;

			Global.isPartyBusDisabled = false;
			Global.isCasinoEnabled = true;
		}

		// CMS store flag. DEFAULT counts as active, and only ON counts as active otherwise; the
		// result also drives SessionHandler.isMiniStoreEnabled.
		string storeVariant = GetResourceForABTesting("1139c171-595a-485e-aad5-f97938dd74b8", "cms_store", "DEFAULT");
		if(!storeVariant.Equals("DEFAULT"))
			_cms_StoreActive = storeVariant.Equals("ON");
		else
			_cms_StoreActive = true;

		SessionHandler.isMiniStoreEnabled = _cms_StoreActive;

		// DEFAULT means no starter pack. Any other value is converted to StarterPackType by name,
		// and on failure the exception message is logged and no starter pack is used.
		string starterPackTypeAbTest = GetResourceForABTesting("e264e0aa-b5fc-4a42-92c5-f5c883045703", "starter_pack_type", "DEFAULT");

		Log("starterPackTypeAbTest  : " + starterPackTypeAbTest);

		try
		{
			if (starterPackTypeAbTest.Equals("DEFAULT")) 
				starterPackType = StarterPackType.var_no_starter_pack;
			else
				starterPackType = SwrveUtility.ToEnum<StarterPackType>(starterPackTypeAbTest, true);
		}
		catch (Exception ex)
		{
			Log("Exception in starter pack type  : " + ex.Message);
			starterPackType = StarterPackType.var_no_starter_pack;
		}

			
		// The SKU set lookup, and the analytics event it may fire, only happen for
		// var_new_starter_pack. DEFAULT or an unconvertible value gives var_escalating_combo_pack.
		if(starterPackType == StarterPackType.var_new_starter_pack)
		{
			//Only when starter pack type is var_new_starter_pack then only check ab test of sku set
			string starterPackSkuSetAbTest = GetResourceForABTesting("33ae9ef5-d8bc-4f95-b574-92e7f4567469", "starter_pack_sku_sets", "DEFAULT");

			Log("starterPackSkuSetAbTest  : " + starterPackSkuSetAbTest);

			try
			{
				if (starterPackSkuSetAbTest.Equals("DEFAULT")) 
					starterPackSkuSet = StarterPackSkuSet.var_escalating_combo_pack;
				else
					starterPackSkuSet = SwrveUtility.ToEnum<StarterPackSkuSet>(starterPackSkuSetAbTest, true);
			}
			catch (Exception ex)
			{
				Log("Exception in starter pack sku set  : " + ex.Message);
				starterPackSkuSet = StarterPackSkuSet.var_escalating_combo_pack;
			}
		}

		// Taco street defaults to off when the attribute is DEFAULT, unlike ramen street; only the
		// exact string ON enables it.
		string taco_Enabled = GetResourceForABTesting("ef78def2-23a8-4c04-813a-a832b0ace67c", "taco_street", "DEFAULT");
		if(!taco_Enabled.Equals("DEFAULT"))
			_tacoEnabled = taco_Enabled.Equals("ON");
		else
			_tacoEnabled = false;

		Log("_tacoEnabled  : " + _tacoEnabled);

		// Entry 16 of the unlock table gets 2000 when taco street is off and 38 when it is on.
		if(!_tacoEnabled)
			Global.unlockCityExperienceLevel[16] = 2000;
		else
			Global.unlockCityExperienceLevel[16] = 38;
	}

	/// <summary>
	/// Gets the resource for A/B testing from Swrve.
	/// </summary>
	/// <returns>The resource for A/B testing.</returns>
	private string GetResourceForABTesting(string resourceID, string resourceAttribute, string defaultVal, string isFirePartyBusAnalyticsEvent="")
	{
		// Reads the requested attribute, then the resource's Event_Key and Variant attributes,
		// then a shared flag resource keyed by that event name that decides whether to report the
		// assignment. The attribute value is returned unchanged. Reporting through
		// SendEventOnABTesting is a side effect.
		string attributeValue = string.Empty;
		attributeValue = swrveResourceManager.GetResourceAttribute<string>(resourceID, resourceAttribute, defaultVal);	//Get value for a/b testing values

		string abTestingEventName = swrveResourceManager.GetResourceAttribute<string>(resourceID, "Event_Key", string.Empty);	//Get Event key for analytics event name
		string variantID = swrveResourceManager.GetResourceAttribute<string>(resourceID, "Variant", string.Empty);			//Get variant ID for analytics event bucket ID

		// The fire permission defaults to the string FALSE when the shared resource has no
		// attribute for this event key.
		string isFire = swrveResourceManager.GetResourceAttribute<string>("b215c40f-1d8c-4754-819a-258d53381018", abTestingEventName, "FALSE");  //Get bool value for firing analytics event

		//If below condition is true, it'll misrepresent variant result, so it sends analytics event from previous ab testing
		if(!string.IsNullOrEmpty(isFirePartyBusAnalyticsEvent))
		{
			// For the two party bus tags, the fire permission is looked up under the tag name
			// itself instead of the event key. Any other non-empty tag leaves the earlier lookup
			// in place.
			if(isFirePartyBusAnalyticsEvent.Equals("PartyBusCapABTest"))
				isFire = swrveResourceManager.GetResourceAttribute<string>("b215c40f-1d8c-4754-819a-258d53381018", isFirePartyBusAnalyticsEvent, "FALSE");
			else if(isFirePartyBusAnalyticsEvent.Equals("PartyBusCapValuesABTest"))
				isFire = swrveResourceManager.GetResourceAttribute<string>("b215c40f-1d8c-4754-819a-258d53381018", isFirePartyBusAnalyticsEvent, "FALSE");
		}


		bool isFireAnalyticsEvent = false;
		try
		{
			// TryParse accepts true or false in any letter case and leaves false for anything
			// else. For example, "TRUE" enables firing, while "1" or "yes" do not.
			bool.TryParse(isFire, out isFireAnalyticsEvent);
		}
		catch(Exception e)
		{
			Debug.LogError("EXCEPTION :: BOOL TRY CATCH ::" + e.Message);
			isFireAnalyticsEvent = false;
		}

		//If value is DEFAULT, that means swrve network fetch times is gone, so send analytics event instantly
		if(attributeValue == "DEFAULT")
		{
			variantID = "var_default";
			isFireAnalyticsEvent = true;
		}

		// Both identifiers must be present. For example, a DEFAULT result for a resource with no
		// Event_Key sends nothing, even though firing was forced just above.
		if(isFireAnalyticsEvent && abTestingEventName != string.Empty && variantID != string.Empty)
			SendEventOnABTesting(abTestingEventName, variantID);


		return attributeValue;
	}

	/// <summary>
	/// Sends the event on A/B testing.
	/// </summary>
	/// <param name="experimentID">Experiment I.</param>
	/// <param name="bucketID">Bucket I.</param>
	private void SendEventOnABTesting(string experimentID, string bucketID)
	{
		// The experiment and bucket IDs go into Global before exp_register_player is sent. Each
		// call overwrites the IDs from the previous experiment, so the order of lookups in
		// CheckAnyABTestingEnabled is also the order of these events.
		Global.experimentID = experimentID;
		Global.bucketID = bucketID;

		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.exp_register_player);
	}

	private void Update()
	{
		// Handles at most one stored verification result per frame. The price is converted from
		// Global.IAPPrice first, because both tracking branches report it.
		if (doubleVerificationStatus != -1)
        {
			double currency = InAppPurchaseScript.instance.CurrencyToDouble (Global.IAPPrice);
			// Failed verification sends both failure analytics events and reports
			// VerificationFailed to the IAP tracker with the stored SKU, receipt JSON and
			// transaction ID; it grants nothing.
			if (doubleVerificationStatus == 0) {
				Log ("FADJPVerificationStateFailed1");
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_failed);
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.iap_dia_double_verification_failed);
				Log ("FADJPVerificationStateFailed2");
				TiltingPoint.TiltingPointSDK.Instance.TrackIAP (TiltingPoint.TiltingPointSDK.IapTrackingTypes.VerificationFailed, currency,
					Global.IAPCurrencyCode, InAppPurchaseScript.purchasedSKU, InAppPurchaseScript.originalJson, InAppPurchaseScript.transaction_id);
				Log ("FADJPVerificationStateFailed3");
			} else {
				// Passed verification sends both success events, reports a success to the IAP
				// tracker, and only then grants the purchased coins or gems through AddCoinOrGems.
				Log ("Verification Passed1");
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_succesful);
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.iap_dia_double_verification_succesful);
				Log ("Verification Passed2");

				TiltingPoint.TiltingPointSDK.Instance.TrackIAP (TiltingPoint.TiltingPointSDK.IapTrackingTypes.SuccessAutoDetermineTestMode, currency,
					Global.IAPCurrencyCode, InAppPurchaseScript.purchasedSKU, InAppPurchaseScript.originalJson, InAppPurchaseScript.transaction_id);

				Log ("Verification Passed3");

				InAppPurchaseScript.instance.AddCoinOrGems ();
				Log ("Verification Passed4");
			}

			// Resetting to -1 makes each result handled once. The concluded event is sent after
			// either branch.
			doubleVerificationStatus = -1;
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.iap_dia_transaction_process_concluded);
        }

		// Hides the collider 0.1 seconds after dismissal. Unscaled time keeps the delay running
		// while Time.timeScale is 0. For example, a message dismissed at 12.00 is hidden on the
		// first frame at or after 12.10, and the timestamp is then cleared.
		if (iamClosedTime != -1 && Time.unscaledTime - iamClosedTime >= 0.1f)
		{
			colliderObjectForIAM.SetActive(false);
			iamClosedTime = -1;
		}
	}

	#region Custom Button Listener Call Back
	/// <summary>
	/// Custom button actions from in-app messages are treated as deep link strings and passed to
	/// HandleDeeplink.
	/// </summary>
	public void OnAction(string customAction) {
		Log("INTERFACE_ISwrveCustomButtonListener => onAction\n" + customAction);
		HandleDeeplink(customAction);
	}
	#endregion

	#region Message Listener Call Back
	/// <summary>
	/// Logging function when in app message shown on the device screen
	/// </summary>
	/// <param name="format">Message format shown on the device screen</param>
	public void OnShow(SwrveMessageFormat format) {
		// The collider is turned on as soon as a message appears, and stays on until the delayed
		// hide that follows OnDismiss.
		Log("INTERFACE_ISwrveMessageListener => OnShow\n" + format.Name);
		EnableIamCollider();
	}

	/// <summary>
	/// Logging function when format is displayed.
	/// </summary>
	/// <param name="format">Message format shown on the device screen</param>
	public void OnShowing(SwrveMessageFormat format) {
		// Only logs; no state changes when a format is displaying.
		Log("INTERFACE_ISwrveCustomButtonListener => OnShowing\n" + format.Name);
	}

	/// <summary>
	/// Logging function when format is displayed.
	/// </summary>
	/// <param name="format">Message format shown on the device screen</param>
	public void OnDismiss(SwrveMessageFormat format) {
		// Does not hide the collider directly. It records the dismissal time, and Update
		// deactivates the collider after the delay.
		Log("INTERFACE_ISwrveCustomButtonListener => OnDismiss\n" + format.Name);
		DisableIamCollider();
	}
	#endregion

	#region Push Notification Callbacks

	/// <summary>
	/// Tells your game that a notification has arrived.
	/// </summary>
	/// <param name="notificationJson">JSON data the notification arrived with.</param>
	public void OnNotificationReceived(Dictionary<string, object> notificationJson)
	{
		// Builds one log string of every key and value in the payload by concatenation, then logs
		// it. The payload is not otherwise acted on.
		Log("INTERFACE_ISwrvePushNotificationListener => OnNotificationReceived");

		string valueToLog = string.Empty;

		foreach(var key in notificationJson.Keys)
		{
			valueToLog += "\nkey  : " + key + "\tvalue  : " + notificationJson[key];

			if(key.ToLower().Equals("cs"))
			{
			}
		}

		Log("INTERFACE_ISwrvePushNotificationListener => OnNotificationReceived\nData Received  : " + valueToLog);
	}

	/// <summary>
	/// Tells your game that the user clicked on your notification.
	/// </summary>
	/// <param name="notificationJson">JSON data the notification arrived with.</param>
	public void OnOpenedFromPushNotification(Dictionary<string, object> notificationJson)
	{
		// Logs the payload of a notification the player opened, in the same key and value format
		// as OnNotificationReceived.
		Log("INTERFACE_ISwrvePushNotificationListener => OnOpenedFromPushNotification");

		string valueToLog = string.Empty;

		foreach(var key in notificationJson.Keys)
		{
			valueToLog += "\nkey  : " + key + "\tvalue  : " + notificationJson[key];

			if(key.ToLower().Equals("cs"))
			{
			}
		}

		Log("INTERFACE_ISwrvePushNotificationListener => OnOpenedFromPushNotification\nData Received  : " + valueToLog);
	}

	#endregion

	#region Custom Tracking Event Call Backs
	/// <summary>
	/// Logging function when device track custom event on the Swrve dashboard
	/// </summary>
	/// <param name="eventName">Event name track on dashboard</param>
	/// <param name="payload">Payload for the event</param>
	public void LogEvent(string eventName, Dictionary<string, string> payload = null) {
		// Payload may be null: the log then shows an empty payload, and null is passed to
		// NamedEvent as given.
		string valueToLog = string.Empty;

		if (payload != null) {
			foreach (var key in payload.Keys) {
				valueToLog += "\nkey  : " + key + "\tvalue  : " + payload [key];
			}
		}
			
		Log("LogEvent => Event name  : " + eventName + "\nPayload  : " + valueToLog);
		SwrveComponent.Instance.SDK.NamedEvent(eventName, payload);
	}
	#endregion

	#region User Data Call Backs
	/// <summary>
	/// Logging function when device update over SDK to Swrve dashboard
	/// </summary>
	/// <param name="payload">user location</param>
	public void SetUserProperties(Dictionary<string, string> payload)
	{
		// Payload must not be null, because the logging loop enumerates its keys before the SDK is
		// called. Every entry is sent in a single UserUpdate.
		string valueToLog = string.Empty;

		foreach (var key in payload.Keys) {
			valueToLog += "\nkey  : " + key + "\tvalue  : " + payload [key];
		}

		Log ("SetUserProperties\nPayload  : " + valueToLog);
		SwrveComponent.Instance.SDK.UserUpdate(payload);
	}

	/// <summary>
	/// Logging function when device update over SDK to Swrve dashboard
	/// </summary>
	/// <param name="name">what to parse</param>
	/// <param name="date">The date to set</param>
	public void SetUserProperties(string name, DateTime date)
	{
		// Sends a single date-valued user property, identified by name, to the SDK.
		Log("SetUserProperties\nname  : " + name + "\tdate  : " + date);
		SwrveComponent.Instance.SDK.UserUpdate(name, date);
	}
	#endregion

	#region Call Backs

	/// <summary>
	/// Logging function when device track purchase
	/// </summary>
	/// <param name="item">Pack SKU</param>
	/// <param name="currency">Currency used</param>
	/// <param name="cost">price of the pack SKU</param>
	/// <param name="quantity">quantity</param>
	public void LogPurchase(string item, SwrveCurrency currency, int cost, int quantity) {
		// The currency enum is sent as its member name through ToString. Cost and quantity are
		// passed through unchanged.
		Log("LogPurchase\nitem  : " + item + "\tcurrency  : " + currency + "\tcost  : " + cost + "\tquantity  : " + quantity);
		SwrveComponent.Instance.SDK.Purchase(item, currency.ToString(), cost, quantity);
	}

	/// <summary>
	/// Logging function when currency got from purchase
	/// </summary>
	/// <param name="givenCurrency">Given currency.</param>
	/// <param name="givenAmount">Given amount.</param>
	public void LogCurrencyGiven(SwrveCurrency givenCurrency, double givenAmount) {
		// Reports an amount of the given currency as granted, using the enum member name as the
		// currency string.
		Log("LogCurrencyGiven\ngivenCurrency  : " + givenCurrency + "\tgivenAmount  : " + givenAmount);
		SwrveComponent.Instance.SDK.CurrencyGiven(givenCurrency.ToString(), givenAmount);
	}

	/// <summary>
	/// Logs the iap google play.
	/// </summary>
	/// <param name="productId">Product identifier.</param>
	/// <param name="cost">Cost.</param>
	/// <param name="currency">Currency.</param>
	/// <param name="receipt">Receipt.</param>
	/// <param name="signature">Signature.</param>
	public void LogIapGooglePlay(string productId, double cost, string currency, string receipt, string signature) {
		// Logs and forwards the Google Play purchase details, receipt and signature included, to
		// the SDK's IapGooglePlay call unchanged.
		Log("IapGooglePlay\nproductId  : " + productId + "\tcost  : " + cost + "\tcurrency  : " + currency + "\treceipt  : " + receipt + "\tsignature  : " + signature);
		SwrveComponent.Instance.SDK.IapGooglePlay(productId, cost, currency, receipt, signature);
	}
	#endregion

	#region Resource Call Backs

	/// <summary>
	/// Gets the resource.
	/// </summary>
	/// <returns>The resource.</returns>
	/// <param name="resourceId">Resource identifier.</param>
	public string GetResource(string resourceId, string attributeName, string defaultValue) {
		// A general lookup, unlike GetResourceForABTesting: it fetches the resource manager on
		// each call, fires no experiment analytics, and logs both the request and the value it
		// got.
		Log("GetResource\nresourceId  : " + resourceId + "\tattributeName  : " + attributeName + "\tdefaultValue  : " + defaultValue);

		SwrveResourceManager rm = SwrveComponent.Instance.SDK.ResourceManager;
		string returnResource = rm.GetResourceAttribute<string>(resourceId, attributeName, defaultValue);
		Log("GetResource\nReturned Resource Name  : " + returnResource);

		return returnResource;
	}
	#endregion

	/// <summary>
	/// Logger for Swrve specific
	/// </summary>
	/// <param name="message">Message as string.</param>
	/// <param name="context">Context for unity.</param>
	private void Log(object message, UnityEngine.Object context = null) {
		// Every message from this class goes out as a Unity warning with the Swrve::: prefix. The
		// optional context object is passed through to Debug.LogWarning.
		Debug.LogWarning("Swrve::: " + message, context);
	}

	#region Deeplink
	/// <summary>
	/// Handles the deeplink, which is click to open in browser
	/// </summary>
	/// <param name="deeplink">deeplink URL.</param>
	private void HandleDeeplink(string deeplink) {
		// Only UriFormatException is caught. A malformed or relative string is logged and ignored,
		// and no navigation happens.
		try{
			var hostPath = new Uri(deeplink);
			Log("HandleDeeplink\nScheme  : " + hostPath.Scheme + "\tOriginalString : " + hostPath.OriginalString + "\tHost  : " + hostPath.Host);

			// Only the game's own scheme is routed in-app; Uri reports the scheme in lower case,
			// so the comparison is effectively case-insensitive.
			if(hostPath.Scheme.Equals("foodtruckchef")) {
				var collect = new NameValueCollection();

                foreach (var split in Regex.Split(hostPath.Query.TrimStart(new[] { '?' }), "&"))
                {
					var queryValues = Regex.Split(split, "=");

					if(queryValues.Length == 2) {
						// NameValueCollection keeps repeated keys, so a=1&a=2 reads back as "1,2".
						collect.Add(queryValues[0], queryValues[1]);
					} else {
						collect.Add(queryValues[0], string.Empty);
					}
				}
					
				Log("HandleDeeplink\nTotal values  : " + collect.Count);

				for(int i = 0; i < collect.AllKeys.Length; i++) {
					Log("HandleDeeplink\nKey  : " + collect.AllKeys[i] + "\tvalue  : " + collect[collect.AllKeys[i]]);
				}

                // The host name picks the DeeplinkHost enum member, which selects the screen to
                // open in OpenScreen.
                OpenScreen(SwrveUtility.ToEnum<DeeplinkHost>(hostPath.Host, true), collect);
            } else {
				// Any other scheme, such as an https link, is handed to the platform through
				// Application.OpenURL.
				Application.OpenURL(deeplink);
			}
		}
		catch (UriFormatException ex) {
			Log("HandleDeeplink\nInvalid url found!\nException  : " + ex.Message);
		}
	}

	/// <summary>
	/// Opens the screen and handle navigation with specific parameters.
	/// </summary>
	/// <param name="link">Link to open screen as Enum</param>
	/// <param name="collection">query params host={}&parameter=value</param>
	private void OpenScreen(DeeplinkHost link, NameValueCollection collection) {
		// Each case checks the active scene name to decide between acting in place and navigating.
		// Scene names CityN are matched against City enum members, so each street case pairs one
		// scene name with one City value.
		Log("OpenScreen => Link  : " + link.ToString());

		switch (link) {
            // Nothing happens when already in MainMenu. From Splash it starts a guest login, and
            // in any other scene the link has no effect.
            case DeeplinkHost.mainmenu:
                if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
                    break;
                else if (SceneManager.GetActiveScene().name.Equals("Splash"))
                    ServerDataHandler.instance.GuestLogin();

                break;
            // Shows the free-coin reward ad regardless of the current scene.
            case DeeplinkHost.view_ad:
                AdManager.instance.ShowAdForFreeCoin();
                break;
            // Street cases: when the matching city scene is not active, the city is marked as the
            // clicked seasonal event and the play button action is triggered. Inside that city the
            // link is ignored. This one pairs pasta with City1.
            case DeeplinkHost.pasta_street:
                if (!SceneManager.GetActiveScene().name.Equals("City1"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.pasta);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.bbq_street:
                if (!SceneManager.GetActiveScene().name.Equals("City7"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.bbq);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.ice_cream_street:
                if (!SceneManager.GetActiveScene().name.Equals("City10"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.ice_cream);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.breakfast_street:
                if (!SceneManager.GetActiveScene().name.Equals("City8"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.breakfast);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.pizza_street:
                if (!SceneManager.GetActiveScene().name.Equals("City2"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.pizza);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.tex_mex_street:
                if (!SceneManager.GetActiveScene().name.Equals("City3"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.tex_mex);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.oriental_street:
                if (!SceneManager.GetActiveScene().name.Equals("City6"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.oriental);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.waffle_street:
                if (!SceneManager.GetActiveScene().name.Equals("City9"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.waffle);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            // The bakers street link maps to City.cake and scene City4.
            case DeeplinkHost.bakers_street:
                if (!SceneManager.GetActiveScene().name.Equals("City4"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.cake);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            // The sandwich street link maps to City.burger and scene City5.
            case DeeplinkHost.sandwich_street:
                if (!SceneManager.GetActiveScene().name.Equals("City5"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.burger);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.party_bus:
                break;
            case DeeplinkHost.space_street:
                if (!SceneManager.GetActiveScene().name.Equals("City15"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.space);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.fish_and_chips_street:
                if (!SceneManager.GetActiveScene().name.Equals("City12"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.fish_and_chips);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.bratwurst_street:
                if (!SceneManager.GetActiveScene().name.Equals("City13"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.bratwurst);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.bubble_tea_street:
                if (!SceneManager.GetActiveScene().name.Equals("City11"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.bubble_tea);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            case DeeplinkHost.tapas_street:
                if (!SceneManager.GetActiveScene().name.Equals("City14"))
                {
                    SeasonalEventManager.instance.SetSeasonalEventClicked((int)City.tapas);
                    CitySelectionState.instance.OnClickStatPlayButton();
                }
                break;
            // Food upgrade cases: inside the matching city the menu switches straight to
            // UpgradeMenuState. Elsewhere Global.cityID is set first, then the play button is
            // flagged as clicked and the interior upgrade screen is loaded for that city.
            case DeeplinkHost.upgrade_food_at_pasta_street:
                if (SceneManager.GetActiveScene().name.Equals("City1"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.pasta;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_bbq_street:
                if (SceneManager.GetActiveScene().name.Equals("City7"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.bbq;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_ice_cream_street:
                if (SceneManager.GetActiveScene().name.Equals("City10"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.ice_cream;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_breakfast_street:
                if (SceneManager.GetActiveScene().name.Equals("City8"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.breakfast;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_pizza_street:
                if (SceneManager.GetActiveScene().name.Equals("City2"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.pizza;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_tex_mex_street:
                if (SceneManager.GetActiveScene().name.Equals("City3"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.tex_mex;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_oriental_street:
                if (SceneManager.GetActiveScene().name.Equals("City6"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.oriental;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_waffle_street:
                if (SceneManager.GetActiveScene().name.Equals("City9"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.waffle;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_bakers_street:
                if (SceneManager.GetActiveScene().name.Equals("City4"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.cake;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_sandwich_street:
                if (SceneManager.GetActiveScene().name.Equals("City5"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.burger;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_space_street:
                if (SceneManager.GetActiveScene().name.Equals("City15"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.space;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_fish_and_chips_street:
                if (SceneManager.GetActiveScene().name.Equals("City12"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.fish_and_chips;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_bratwurst_street:
                if (SceneManager.GetActiveScene().name.Equals("City13"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.bratwurst;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_bubble_tea_street:
                if (SceneManager.GetActiveScene().name.Equals("City11"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.bubble_tea;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_food_at_tapas_street:
                if (SceneManager.GetActiveScene().name.Equals("City14"))
                    MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                else
                {
                    Global.cityID = (int)City.tapas;
                    CitySelectionState.instance.SetIsPlayButtonClicked(true);
                    CitySelectionState.instance.LoadInteriorUpgradeScreen();
                }
                break;
            // Exterior upgrade cases follow the food upgrade pattern with ExteriorUpgradeState,
            // but they do not set the play-button-clicked flag before LoadExteriorUpgradeScreen.
            case DeeplinkHost.upgrade_exterior_at_pasta_street:
                if (SceneManager.GetActiveScene().name.Equals("City1"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.pasta;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_bbq_street:
                if (SceneManager.GetActiveScene().name.Equals("City7"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.bbq;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_ice_cream_street:
                if (SceneManager.GetActiveScene().name.Equals("City10"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.ice_cream;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_breakfast_street:
                if (SceneManager.GetActiveScene().name.Equals("City8"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.breakfast;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_pizza_street:
                if (SceneManager.GetActiveScene().name.Equals("City2"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.pizza;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_tex_mex_street:
                if (SceneManager.GetActiveScene().name.Equals("City3"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.tex_mex;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_oriental_street:
                if (SceneManager.GetActiveScene().name.Equals("City6"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.oriental;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_waffle_street:
                if (SceneManager.GetActiveScene().name.Equals("City9"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.waffle;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_bakers_street:
                if (SceneManager.GetActiveScene().name.Equals("City4"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.cake;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_sandwich_street:
                if (SceneManager.GetActiveScene().name.Equals("City5"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.burger;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_space_street:
                if (SceneManager.GetActiveScene().name.Equals("City15"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.space;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_fish_and_chips_street:
                if (SceneManager.GetActiveScene().name.Equals("City12"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.fish_and_chips;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_bratwurst_street:
                if (SceneManager.GetActiveScene().name.Equals("City13"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.bratwurst;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_bubble_tea_street:
                if (SceneManager.GetActiveScene().name.Equals("City11"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.bubble_tea;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.upgrade_exterior_at_tapas_street:
                if (SceneManager.GetActiveScene().name.Equals("City14"))
                    MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                else
                {
                    Global.cityID = (int)City.tapas;
                    CitySelectionState.instance.LoadExteriorUpgradeScreen();
                }
                break;
            case DeeplinkHost.achievements_at_pasta_street:
                Global.cityID = (int)City.pasta;
                break;
            case DeeplinkHost.achievements_at_bbq_street:
                break;
            case DeeplinkHost.achievements_at_ice_cream_street:
                break;
            case DeeplinkHost.achievements_at_breakfast_street:
                break;
            case DeeplinkHost.achievements_at_pizza_street:
                Global.cityID = (int)City.pizza;
                break;
            case DeeplinkHost.achievements_at_tex_mex_street:
                Global.cityID = (int)City.tex_mex;
                break;
            case DeeplinkHost.achievements_at_oriental_street:
                break;
            case DeeplinkHost.achievements_at_waffle_street:
                break;
            case DeeplinkHost.achievements_at_bakers_street:
                break;
            case DeeplinkHost.achievements_at_sandwich_street:
                break;
            case DeeplinkHost.achievements_at_space_street:
                break;
            case DeeplinkHost.achievements_at_fish_and_chips_street:
                break;
            case DeeplinkHost.achievements_at_bratwurst_street:
                break;
            case DeeplinkHost.achievements_at_bubble_tea_street:
                break;
            case DeeplinkHost.achievements_at_tapas_street:
                break;
            case DeeplinkHost.missions_at_pasta_street:
                break;
            case DeeplinkHost.missions_at_bbq_street:
                break;
            case DeeplinkHost.missions_at_ice_cream_street:
                break;
            case DeeplinkHost.missions_at_breakfast_street:
                break;
            case DeeplinkHost.missions_at_pizza_street:
                break;
            case DeeplinkHost.missions_at_tex_mex_street:
                break;
            case DeeplinkHost.missions_at_oriental_street:
                break;
            case DeeplinkHost.missions_at_waffle_street:
                break;
            case DeeplinkHost.missions_at_bakers_street:
                break;
            case DeeplinkHost.missions_at_sandwich_street:
                break;
            case DeeplinkHost.missions_at_space_street:
                break;
            case DeeplinkHost.missions_at_fish_and_chips_street:
                break;
            case DeeplinkHost.missions_at_bratwurst_street:
                break;
            case DeeplinkHost.missions_at_bubble_tea_street:
                break;
            case DeeplinkHost.missions_at_tapas_street:
                break;
            // Reached by enum members with no case of their own; it only logs.
            default:
                Log("Deeplink host not found!");
                break;
		}
	}
	#endregion

	/// <summary>
	/// Turns the collider on at once; colliderObjectForIAM must be set when a message shows.
	/// </summary>
	private void EnableIamCollider()
	{
		colliderObjectForIAM.SetActive(true);
	}

	/// <summary>
	/// Only records the time. The hide is deferred so the collider stays active for about 0.1
	/// seconds after the message closes, and Update does the actual deactivation.
	/// </summary>
	private void DisableIamCollider()
	{
		iamClosedTime = Time.unscaledTime;
	}

	/// <summary>
	/// Handle CS Logic after push data
	/// </summary>
	private void HandleCsPush(string jsonDataFromPush) {
		// Wraps the push JSON as PUSH|json| in Global.FirebaseMessage before the customer-support
		// check runs, so the message is in place when CheckSavePlayerLostData is called.
		Global.FirebaseMessage = "PUSH|" + jsonDataFromPush + "|";
		Log("Global.FirebaseMessage  : " + Global.FirebaseMessage);

		CustSupport.CheckSavePlayerLostData ();
	}

	/// <summary>
	/// These read-only properties expose the A/B results. Each reads false until
	/// CheckAnyABTestingEnabled has run.
	/// </summary>
	public bool RedirectToLastPlayedCity
	{
		get { return _redirectToLastPlayedCity; }
	}

	public bool RamenEnabled
	{
		get { return _ramenEnabled; }
	}

	/// <summary>
	/// Handles a missing collider by returning false. activeSelf reflects the object's own flag
	/// only, and it stays true for up to 0.1 seconds after a message is dismissed.
	/// </summary>
	public bool IsIamEnabled {
		get { return colliderObjectForIAM != null && colliderObjectForIAM.activeSelf; }
	}

	public bool IsCMS_Enabled
	{
		get { return _cms_StoreActive; }
	}

	public bool TacoEnabled
	{
		get { return _tacoEnabled; }
	}
}
