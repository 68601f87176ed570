/*
 * Drives the store screen and sorts buyers into push topics. On Start, the component writes
 * localized price strings into its labels, and one-time starter or offer prices replace regular
 * ones depending on the starter timer. SetGameCurrencyValues fills coin and gem amounts from the
 * static pack tables. PurchaseCoinItem checks the connection, starts the operation timer once, and
 * then does one of two things: it starts the purchase coroutine, or, if purchasing is not
 * initialized, it records the request and starts initialization. SetTypeOfPayer uses purchase
 * counts and dates from PlayerPrefs and Global to move the player between topics, then fixes the
 * per-run limit for the 20 dollar purchase.
 */
using CompleteProject;
using EasyMobile;
using Extensions;
using Facebook.Unity;
using Zaldezo;
using Practical_Mobile_Analytics_Unity;
using Prime31;
using Purchasing;
using Evtevel;
using Stores;
using System;
using System.Collections.Generic;
using TopicsAndProperties;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing.Extension;

public partial class InAppPurchaseScript : MonoBehaviour
{
    #region Instance

    private static InAppPurchaseScript _instance;

    /// <summary>
    /// Returns the cached instance and falls back to a scene search when none is cached, so it can
    /// still return null when no such component is loaded.
    /// </summary>
    public static InAppPurchaseScript instance
    {
        get
        {
            if (_instance == null) {
                _instance = GameObject.FindObjectOfType<InAppPurchaseScript>();
            }
            return _instance;
        }
    }
    #endregion

	#region Public Variables

	public static TypeOfPayer typeOfPayer;
    public static string productSKU;
    public PackRequested packRequested;

    public static DoubleVerifyFromAdjust doubleVerifyFromAdjust;
    public bool isGoldHUDAnim;
    public bool isCoinHUDAnim;

	#endregion

	#region SKU variables

	public const string SKU_combo_pack = "combo_packn";
	public const string SKU_starter_coin_pack = "starter_coin_packn";
	public const string SKU_starter_gem_pack = "starter_gem_packn";

    public const string SKU_starter_coin_pack1 = "starter_coin_pack1n";
    public const string SKU_starter_gem_pack1 = "starter_gem_pack1n";
    public const string SKU_offer_coin_pack1 = "offer_coin_pack1n";
    public const string SKU_offer_coin_pack2 = "offer_coin_pack2n";
    public const string SKU_offer_gem_pack1 = "offer_gem_pack1n";
    public const string SKU_offer_gem_pack2 = "offer_gem_pack2n";



    public const string ChristmasOffer_SKU_coinpack2 = "coin_pack1_christmas_offer";
    public const string ChristmasOffer_SKU_coinpack3 = "coin_pack2_christmas_offer";
    public const string ChristmasOffer_SKU_coinpack4 = "coin_pack3_christmas_offer";
    public const string ChristmasOffer_SKU_coinpack5 = "coin_pack4_christmas_offer";

    public const string ChristmasOffer_SKU_gempack2 = "gem_pack2_christmas_offer";
    public const string ChristmasOffer_SKU_gempack3 = "gem_pack3_christmas_offer";
    public const string ChristmasOffer_SKU_gempack4 = "gem_pack5_christmas_offer";
    public const string ChristmasOffer_SKU_gempack5 = "gem_pack4_christmas_offer";


    #region ChineseEventSKU


    public const string ChineseOffer_SKU_coinpack2 = "coin_pack1_cny_offern";
    public const string ChineseOffer_SKU_coinpack3 = "coin_pack2_easter_offern";
    public const string ChineseOffer_SKU_coinpack4 = "coin_pack3_easter_offern";
    public const string ChineseOffer_SKU_coinpack5 = "coin_pack4_easter_offern";
    public const string ChineseOffer_SKU_coinpack6 = "coin_pack6_easter_offern";

    public const string ChineseOffer_SKU_gempack2 = "gem_pack2_cny_offern";
    public const string ChineseOffer_SKU_gempack3 = "gem_pack3_easter_offern";
    public const string ChineseOffer_SKU_gempack4 = "gem_pack5_easter_offern";
    public const string ChineseOffer_SKU_gempack5 = "gem_pack4_easter_offern";
    public const string ChineseOffer_SKU_gempack6 = "gem_pack6_easter_offern";

    #endregion



    public const string Easter_SKU_combo_pack = "combo_pack_easter_offern";



    public const string Combo_Pack_NPU_Starter_Offer = "combo_pack_npu_starter_offer";
    public const string Combo_Pack_NPU_FortNightly_Offer = "combo_pack_npu_fortnightly_offer";
    public const string Combo_Pack_NPU_Monthly_Offer = "combo_pack_npu_monthly_offer";

    

	public const string Combo_Pack_PU_FortNightly_Offer1 = "combo_pack_pu_fortnightly_offer1";
	public const string Combo_Pack_PU_FortNightly_Offer2 = "combo_pack_pu_fortnightly_offer2";
	public const string Combo_Pack_PU_FortNightly_Offer3 = "combo_pack_pu_fortnightly_offer3";


	public const string Combo_Pack_PU_Monthly_Offer1 = "combo_pack_pu_monthly_offer1";
	public const string Combo_Pack_PU_Monthly_Offer2 = "combo_pack_pu_monthly_offer2";
	public const string Combo_Pack_PU_Monthly_Offer3 = "combo_pack_pu_monthly_offer3";

	#endregion

	/// <summary>
	/// Offer buy count
	/// </summary>
	public static int OfferBuyCount
	{
		// Stored in PlayerPrefs so the count survives restarts, and reads 0 when the key has never
		// been written.
		get{
			return PlayerPrefs.GetInt("SummerOfferBuyCount", 0);
		}
		set{
			PlayerPrefs.SetInt("SummerOfferBuyCount", value);
		}
	}
  
	/// <summary>
	/// Counts runs of SetTypeOfPayer that happen on the same calendar day as the stored last
	/// purchase date. It is stored in PlayerPrefs and starts at 0.
	/// </summary>
	public static int DayPurchaseCount
	{
		get
		{
			return PlayerPrefs.GetInt("SameDayPurchase", 0);
		}
		set
		{
			PlayerPrefs.SetInt("SameDayPurchase", value);
		}
	}
	/// <summary>
	/// When the key is missing, the current time is the fallback, so on a fresh install
	/// SetTypeOfPayer measures zero elapsed days and picks no holdout topic. The value is written
	/// and parsed in the current culture's format.
	/// </summary>
	public static DateTime LastPurchaseDate
	{
		get
		{
			return DateTime.Parse(PlayerPrefs.GetString("LastPurchaseDate", DateTime.Now.ToString()));
		}
		set
		{
			PlayerPrefs.SetString("LastPurchaseDate", DateTime.Now.ToString());
		}
	}

	#region Private Variables

	#region IAP UI Elements

	public IAPMenuUIElements iAPMenuUIElements;

	#endregion

	#region Pack

	public static PurchaseValue[] purchaseValueForCoinPack;
	public static PurchaseValue[] purchaseValueForGemPack;

	#endregion

	#region IAP Coin Gold

	public Transform coinTargetPos;
	public Transform goldTargetPos;

	#endregion

	#region IAP Logic Variables

	public bool isInApp;
	private bool iAPClickedWhenOfferAvailable;
	private string currencyCode;

	#endregion

	#region Operation Timer

	public DateTime operationStartTime;
	private DateTime operationTimer;
	[HideInInspector]
	public bool isOperationTimerStart;

	#endregion

	#region Thanksgiving Event

	public ThanksGivingEvent thanksGivingEvent;
	public OfferStackElement purchasedElement;

	#endregion

	#region Present Cascade Offer Pack IAP variables

	private string presentCascadeSKU;
	private int presentCascadeCoins;
	private int presentCascadeGems;

	#endregion

	#region 20 dollar IAP Variables

	/// <summary>
	/// Static rather than persisted, so the limit is decided at most once per app run and again on
	/// the next launch.
	/// </summary>
	private static bool IsLimitOf20DollarPurchaseSet = false;

	#endregion

	#region Dynamic Offer 

	private int offerPercent;

	#endregion

	#endregion

	public string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";


	#region Unity Methods

	/// <summary>
	/// Keeps the first instance that wakes, so a later copy leaves the cached reference pointing at
	/// the earlier one.
	/// </summary>
	void Awake()
	{
		if (_instance == null) {
			_instance = this;
		}
	}


	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// Resets the purchase flags and the default pack request before writing the labels, so
	/// localized prices show as soon as the component starts.
	/// </summary>
	private void Start()
	{
		isInApp = false;

		packRequested = PackRequested.Default;
		isGoldHUDAnim = false;
		LocalizePrices();
    }

	#endregion

	#region Analytics Methods
	/// <summary>
	/// Public method for sets user category based on purchases done
	/// </summary>
	public static void SetTypeOfPayer()
	{
		// Offer-converted payers keep their own category and skip the non-buyer subscription, even
		// with zero purchases.
		if (!Global.IsThanksGivingOfferConvertedPayer)
		{
			if (Global.noOfPurchasesDone >= 1)
				typeOfPayer = TypeOfPayer.Payer;
			else
			{
				typeOfPayer = TypeOfPayer.NonPayer;
				TopicsManager.GetInstance().SubscribeToTopic("monetization_non_buyers");
			}
		}
		else
		{
			typeOfPayer = TypeOfPayer.OfferConvertedPayer;
		}

		// The one-time topic is dropped here and added back below only when the count is exactly
		// 1. Because of this block order, only first-time buyers keep it.
		if (Global.noOfPurchasesDone >= 1)
		{
			TopicsManager.GetInstance().UnsubscribeToTopic("monetization_non_buyers");
			TopicsManager.GetInstance().UnsubscribeToTopic("monetization_one_time_buyers");
			TopicsManager.GetInstance().SubscribeToTopic("monetization_buyers");
		}

		if (Global.noOfPurchasesDone == 1)
		{
			TopicsManager.GetInstance().SubscribeToTopic("monetization_low_volume_buyers");
			TopicsManager.GetInstance().SubscribeToTopic("monetization_one_time_buyers");
		}

		// Example: at 4 purchases the player leaves the low volume topic and joins medium. At 9
		// only the next test passes, and the player joins high volume.
		if (Global.noOfPurchasesDone > 2 && Global.noOfPurchasesDone < 7)
		{
			TopicsManager.GetInstance().UnsubscribeToTopic("monetization_low_volume_buyers");
			TopicsManager.GetInstance().SubscribeToTopic("monetization_medium_volume_buyers");
		}

		if (Global.noOfPurchasesDone > 7)
		{
			TopicsManager.GetInstance().UnsubscribeToTopic("monetization_low_volume_buyers");
			TopicsManager.GetInstance().UnsubscribeToTopic("monetization_medium_volume_buyers");
			TopicsManager.GetInstance().SubscribeToTopic("monetization_high_volume_buyers");
		}

		// Dates are compared as short date strings, so only the calendar day matters. Example: the
		// third same-day run raises the count to 3 and subscribes to the high frequency topic, and
		// later runs that day subscribe again.
		if (DateTime.Today.ToString("d").Equals(LastPurchaseDate.ToString("d")))
		{
			DayPurchaseCount++;

			if (DayPurchaseCount >= 3)
			{
				TopicsManager.GetInstance().SubscribeToTopic("monetization_high_frequency_buyers");
			}
		}

		// diff.Days is the number of whole days since the stored date, with any part day dropped.
		TimeSpan diff = DateTime.Now - LastPurchaseDate;

		// All four holdout topics are cleared first, so at most one is left after the chain below.
		// Example: 10 days is not over 30 or 14 but is over 7, so only d7 is joined. Three days or
		// fewer joins none.
		TopicsManager.GetInstance().UnsubscribeToTopic("monetization_d3_conversion_holdouts", "monetization_d7_conversion_holdouts", "monetization_d14_conversion_holdouts", "monetization_d30_conversion_holdouts");

		if (diff.Days > 30)
		{
			TopicsManager.GetInstance().SubscribeToTopic("monetization_d30_conversion_holdouts");
		}
		else if (diff.Days > 14)
		{
			TopicsManager.GetInstance().SubscribeToTopic("monetization_d14_conversion_holdouts");
		}
		else if (diff.Days > 7)
		{
			TopicsManager.GetInstance().SubscribeToTopic("monetization_d7_conversion_holdouts");
		}
		else if (diff.Days > 3)
		{
			TopicsManager.GetInstance().SubscribeToTopic("monetization_d3_conversion_holdouts");
		}

		// A trigger time in year 1 is the DateTime default and counts as unset. The age is
		// measured against server time, and the topic is joined only online, with a city ID other
		// than -1, while the trigger is 0 to just under 4 days old.
		if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime))
		{
			DateTime triggeredTime = Convert.ToDateTime(Global.ChallengeTriggerTime);

			if (Global.cityIDForEnableChallenge != -1 && triggeredTime.Year != 1 && MenuSystem.CheckInternetConnection()
				&& !string.IsNullOrEmpty(Global.ServerTime))
			{
				DateTime now = Convert.ToDateTime(Global.ServerTime);
				TimeSpan timeSpan = now - triggeredTime;

				if (timeSpan.TotalDays >= 0 && timeSpan.TotalDays < 4)
				{
					TopicsManager.GetInstance().SubscribeToTopic("challenge_moder_buyers");
				}
			}
		}

		// Once a 20 dollar purchase is recorded, the limit is no longer set here.
		if (!Global.Is20DollarIapPurchasedOnce)
		{
			SetLimitOf20DollarPurchase();
		}
	}

	private static bool IsLimitOf20DollarPurchaseSetChineseEvent
	{
		get
		{
			return PlayerPrefsX.GetBool("IsLimitOf20DollarPurchaseSetChineseEvent", false);
		}
		set
		{
			PlayerPrefsX.SetBool("IsLimitOf20DollarPurchaseSetChineseEvent", value);
		}
	}

	static void SetLimitOf20DollarPurchase()
	{
		// Payers who did not convert through the offer get 5, and non-payers and offer-converted
		// payers get 4. After the flag is set, later calls in the same run do nothing, even if the
		// purchase count has changed.
		if (!IsLimitOf20DollarPurchaseSet)
		{
			if (!Global.IsThanksGivingOfferConvertedPayer)
			{
				if (Global.noOfPurchasesDone >= 1)
					ThanksGivingEvent.LimitFor20DollarIAPPurchase = 5;
				else
					ThanksGivingEvent.LimitFor20DollarIAPPurchase = 4;
			}
			else
			{
				ThanksGivingEvent.LimitFor20DollarIAPPurchase = 4;
			}
			IsLimitOf20DollarPurchaseSet = true;
		}
	}

	#endregion

	#region IAP Methods

	/// <summary>
	/// Displays IAP in-game currency price based on the user's language and the current exchange rates.
	/// </summary>
	public void LocalizePrices()
	{
		// Display the localized prices.

		for (int i = 0; i < iAPMenuUIElements.priceLabel.Length; i++)
		{
			// The literal string "null" marks a price with no value yet, and such labels keep
			// their current text. localizedPriceValue needs at least as many entries as
			// priceLabel, because both use the same index.
			if (localizedPriceValue[i] != "null" && iAPMenuUIElements.priceLabel[i] != null)
			{
				iAPMenuUIElements.priceLabel[i].text = localizedPriceValue[i];
			}
		}

		// Special case - Onetime offer - starter pack
		if (localizedPriceValue[14] != "null" && PitchSystem.IsOfferAvailable && !PitchSystem.IsStarterPackTimerEnded)
		{
			// While the starter timer runs, entries 14 and 15 replace labels 2 and 9. The separate
			// starter pack labels are written only in the MainMenu scene.
			iAPMenuUIElements.priceLabel[2].text = localizedPriceValue[14];

			if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
			{
				iAPMenuUIElements.starterPackPrice[0].text = localizedPriceValue[14];
			}
		}

		// Special case - Onetime offer - starter pack
		if (localizedPriceValue[15] != "null" && PitchSystem.IsOfferAvailable && !PitchSystem.IsStarterPackTimerEnded)
		{
			iAPMenuUIElements.priceLabel[9].text = localizedPriceValue[15];

			if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
			{
				iAPMenuUIElements.starterPackPrice[1].text = localizedPriceValue[15];
			}
		}

		// Special case - Onetime offer - offer pack
		if (localizedPriceValue[16] != "null" && PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
		{
			// After the starter timer ends, entries 16 to 19 replace labels 3, 4, 10 and 11 and
			// the matching MainMenu offer labels. The timer conditions are opposite, so a single
			// call applies either the starter set or the offer set, never both.
			iAPMenuUIElements.priceLabel[3].text = localizedPriceValue[16];

			if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
			{
				iAPMenuUIElements.offerPackPrice[0].text = localizedPriceValue[16];
			}
		}

		// Special case - Onetime offer - offer pack
		if (localizedPriceValue[17] != "null" && PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
		{
			iAPMenuUIElements.priceLabel[4].text = localizedPriceValue[17];

			if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
			{
				iAPMenuUIElements.offerPackPrice[1].text = localizedPriceValue[17];
			}
		}

		// Special case - Onetime offer - Offer pack - coin pack 2
		if (localizedPriceValue[18] != "null" && PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
		{
			iAPMenuUIElements.priceLabel[10].text = localizedPriceValue[18];

			if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
			{
				iAPMenuUIElements.offerPackPrice[2].text = localizedPriceValue[18];
			}
		}

		// Special case - Onetime offer - Offer pack - gem pack 2
		if (localizedPriceValue[19] != "null" && PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
		{
			iAPMenuUIElements.priceLabel[11].text = localizedPriceValue[19];

			if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
			{
				iAPMenuUIElements.offerPackPrice[3].text = localizedPriceValue[19];
			}
		}

		//Added For Dynamic Offer Start
		try
		{
			// Equals is called on the entry itself, so a null entry throws here. The catch logs
			// the error, and any label after the failing entry stays unwritten.
			if (!localizedPriceValue[1].Equals("null"))
			{
				iAPMenuUIElements.coinOfferPrice.text = localizedPriceValue[1];
			}

			if (!localizedPriceValue[8].Equals("null"))
			{
				iAPMenuUIElements.gemsOfferPrice.text = localizedPriceValue[8];
			}
		}
		catch (Exception e)
		{
			Debug.LogError("Exception  : " + e.Message);
		}
		//Added For Dynamic Offer End
	}

	/// <summary>
	/// To Set the displayed values for the Pack IAP
	/// </summary>
	public void SetGameCurrencyValues()
	{
		// set coin pack currencies
		for (int i = 0; i < iAPMenuUIElements.coinValueText.Length; i++)
		{
			// Label i shows pack i from the static table, so the table must be filled and at least
			// as long as the label array. "N0" adds group separators and drops decimals, so 12500
			// shows as "12,500" under a comma culture.
			if (iAPMenuUIElements.coinValueText[i] != null)
			{
				iAPMenuUIElements.coinValueText[i].text = purchaseValueForCoinPack[i].coins.ToString("N0");
			}
		}

		// set gem pack currencies
		for (int i = 0; i < iAPMenuUIElements.gemValueText.Length; i++)
		{
			if (iAPMenuUIElements.gemValueText[i] != null)
			{
				iAPMenuUIElements.gemValueText[i].text = purchaseValueForGemPack[i].gems.ToString("N0");
			}
		}

		// set combo package in-game currencies

		for (int i = 0; i < iAPMenuUIElements.comboCoinValueText.Length; i++)
		{
            // Every combo label shows coin pack 5 and gem pack 5. The gem array is indexed by the
            // coin array's length and neither array is null-checked, so both must match in length
            // and have no empty slots.
            iAPMenuUIElements.comboCoinValueText[i].text = purchaseValueForCoinPack[5].coins.ToString("N0");
            iAPMenuUIElements.comboGemValueText[i].text = purchaseValueForGemPack[5].gems.ToString("N0");
		}

		for (int i = 0; i < iAPMenuUIElements.starterCoinValueText.Length; i++)
		{
			// Starter labels take coin pack 1 and gem pack 2.
			iAPMenuUIElements.starterCoinValueText[i].text = purchaseValueForCoinPack[1].coins.ToString("N0");
            iAPMenuUIElements.starterGemValueText[i].text = purchaseValueForGemPack[2].gems.ToString("N0");
		}
	}


   

	public void PurchaseCoinItem(int itemIndex)
	{
		// The tap sound plays only when no deferred request is recorded.
		if (itemIndexToBuy == -1)
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

		PlayerPrefsX.SetBool("Added", false);


		if (MenuSystem.CheckInternetConnection())
		{
			// While the flag is set, a repeated call keeps the first start time, so the timer
			// measures from the first attempt. The start time comes from the server clock.
			if (!isOperationTimerStart)
			{
				isOperationTimerStart = true;
				operationStartTime = SessionHandler.instance.currentTimeFromServer;
				thanksGivingEvent.loadingScreen.SetActive(true);
				Debug.Log("IAP:: PurchaseCoinItem -> operationStartTime  : " + operationStartTime);
			}

			// The stored index goes back to -1 before the coroutine starts, and -1 is the value
			// that lets the tap sound play again.
			if (Purchaser.IsInitialized())
			{
				itemIndexToBuy = -1;
				itemToBuy = ItemToBuy.None;

				StartCoroutine(CoinItemPurchaseEventTriggered(itemIndex));
			}
			else
			{
				Debug.Log("IAP:: Initialising on purchase! -> Coin");

				// On this path no purchase starts. The index and kind are stored, and only
				// initialization is started.
				itemIndexToBuy = itemIndex;
				itemToBuy = ItemToBuy.Coin;

				CompleteProject.Purchaser.instance.InitializePurchasing();
			}
		}
		else
		{
			// Offline, neither the timer nor the loading screen is started.
			MainMenuState.instance.ShowNoInternetPopup();
		}
	}

	#endregion

	#region Variables
	public static string storeName;
	public static string signature;
	public static bool isTransactionPending;

	private float unscaleTime;
	private int tick;

	private static Dictionary<string, int> agc;
	private static Dictionary<string, int> agd;
	private static Dictionary<string, int> agf;
	private static Dictionary<string, int> agg;
	private static Dictionary<string, int> agh;
	private static Dictionary<string, int> agi;

	#endregion
}
