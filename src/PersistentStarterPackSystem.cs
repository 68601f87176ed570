/*
 * Drives a three-day starter offer for non-paying players. StartPackTimer, reached through
 * CheckPersistentOfferTrigger, or a floating-button tap routed to EnableOfferPopup, stamps a start
 * time in PlayerPrefs, picks a PersistentPackCycle and launches the StartStarterPackTimer
 * coroutine. That coroutine builds the store offer stacks and, once per realtime second,
 * recomputes the countdown from server time. It switches to the next day's server list when the
 * day count changes, and at zero it calls DisableOffer and records when the offer may reopen.
 * Purchases go through BuyConsumable, which fills purchase metadata from the current cycle list
 * and starts a Unity IAP purchase after the tap sound ends. PurchaseSuccess grants coins and gems
 * for an OfferStackElement and sends analytics and Adjust verification.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using CompleteProject;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using System;
using System.IO;

/// <summary>
/// Selects which server list supplies the offers: escalate or large SKU set, first cycle or any
/// later cycle, and day one, two or three of the countdown. SetPersistentPackCycle chooses the
/// value, and every switch below maps each member to the same-named list on PersistentStarterPack.
/// </summary>
public enum PersistentPackCycle
{
    EscalateCycle1Day1,
    EscalateCycle1Day2,
    EscalateCycle1Day3,
    LargeCycle1Day1,
    LargeCycle1Day2,
    LargeCycle1Day3,
    EscalateCycle2Day1,
    EscalateCycle2Day2,
    EscalateCycle2Day3,
    LargeCycle2Day1,
    LargeCycle2Day2,
    LargeCycle2Day3
}

public class PersistentStarterPackSystem : MonoBehaviour {

    #region StarterSku
    /// <summary>
    /// Store product IDs for the starter offers; Awake copies all ten into
    /// persistentStarterPackSkusList, so a new SKU constant must also be added there to appear in
    /// that list.
    /// </summary>
    public const string SKU_starter_v3_coin_pack3 = "starter_v3_coin_pack3";
    public const string SKU_starter_v3_coin_pack2 = "starter_v3_coin_pack2";
    public const string SKU_starter_v3_coin_pack1 = "starter_v3_coin_pack1";

    public const string SKU_starter_v3_gem_pack5 = "starter_v3_gem_pack5";
    public const string SKU_starter_v3_gem_pack3 = "starter_v3_gem_pack3";
    public const string SKU_starter_v3_gem_pack2 = "starter_v3_gem_pack2";

    public const string SKU_starter_v3_combo_pack_20 = "starter_v3_combo_pack_20";
    public const string SKU_starter_v3_combo_pack_10 = "starter_v3_combo_pack_10";
    public const string SKU_starter_v3_combo_pack_5 = "starter_v3_combo_pack_5";
    public const string SKU_starter_v3_combo_pack_100 = "starter_v3_combo_pack_100";
    #endregion
    private static PersistentStarterPackSystem _instance;

    /// <summary>
    /// Lazy lookup: if Awake has not yet run on any instance, the first access searches the loaded
    /// scene with FindObjectOfType; it stays null when no component exists, so callers reading it
    /// early can get null.
    /// </summary>
    public static PersistentStarterPackSystem instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<PersistentStarterPackSystem>();
            }
            return _instance;
        }
    }

    #region Extra things start
    /// <summary>
    /// Set once the first automatic popup has been shown; persisted in PlayerPrefs, so the
    /// first-time auto popup in StartPackTimer fires at most once per install until the key is
    /// cleared.
    /// </summary>
    public static bool IsPersistentStarterPackShownOnce
    {
        get
        {
            return PlayerPrefsX.GetBool("IsPersistentStarterPackShownOnce", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsPersistentStarterPackShownOnce", value);
        }
    }

    /// <summary>
    /// Persisted partner of the static checkAfterSixthLevel request; once StartPackTimer shows that
    /// popup this turns true and the sixth-level branch never fires again.
    /// </summary>
    public static bool IsStarterPackShownAfterSixthLevel
    {
        get
        {
            return PlayerPrefsX.GetBool("IsStarterPackShownAfterSixthLevel", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsStarterPackShownAfterSixthLevel", value);
        }
    }

    /// <summary>
    /// Server time of the last daily-surfacing popup, stored with DateTime.ToString and read back
    /// with Convert.ToDateTime, both in the current culture's format; "-1" means it has never been
    /// shown.
    /// </summary>
    public static string StarterPackDailySurfacingShownDate
    {
        get
        {
            return PlayerPrefs.GetString("StarterPackDailySurfacingShownDate", "-1");
        }
        set
        {
            PlayerPrefs.SetString("StarterPackDailySurfacingShownDate", value);
        }
    }
    #endregion
    /// <summary>
    /// Becomes true in StartPackTimer once the payer, network, variant and purchase checks pass,
    /// and false for payers, after a purchase is recorded, or when DisableOffer ends the countdown.
    /// </summary>
    public static bool IsPersistentOfferAvailable
    {
        get
        {
            return PlayerPrefsX.GetBool("IsPersistentOfferAvailable", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsPersistentOfferAvailable", value);
        }
    }

    /// <summary>
    /// True from the moment the timer coroutine starts until DisableOffer; while true, the
    /// start-time stamping in StartPackTimer and EnableOfferPopup is skipped so a running cycle
    /// keeps its original start.
    /// </summary>
    public static bool IsPersistentStarterPackTimerStarted
    {
        get
        {
            return PlayerPrefsX.GetBool("IsPersistentStarterPackTimerStarted", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsPersistentStarterPackTimerStarted", value);
        }
    }

    /// <summary>
    /// Set by DisableOffer and cleared when the timer coroutine starts; while true,
    /// EnableOfferPopup shows nothing, so an expired offer stays closed until StartPackTimer opens
    /// a new cycle.
    /// </summary>
    public static bool IsPersistentStarterPackTimerEnded
    {
        get
        {
            return PlayerPrefsX.GetBool("IsPersistentStarterPackTimerEnded", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsPersistentStarterPackTimerEnded", value);
        }
    }

    /// <summary>
    /// Server time when the current cycle began, or "-1" when no cycle is running. Both the
    /// countdown and the day index in SetPersistentPackCycle are measured from this value.
    /// </summary>
    public static string PersistentStarterPackStartTime
    {
        get
        {
            return PlayerPrefs.GetString("PersistentStarterPackStartTime", "-1");
        }
        set
        {
            PlayerPrefs.SetString("PersistentStarterPackStartTime", value);
        }
    }

    /// <summary>
    /// Server time at which the last countdown reached zero; StartPackTimer only checks the reopen
    /// date when this holds a value other than "-1".
    /// </summary>
    public static string PersistentStarterPackEndTime
    {
        get
        {
            return PlayerPrefs.GetString("PersistentStarterPackEndTime", "-1");
        }
        set
        {
            PlayerPrefs.SetString("PersistentStarterPackEndTime", value);
        }
    }

    /// <summary>
    /// Counts cycles started: 0 before any offer, 1 during the first cycle, and anything above 1
    /// switches SetPersistentPackCycle to the Cycle2 server lists.
    /// </summary>
    public static int PersistentStarterPackCycleNumber
    {
        get
        {
            return PlayerPrefs.GetInt("PersistentStarterPackCycleNumber", 0);
        }
        set
        {
            PlayerPrefs.SetInt("PersistentStarterPackCycleNumber", value);
        }
    }

    public static string PersistentStarterPackPurchasedSku
    {
        get
        {
            return PlayerPrefs.GetString("PersistentStarterPackPurchasedSku", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("PersistentStarterPackPurchasedSku", value);
        }
    }

    /// <summary>
    /// Once true, StartPackTimer turns the offer off and returns early on every later call; this
    /// method sets it itself when the player is classified as a payer.
    /// </summary>
    public static bool IsPurchasedPersistentStarterPack
    {
        get
        {
            return PlayerPrefsX.GetBool("IsPurchasedPersistentStarterPack", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsPurchasedPersistentStarterPack", value);
        }
    }

    /// <summary>
    /// Earliest server time at which a new cycle may open, written as end time plus
    /// Global.persistentStarterPackGapDay days; for example, with a gap of 2, a cycle ending Monday
    /// 10:00 can reopen from Wednesday 10:00.
    /// </summary>
    public static string NextPersistentStarterOfferDate
    {
        get
        {
            return PlayerPrefs.GetString("NextPersistentStarterOfferDate", "-1");
        }
        set
        {
            PlayerPrefs.SetString("NextPersistentStarterOfferDate", value);
        }
    }
    /// <summary>
    /// Current day and cycle selection; SetStarterPackData, SetDataBeforePurchase,
    /// InstantiatePersistentOfferObjects and GetCycleDataBySku all read it, so it must be set by
    /// SetPersistentPackCycle before any of them runs.
    /// </summary>
    public PersistentPackCycle persistentStarterPackCycle;
    public List<string> persistentStarterPackSkusList = new List<string>();

    ConfigurationBuilder builder;

    /// <summary>
    /// Handle to the running countdown coroutine; it is kept so a restart or DisableOffer can stop
    /// the old loop before a second one ticks in parallel.
    /// </summary>
    Coroutine offerTimerCoroutine;
    /// <summary>
    /// isTimerRunning is not persisted, so after an app restart it is false and StartPackTimer
    /// resumes the countdown from the stored start time; the coroutine loop runs only while it
    /// stays true.
    /// </summary>
    public bool isTimerRunning, isTimerStarted;

    public static bool canShowStarterPack;
    public static bool isOfferTimerEnded;

    public GameObject starterPack;

    public Button btnCoinPack, btnGemPack, btnComboPack;
    public Text starterCoinPackValue, starterGemPackValue, starterComboCoinPackValue, starterComboGemPackValue;
    public Text starterCoinPackPrice, starterGemPackPrice, starterComboPackPrice;
    public Text starterPackTimerText;

    public IAPMenuUIElements iAPMenuUIElements;

    /// <summary>
    /// Static request flags set outside this class; StartPackTimer clears checkAfterSixthLevel only
    /// after the popup is actually shown, and shouldShowDailySurfacingPopup only once the screen
    /// allows a popup, so a request made while a popup is blocked stays pending.
    /// </summary>
    public static bool checkAfterSixthLevel = false;
    public static bool shouldShowDailySurfacingPopup = false;

    public Button persistentStarterPackOfferButton;
    public Text persistentStarterPackOfferButtonLabel;
    public Text starterPackTimerTextFloatyButton;

    public ScrollRect specialOfferScrollRect;

    /// <summary>
    /// Both lists are filled in the same loop in InstantiatePersistentOfferObjects, so entry i of
    /// one matches entry i of the other; PurchaseSuccess uses its index argument against
    /// offerStackElements.
    /// </summary>
    public List<OfferStack> offerStackElements;
    public List<OfferStackElement> offerStackElementData;

    public RectTransform gridSpecialOfferPack;

    public ServerDataConfigHandler serverDataConfigHandler;

    public static bool fileExistAtPersistentPath = false;

    /// <summary>
    /// The three SKUs shown in the popup, in the order coin pack, gem pack, combo pack;
    /// SetStarterPackData rebuilds it and SetLocalizedPrices reads positions 0 to 2.
    /// </summary>
    public List<string> starterPackSkus;

    public int IAPIndex = -1;
    /// <summary>
    /// One-shot flag set before BuyConsumable is called for a stack purchase; BuyConsumable reads
    /// it to skip the tap sound and mark the source, then resets it for the next call.
    /// </summary>
    public bool callingFromOfferStack = false;

    /// <summary>
    /// skuToBuy holds the SKU whose purchase waited for store initialization; calledFromPopup
    /// selects the currency-sourced label in PurchaseSuccess; fromAutoPopup tells EnableOfferPopup
    /// not to report a floaty tap.
    /// </summary>
    public static string skuToBuy = string.Empty;
    public static bool calledFromPopup = false;
    public static bool fromAutoPopup;

    /// <summary>
    /// Only the first instance registers itself, so a second component in another scene keeps the
    /// earlier one as the singleton. The SKU list is rebuilt on every Awake and replaces whatever
    /// the inspector held.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        persistentStarterPackSkusList = new List<string>();
        persistentStarterPackSkusList.Add(SKU_starter_v3_gem_pack3);
        persistentStarterPackSkusList.Add(SKU_starter_v3_coin_pack2);
        persistentStarterPackSkusList.Add(SKU_starter_v3_coin_pack1);
        persistentStarterPackSkusList.Add(SKU_starter_v3_gem_pack5);
        persistentStarterPackSkusList.Add(SKU_starter_v3_coin_pack3);
        persistentStarterPackSkusList.Add(SKU_starter_v3_combo_pack_20);
        persistentStarterPackSkusList.Add(SKU_starter_v3_combo_pack_10);
        persistentStarterPackSkusList.Add(SKU_starter_v3_combo_pack_5);
        persistentStarterPackSkusList.Add(SKU_starter_v3_combo_pack_100);
        persistentStarterPackSkusList.Add(SKU_starter_v3_gem_pack2);
    }

    /// <summary>
    /// Entry point for every starter purchase. The order matters: SetDataBeforePurchase must fill
    /// the InAppPurchaseScript statics before the analytics events read them, and the actual store
    /// call is deferred to PurchaseAfterSound.
    /// </summary>
    public void BuyConsumable(string sku)
    {
        if (!callingFromOfferStack) SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        // A popup tap counts as from the popup; the stack flag is cleared here, so a later popup
        // tap is not mistaken for a stack purchase.
        calledFromPopup = !callingFromOfferStack;
        callingFromOfferStack = false;

        SetDataBeforePurchase(sku);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_iap_tapped);

        // Tags the purchase with the screen it came from; on any other menu state Global.pitchID
        // keeps whatever value was set last.
        switch (MenuSystem.instance.CurrentStateID)
        {
            case StateID.CitySelectionState:
                Global.pitchID = "City Selection";
                break;
            case StateID.LevelSelectionState:
                Global.pitchID = "Level Selection";
                break;
            case StateID.LevelResultState:
                Global.pitchID = "Level Result";
                break;
            case StateID.UpgradeMenuState:
                Global.pitchID = "Interior Upgrade";
                break;
            case StateID.ExteriorUpgradeState:
                Global.pitchID = "Exterior Upgrade";
                break;
        }

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.psp_iap_sku_buy_tapped);
        StartCoroutine(PurchaseAfterSound(sku));
    }

    /// <summary>
    /// Invoke looks the method up by name after one second, so renaming StartPackTimer silently
    /// stops this trigger.
    /// </summary>
    public void CheckPersistentOfferTrigger()
    {
        Invoke("StartPackTimer", 1f);
    }

    /// <summary>
    /// Deactivating and reactivating the label makes Unity run OnDisable and OnEnable on its
    /// components again, letting any text set up in OnEnable refresh.
    /// </summary>
    public void LocalizeBestDealOfferLabel()
    {
        if (persistentStarterPackOfferButtonLabel != null)
        {
            persistentStarterPackOfferButtonLabel.gameObject.SetActive(false);
            persistentStarterPackOfferButtonLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Decides whether a cycle should open or resume and whether a popup should be surfaced. It
    /// bails out for payers, when offline or server time is not fetched yet, for other starter pack
    /// variants, and after a purchase; every later time comparison depends on SessionHandler's
    /// server time.
    /// </summary>
    public void StartPackTimer()
    {
        // Payers never see the offer: availability is cleared and the purchased flag set, which
        // makes the purchased check below stop every later call too.
        if (InAppPurchaseScript.typeOfPayer == TypeOfPayer.Payer)
        {
            //remove all things
            IsPersistentOfferAvailable = false;
            IsPurchasedPersistentStarterPack = true;
            return;
        }

        // No persisted value changes here, so the next call retries once both the network and the
        // server time are available.
        if (!MenuSystem.CheckInternetConnection() || !SessionHandler.isServerTimeFetched)
        {
            return;
        }

        if (SwrveManager.GetInstance().starterPackType != StarterPackType.var_new_starter_pack)
        {
            return;
        }

        if (IsPurchasedPersistentStarterPack)
        {
            IsPersistentOfferAvailable = false;
            return;
        }

        // openPack stays true unless a previous cycle has ended and its reopen date still lies
        // ahead; for example, if NextPersistentStarterOfferDate is 90 minutes ahead, TotalMinutes
        // is 90 and no cycle starts.
        bool openPack = true;
        if (PersistentStarterPackEndTime != "-1" && !isTimerRunning)
        {
            DateTime currentTimeFromServer = SessionHandler.instance.currentTimeFromServer;
            DateTime nextOfferDateTime = Convert.ToDateTime(NextPersistentStarterOfferDate);
            TimeSpan tsDiff = nextOfferDateTime - currentTimeFromServer;
            if (tsDiff.TotalMinutes > 0)
            {
                openPack = false;
            }
        }

        // Marked available once the guards above pass, even when openPack is false because the
        // reopen date is still ahead.
        IsPersistentOfferAvailable = true;
        // A "-1" start time means no cycle is active, because DisableOffer resets it; starting one
        // stamps the server time and bumps the cycle number, so a second opening moves to the
        // Cycle2 lists.
        if (PersistentStarterPackStartTime == "-1" && (openPack) && !isTimerRunning)
        {
            //show Starter Pack
            if (!IsPersistentStarterPackTimerStarted)
            {
                PersistentStarterPackStartTime = SessionHandler.instance.currentTimeFromServer.ToString();
            }
            PersistentStarterPackCycleNumber++;
        }

        // Runs both for a freshly stamped cycle and for one resumed after restart. The end time is
        // reset so the reopen-date check above is skipped while this cycle lives, and any old
        // coroutine is stopped first so only one countdown ticks.
        if (PersistentStarterPackStartTime != "-1" && (openPack) && !isTimerRunning)
        {
            SetPersistentPackCycle();
            isTimerRunning = true;
            isOfferTimerEnded = false;
            PersistentStarterPackEndTime = "-1";

            if (offerTimerCoroutine != null)
            {
                StopCoroutine(offerTimerCoroutine);
            }
            offerTimerCoroutine = StartCoroutine(StartStarterPackTimer());
        }
        

        //Autopopup / Daily Surfacing show offer
        if (!IsPersistentStarterPackShownOnce && !OnBoarding.instance.onBoardingPlaying && isTimerRunning)
        {
            // The first-time auto popup needs a running timer, no onboarding, and a city or level
            // selection screen with no daily quest UI open. The shown-once flag is written only
            // after EnableOfferPopup is called.
            if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
            {
                if (CitySelectionState.instance != null && CitySelectionState.instance.isAnyPopUpNotActiveForDailyQuest() && !DailyQuestUIHandler.Instance.isUIActive)
                {
                    fromAutoPopup = true;
                    EnableOfferPopup();
                    IsPersistentStarterPackShownOnce = true;
                }
            }

            if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
            {
                if (DailyQuestUIHandler.Instance != null && !DailyQuestUIHandler.Instance.isUIActive)
                {
                    fromAutoPopup = true;
                    EnableOfferPopup();
                    IsPersistentStarterPackShownOnce = true;
                }
            }
        }

        // Daily surfacing takes priority over the sixth-level popup in the same call. On any
        // screen except city selection, only the daily quest UI blocks it.
        if (shouldShowDailySurfacingPopup && isTimerRunning)
        {
            bool showPopup = false;

            if (!OnBoarding.instance.onBoardingPlaying)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    if (CitySelectionState.instance != null && CitySelectionState.instance.isAnyPopUpNotActiveForDailyQuest() && !DailyQuestUIHandler.Instance.isUIActive)
                    {
                        showPopup = true;
                    }
                }
                else
                {
                    if (DailyQuestUIHandler.Instance != null && !DailyQuestUIHandler.Instance.isUIActive)
                    {
                        showPopup = true;
                    }
                }
            }

            if (showPopup)
            {
                // The first surfacing just stamps the time. Later ones compare server time with
                // the stored stamp and fire once a day has passed since that stamp; the stamp is
                // refreshed each time it shows.
                if (StarterPackDailySurfacingShownDate == "-1")
                {
                    StarterPackDailySurfacingShownDate = SessionHandler.instance.currentTimeFromServer.ToString();
                    fromAutoPopup = true;
                    EnableOfferPopup();
                }
                else
                {
                    DateTime lastShownDate = Convert.ToDateTime(StarterPackDailySurfacingShownDate);
                    DateTime nextShownDate = SessionHandler.instance.currentTimeFromServer;
                    TimeSpan tsDiff = nextShownDate - lastShownDate;
                    if (tsDiff.TotalDays >= 1)
                    {
                        StarterPackDailySurfacingShownDate = SessionHandler.instance.currentTimeFromServer.ToString();
                        fromAutoPopup = true;
                        EnableOfferPopup();
                    }
                }
                // The request is consumed only when the screen allowed a popup, even if the time
                // check decided not to show one.
                shouldShowDailySurfacingPopup = false;
            }
        }
        else if (checkAfterSixthLevel && isTimerRunning && !IsStarterPackShownAfterSixthLevel)
        {
            // Same screen gating as daily surfacing. Both flags are updated only on success, so a
            // blocked attempt is retried on the next StartPackTimer call.
            bool showPopup = false;

            if (!OnBoarding.instance.onBoardingPlaying)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    if (CitySelectionState.instance != null && CitySelectionState.instance.isAnyPopUpNotActiveForDailyQuest() && !DailyQuestUIHandler.Instance.isUIActive)
                    {
                        showPopup = true;
                    }
                }
                else
                {
                    if (DailyQuestUIHandler.Instance != null && !DailyQuestUIHandler.Instance.isUIActive)
                    {
                        showPopup = true;
                    }
                }
            }

            if (showPopup)
            {
                fromAutoPopup = true;
                EnableOfferPopup();
                checkAfterSixthLevel = false;
                IsStarterPackShownAfterSixthLevel = true;
            }
        }
    }

    /// <summary>
    /// Shows the offer popup from an auto trigger or a floaty tap. It skips everything when the
    /// feature flag is off, for other starter pack variants, or while bubble tea onboarding runs;
    /// CitySelectionState.instance must exist for that check.
    /// </summary>
    public void EnableOfferPopup()
    {
        if (!Global.isPersistentStarterPackEnabled)
            return;

        if (SwrveManager.GetInstance().starterPackType != StarterPackType.var_new_starter_pack)
        {
            return;
        }

        if (CitySelectionState.instance.isbubbleTeaOnboardingEnabled)
            return;

        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        // Only a manual tap sets the screen tag and reports psp_floaty_tapped; auto popups come in
        // with fromAutoPopup set by the caller.
        if (!fromAutoPopup)
        {
            switch (MenuSystem.instance.CurrentStateID)
            {
                case StateID.CitySelectionState:
                    Global.pitchID = "City Selection";
                    break;
                case StateID.LevelSelectionState:
                    Global.pitchID = "Level Selection";
                    break;
                case StateID.LevelResultState:
                    Global.pitchID = "Level Result";
                    break;
                case StateID.UpgradeMenuState:
                    Global.pitchID = "Interior Upgrade";
                    break;
                case StateID.ExteriorUpgradeState:
                    Global.pitchID = "Exterior Upgrade";
                    break;
            }

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.psp_floaty_tapped);
        }

        // An ended countdown blocks the popup entirely. Unlike StartPackTimer, this path does not
        // consult NextPersistentStarterOfferDate, so reopening after expiry depends on
        // IsPersistentStarterPackTimerEnded staying true until StartPackTimer starts a new cycle.
        if (!IsPersistentStarterPackTimerEnded)
        {
            // Starts the countdown the same way StartPackTimer does when a tap arrives before any
            // timer is running in this session.
            if (!isTimerRunning)
            {
                //show Starter Pack
                if (PersistentStarterPackStartTime == "-1")
                {
                    if (!IsPersistentStarterPackTimerStarted)
                    {
                        PersistentStarterPackStartTime = SessionHandler.instance.currentTimeFromServer.ToString();
                    }
                    PersistentStarterPackCycleNumber++;
                }

                SetPersistentPackCycle();
                isTimerRunning = true;
                isOfferTimerEnded = false;
                PersistentStarterPackEndTime = "-1";

                if (offerTimerCoroutine != null)
                {
                    StopCoroutine(offerTimerCoroutine);
                }
                offerTimerCoroutine = StartCoroutine(StartStarterPackTimer());
            }

            // The popup's parent container is activated as well, since the popup stays hidden
            // while its parent is inactive.
            starterPack.transform.parent.gameObject.SetActive(true);
            starterPack.SetActive(true);

            switch (MenuSystem.instance.CurrentStateID)
            {
                case StateID.CitySelectionState:
                    Global.pitchID = "City Selection";
                    break;
                case StateID.LevelSelectionState:
                    Global.pitchID = "Level Selection";
                    break;
                case StateID.LevelResultState:
                    Global.pitchID = "Level Result";
                    break;
                case StateID.UpgradeMenuState:
                    Global.pitchID = "Interior Upgrade";
                    break;
                case StateID.ExteriorUpgradeState:
                    Global.pitchID = "Exterior Upgrade";
                    break;
            }

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.psp_popup_shown);
        }

        // Resets the auto flag so the next call counts as a manual tap unless its caller sets the
        // flag again.
        fromAutoPopup = false;
    }

    /// <summary>
    /// Hides the popup and its parent; in the MainMenu scene it also asks CitySelectionState to
    /// re-run its challenge checks that a closed popup may now allow.
    /// </summary>
    public void CloseOfferPopup()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        var currentSceneName = SceneManager.GetActiveScene().name;
        starterPack.transform.parent.gameObject.SetActive(false);
        starterPack.SetActive(false);
        if (currentSceneName.Equals("MainMenu"))
        {
            CitySelectionState.instance.CheckChallengeTrigger();
            CitySelectionState.instance.settingChallengeUI();
        }
    }

    /// <summary>
    /// Grants a completed stack purchase described by element. index must be a valid position in
    /// offerStackElements, because the coin animation starts from that stack's position.
    /// </summary>
    public void PurchaseSuccess(int index, string receipt, OfferStackElement element)
    {
        // packRequested is parsed from the SKU tapped before this call, before tapItemSKU is
        // overwritten with the element's SKU.
        InAppPurchaseScript.instance.packRequested = SwrveUtility.ToEnum<PackRequested>(InAppPurchaseScript.tapItemSKU, true);
        if (element.skuName != null)
        {
            InAppPurchaseScript.tapItemSKU = element.skuName;
        }

        PlayerPrefsX.SetBool("Added", true);

        int coinMultiplier = 0;
        int gemMultiplier = 0;

        // The reward strings from server data are parsed with int.Parse, so a non-numeric value
        // throws and the remaining steps of this method do not run.
        if (InAppPurchaseScript.tapItemSKU != null)
        {
            InAppPurchaseScript.instance.isInApp = true;

            coinMultiplier = int.Parse(element.offerCoinMultipier);
            gemMultiplier = int.Parse(element.offerGemMultipier);

            // Amount equals the base reward times the offer multiplier; for example, coinRewarded
            // "1000" with offerCoinMultipier "2" gives 2000 coins, and a multiplier of "0" grants
            // none.
            int coinAmmount = (int.Parse(element.coinRewarded) * coinMultiplier);
            int gemAmmount = (int.Parse(element.gemRewarded) * gemMultiplier);

            Global.gcSourced = coinAmmount.ToString();
            Global.pcSourced = gemAmmount.ToString();

            Global.gcSourcedDouble = coinAmmount;
            Global.pcSourcedDouble = gemAmmount;

            Global.noOfPurchasesDone++;

            bool coinState = false;
            bool gemState = false;

            // The animation flags come from the base reward alone, so a zero base shows no coin or
            // gem flight even when a multiplier is set.
            if (int.Parse(element.coinRewarded) > 0)
            {
                coinState = true;
            }

            if (int.Parse(element.gemRewarded) > 0)
            {
                gemState = true;
            }

            InAppPurchaseScript.instance.purchasedElement = element;

            InAppPurchaseScript.instance.CoinLerpAnim(offerStackElements[index].gameObject.transform.position, coinState, gemState);

            Global.pitchResult = "null";
        }

        Global.offerID = "null";
        Global.pitchResult = "null";

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);

        string currencySourced = string.Empty;

        if (coinMultiplier > 0)
        {
            currencySourced = currencySourced + string.Empty + coinMultiplier + "x Coins ";
        }
        if (gemMultiplier > 0)
        {
            currencySourced = currencySourced + string.Empty + gemMultiplier + "x Gems";
        }

        if (calledFromPopup)
        {
            Global.sourceType = "starter_popup_iap_purchase";
        }
        else
        {
            Global.sourceType = "IAP Purchase";
        }

        Global.sourceName = "SKU_" + element.skuName;
        //Firebase Event
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
        // Adjust verification runs only when a price string was recorded for this purchase; any
        // exception is logged and the success handling below still runs.
        if (!string.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
        {
            try
            {
                double price = InAppPurchaseScript.instance.CurrencyToDouble(Global.IAPPrice);
                Dictionary<string, string> payload = new Dictionary<string, string>();
                payload.Add("Sku", InAppPurchaseScript.purchasedSKU);   // as string
                payload.Add("OrderID", InAppPurchaseScript.transaction_id);    // as string
                com.adjust.sdk.purchase.AdjustPurchase.VerifyPurchaseAndroid(
                    InAppPurchaseScript.purchasedSKU,
                    InAppPurchaseScript.purchaseToken,
                    InAppPurchaseScript.payLoad,
                    InAppPurchaseScript.instance.VerificationInfoDelegate, 
                    "AdjustPurchase");
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated);
            }
            catch (Exception e)
            {
                Debug.LogError("Verify:: Double Verify Start2::" + e.Message);
            }
        }

        // Ends the purchase operation that PurchaseAfterSound opened: it hides the loading screen
        // and clears the operation flag so the next purchase can start its own timer.
        InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
        InAppPurchaseScript.instance.isOperationTimerStart = false;

        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

        MainMenuState.instance.UpdateTreasury();

        // Cleared last because every step above reads the tapped SKU.
        InAppPurchaseScript.tapItemSKU = string.Empty;
    }

    /// <summary>
    /// Destroys every instantiated stack and nulls the list, so every reader must check for null,
    /// as CheckOnlinOffline does.
    /// </summary>
    public void DestroyAllPersistentOfferStacks()
    {
        if (offerStackElements == null) return;
        for (int i = 0; i < offerStackElements.Count; i++)
        {
            Destroy(offerStackElements[i].gameObject);
        }
        offerStackElements = null;
    }

    /// <summary>
    /// Ends the current cycle. It stops the countdown, resets the start time to "-1" so
    /// StartPackTimer opens a new cycle later, marks the offer ended, and hides the popup, the
    /// floaty button and the store labels.
    /// </summary>
    public void DisableOffer()
    {
        if (offerTimerCoroutine != null)
        {
            StopCoroutine(offerTimerCoroutine);
        }
        // isTimerRunning is cleared as well, so the coroutine loop would exit on its next check
        // even if the stop did not take effect.
        isOfferTimerEnded = true;
        isTimerRunning = false;
        PersistentStarterPackStartTime = "-1";
        IsPersistentStarterPackTimerStarted = false;
        if (starterPack.activeSelf)
        {
            CloseOfferPopup();
        }
        DestroyAllPersistentOfferStacks();
        IsPersistentOfferAvailable = false;
        IsPersistentStarterPackTimerEnded = true;
        if (persistentStarterPackOfferButton != null)
        {
            // The floaty button sits two levels below the object that is hidden, matching the path
            // used wherever the button is shown.
            persistentStarterPackOfferButton.transform.parent.parent.gameObject.SetActive(false);
        }

        iAPMenuUIElements.coinTabOfferEnds.SetActive(false);
        iAPMenuUIElements.gemTabOfferEnds.SetActive(false);

        iAPMenuUIElements.starterPackExtraCoinLabel.SetActive(false);
        iAPMenuUIElements.starterPackExtraGemLabel.SetActive(false);

        iAPMenuUIElements.offerPackExtraCoinLabel[0].SetActive(false);
        iAPMenuUIElements.offerPackExtraCoinLabel[1].SetActive(false);

        iAPMenuUIElements.offerPackExtraGemLabel[0].SetActive(false);
        iAPMenuUIElements.offerPackExtraGemLabel[1].SetActive(false);
    }

    /// <summary>
    /// Returns the current cycle's list from ServerIAPHandler's parsed data, using the same mapping
    /// as SetStarterPackData; it returns null when persistentStarterPackCycle is not one of the
    /// twelve members.
    /// </summary>
    public List<PersistentStarterPack.PersistentPackCycleData> GetCycleDataBySku(string sku)
    {
        PersistentStarterPack psp = ServerIAPHandler.Instance.psp;

        if (persistentStarterPackCycle == PersistentPackCycle.EscalateCycle1Day1)
        {
            return psp.Escalate_Cycle1_Day1;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.EscalateCycle1Day2)
        {
            return psp.Escalate_Cycle1_Day2;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.EscalateCycle1Day3)
        {
            return psp.Escalate_Cycle1_Day3;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.LargeCycle1Day1)
        {
            return psp.Large_Cycle1_Day1;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.LargeCycle1Day2)
        {
            return psp.Large_Cycle1_Day2;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.LargeCycle1Day3)
        {
            return psp.Large_Cycle1_Day3;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.EscalateCycle2Day1)
        {
            return psp.Escalate_Cycle2_Day1;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.EscalateCycle2Day2)
        {
            return psp.Escalate_Cycle2_Day2;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.EscalateCycle2Day3)
        {
            return psp.Escalate_Cycle2_Day3;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.LargeCycle2Day1)
        {
            return psp.Large_Cycle2_Day1;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.LargeCycle2Day2)
        {
            return psp.Large_Cycle2_Day2;
        }
        else if (persistentStarterPackCycle == PersistentPackCycle.LargeCycle2Day3)
        {
            return psp.Large_Cycle2_Day3;
        }
        return null;
    }

    /// <summary>
    /// Chooses the day and cycle list from the time elapsed since PersistentStarterPackStartTime,
    /// then refreshes the popup through SetStarterPackData, so the start time must already be a
    /// parseable date.
    /// </summary>
    private void SetPersistentPackCycle()
    {
        DateTime currentTimeFromServer = SessionHandler.instance.currentTimeFromServer;
        DateTime nextOfferDateTime = Convert.ToDateTime(PersistentStarterPackStartTime);
        TimeSpan tsDiff = currentTimeFromServer - nextOfferDateTime;
        // The cast truncates toward zero: 30 hours gives 1.25 and then 1, so day two; a slightly
        // negative difference, with server time before the stored start, also lands on day one.
        int dateDiff = (int)tsDiff.TotalDays;

        // Under one day is day one, under two days is day two, and anything later is day three.
        // The sku-set variant picks the escalate or large lists, and any cycle number above 1
        // picks Cycle2.
        if (dateDiff < 1)
        {
            if (SwrveManager.GetInstance().starterPackSkuSet == StarterPackSkuSet.var_escalate_cycle_1)
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle2Day1;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle1Day1;
                }
            }
            else
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle2Day1;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle1Day1;
                }
            }
        }
        else if (dateDiff < 2)
        {
            if (SwrveManager.GetInstance().starterPackSkuSet == StarterPackSkuSet.var_escalate_cycle_1)
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle2Day2;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle1Day2;
                }
            }
            else
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle2Day2;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle1Day2;
                }
            }
        }
        else
        {
            if (SwrveManager.GetInstance().starterPackSkuSet == StarterPackSkuSet.var_escalate_cycle_1)
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle2Day3;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle1Day3;
                }
            }
            else
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle2Day3;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle1Day3;
                }
            }
        }
        // Refreshes popup prices, amounts and button actions for the chosen list.
        SetStarterPackData();
    }

    #region Purchase Persistent Offer Functions
    /// <summary>
    /// The store counts as ready only when both the controller and the extension provider have been
    /// set by the Purchaser's initialization.
    /// </summary>
    private bool IsInitialized()
    {
        return Purchaser.m_StoreController != null && Purchaser.m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Starts the store purchase for one product ID. Nothing happens beyond a log line when the
    /// store is not ready or the product is missing or unavailable, so the loading screen opened by
    /// PurchaseAfterSound stays up in those cases.
    /// </summary>
    private void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            UnityEngine.Purchasing.Product product = Purchaser.m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.LogError(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                Purchaser.m_StoreController.InitiatePurchase(product);
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_initated);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.LogError("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.LogError("BuyProductID FAIL. Not initialized.");
        }
    }

    /// <summary>
    /// Replaces the popup's server prices with the store's localized strings, looked up by
    /// store-specific ID, keeping the server text when the store string is empty; it then rewrites
    /// prices in the cached server data.
    /// </summary>
    public void SetLocalizedPrices()
    {
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            ProductCollection products = Purchaser.m_StoreController.products;
            if (products == null) return;
            // Entries 0, 1 and 2 are the coin, gem and combo SKUs that SetStarterPackData stored.
            if (starterPackSkus != null && starterPackSkus.Count > 0)
            {
                if (!string.IsNullOrEmpty(products.WithStoreSpecificID(starterPackSkus[0]).metadata.localizedPriceString))
                    starterCoinPackPrice.text = products.WithStoreSpecificID(starterPackSkus[0]).metadata.localizedPriceString;
                if (!string.IsNullOrEmpty(products.WithStoreSpecificID(starterPackSkus[1]).metadata.localizedPriceString))
                    starterGemPackPrice.text = products.WithStoreSpecificID(starterPackSkus[1]).metadata.localizedPriceString;
                if (!string.IsNullOrEmpty(products.WithStoreSpecificID(starterPackSkus[2]).metadata.localizedPriceString))
                    starterComboPackPrice.text = products.WithStoreSpecificID(starterPackSkus[2]).metadata.localizedPriceString;
            }

            UpdatePriceToLocal();
        }
    }

    /// <summary>
    /// Patches the raw server JSON in Global.persistentStarterPackData so that every entry's
    /// "price" field holds the store's localized string, then saves and reparses it when at least
    /// one price changed.
    /// </summary>
    private void UpdatePriceToLocal()
    {
        JSONNode psp = JSONNode.Parse(Global.persistentStarterPackData);

        bool localizedPriceSet = false;

        // The twelve keys match the list field names on PersistentStarterPack, which is what lets
        // JsonUtility read the rewritten text back into those fields.
        for (int i = 0; i < 12; i++)
        {
            string cycleDataKey = string.Empty;

            if (i == 0)
                cycleDataKey = "Escalate_Cycle1_Day1";
            else if (i == 1)
                cycleDataKey = "Escalate_Cycle1_Day2";
            else if (i == 2)
                cycleDataKey = "Escalate_Cycle1_Day3";
            else if (i == 3)
                cycleDataKey = "Escalate_Cycle2_Day1";
            else if (i == 4)
                cycleDataKey = "Escalate_Cycle2_Day2";
            else if (i == 5)
                cycleDataKey = "Escalate_Cycle2_Day3";
            else if (i == 6)
                cycleDataKey = "Large_Cycle1_Day1";
            else if (i == 7)
                cycleDataKey = "Large_Cycle1_Day2";
            else if (i == 8)
                cycleDataKey = "Large_Cycle1_Day3";
            else if (i == 9)
                cycleDataKey = "Large_Cycle2_Day1";
            else if (i == 10)
                cycleDataKey = "Large_Cycle2_Day2";
            else if (i == 11)
                cycleDataKey = "Large_Cycle2_Day3";

            for (int j = 0; j < psp[cycleDataKey].AsArray.Count; j++)
            {
                // An entry whose store price string is empty keeps its server price.
                if (!string.IsNullOrEmpty(Purchaser.storeController.products.WithStoreSpecificID(psp[cycleDataKey][j]["skuName"].Value).metadata.localizedPriceString))
                {
                    localizedPriceSet = true;
                    psp[cycleDataKey][j]["price"].Value = Purchaser.storeController.products.WithStoreSpecificID(psp[cycleDataKey][j]["skuName"].Value).metadata.localizedPriceString;
                }
            }
        }

        // Skipped when fileExistAtPersistentPath is true or when no price was replaced.
        if (localizedPriceSet && !fileExistAtPersistentPath)
        {
            WriteFilesToLocal(psp.ToString());
        }
    }


    /// <summary>
    /// Builds the popup for the current cycle from the first three list entries: entry 0 fills the
    /// coin pack, entry 1 the gem pack and entry 2 the combo. A non-empty list must therefore hold
    /// at least three entries.
    /// </summary>
    private void SetStarterPackData()
    {
        PersistentStarterPack psp = ServerIAPHandler.Instance.psp;

        starterPackSkus = new List<string>();
        List<PersistentStarterPack.PersistentPackCycleData> cycleData = new List<PersistentStarterPack.PersistentPackCycleData>();

        switch (persistentStarterPackCycle)
        {
            case PersistentPackCycle.EscalateCycle1Day1:
                cycleData = psp.Escalate_Cycle1_Day1;
                break;
            case PersistentPackCycle.EscalateCycle1Day2:
                cycleData = psp.Escalate_Cycle1_Day2;
                break;
            case PersistentPackCycle.EscalateCycle1Day3:
                cycleData = psp.Escalate_Cycle1_Day3;
                break;
            case PersistentPackCycle.LargeCycle1Day1:
                cycleData = psp.Large_Cycle1_Day1;
                break;
            case PersistentPackCycle.LargeCycle1Day2:
                cycleData = psp.Large_Cycle1_Day2;
                break;
            case PersistentPackCycle.LargeCycle1Day3:
                cycleData = psp.Large_Cycle1_Day3;
                break;
            case PersistentPackCycle.EscalateCycle2Day1:
                cycleData = psp.Escalate_Cycle2_Day1;
                break;
            case PersistentPackCycle.EscalateCycle2Day2:
                cycleData = psp.Escalate_Cycle2_Day2;
                break;
            case PersistentPackCycle.EscalateCycle2Day3:
                cycleData = psp.Escalate_Cycle2_Day3;
                break;
            case PersistentPackCycle.LargeCycle2Day1:
                cycleData = psp.Large_Cycle2_Day1;
                break;
            case PersistentPackCycle.LargeCycle2Day2:
                cycleData = psp.Large_Cycle2_Day2;
                break;
            case PersistentPackCycle.LargeCycle2Day3:
                cycleData = psp.Large_Cycle2_Day3;
                break;
        }

        if (cycleData.Count > 0)
        {
            starterPackSkus.Add(cycleData[0].skuName);
            starterPackSkus.Add(cycleData[1].skuName);
            starterPackSkus.Add(cycleData[2].skuName);

            starterCoinPackPrice.text = cycleData[0].price;
            starterGemPackPrice.text = cycleData[1].price;
            starterComboPackPrice.text = cycleData[2].price;

            // Parsing to long and back drops leading zeros from the displayed amount, for example
            // "05000" becomes "5000"; the combo amounts are shown exactly as the server sent them.
            starterCoinPackValue.text = "" + long.Parse(cycleData[0].coinDisplay);
            starterGemPackValue.text = "" + long.Parse(cycleData[1].gemDisplay);
            starterComboCoinPackValue.text = cycleData[2].coinDisplay;
            starterComboGemPackValue.text = cycleData[2].gemDisplay;

            // Listeners are removed first, so a refresh does not stack several purchases on one
            // tap. Each lambda captures this list object and reads the SKU when clicked.
            btnCoinPack.onClick.RemoveAllListeners();
            btnCoinPack.onClick.AddListener(() =>
            {
                BuyConsumable(cycleData[0].skuName);
            });
            btnGemPack.onClick.RemoveAllListeners();
            btnGemPack.onClick.AddListener(() =>
            {
                BuyConsumable(cycleData[1].skuName);
            });
            btnComboPack.onClick.RemoveAllListeners();
            btnComboPack.onClick.AddListener(() =>
            {
                BuyConsumable(cycleData[2].skuName);
            });
        }
    }

    /// <summary>
    /// Copies the metadata for the tapped SKU from the current cycle list into InAppPurchaseScript
    /// statics and Global for analytics and reward handling. If the SKU is not in the current list,
    /// nothing is written and earlier values remain.
    /// </summary>
    void SetDataBeforePurchase(string sku)
    {
        PersistentStarterPack psp = ServerIAPHandler.Instance.psp;

        List<PersistentStarterPack.PersistentPackCycleData> cycleData = new List<PersistentStarterPack.PersistentPackCycleData>();

        switch (persistentStarterPackCycle)
        {
            case PersistentPackCycle.EscalateCycle1Day1:
                cycleData = psp.Escalate_Cycle1_Day1;
                break;
            case PersistentPackCycle.EscalateCycle1Day2:
                cycleData = psp.Escalate_Cycle1_Day2;
                break;
            case PersistentPackCycle.EscalateCycle1Day3:
                cycleData = psp.Escalate_Cycle1_Day3;
                break;
            case PersistentPackCycle.LargeCycle1Day1:
                cycleData = psp.Large_Cycle1_Day1;
                break;
            case PersistentPackCycle.LargeCycle1Day2:
                cycleData = psp.Large_Cycle1_Day2;
                break;
            case PersistentPackCycle.LargeCycle1Day3:
                cycleData = psp.Large_Cycle1_Day3;
                break;
            case PersistentPackCycle.EscalateCycle2Day1:
                cycleData = psp.Escalate_Cycle2_Day1;
                break;
            case PersistentPackCycle.EscalateCycle2Day2:
                cycleData = psp.Escalate_Cycle2_Day2;
                break;
            case PersistentPackCycle.EscalateCycle2Day3:
                cycleData = psp.Escalate_Cycle2_Day3;
                break;
            case PersistentPackCycle.LargeCycle2Day1:
                cycleData = psp.Large_Cycle2_Day1;
                break;
            case PersistentPackCycle.LargeCycle2Day2:
                cycleData = psp.Large_Cycle2_Day2;
                break;
            case PersistentPackCycle.LargeCycle2Day3:
                cycleData = psp.Large_Cycle2_Day3;
                break;
        }

        for (int i = 0; i < cycleData.Count; i++)
        {
            if (cycleData[i].skuName.Equals(sku))
            {
                InAppPurchaseScript.tapItemSKU = InAppPurchaseScript.productSKU = sku;
                InAppPurchaseScript.coinsForSwrve = long.Parse(cycleData[i].coinDisplay);
                InAppPurchaseScript.gemsForSwrve = long.Parse(cycleData[i].gemDisplay);
                InAppPurchaseScript.instance.SetSwrveData();
                InAppPurchaseScript.offerName = cycleData[i].popUpId;
                InAppPurchaseScript.usdPrice = cycleData[i].usdPrice;

                // Classifies the pack by its displayed amounts: coinDisplay "5000" and gemDisplay
                // "0" gives "coins", both non-zero gives "combo"; when both are zero skuContent
                // keeps its previous value.
                if (InAppPurchaseScript.coinsForSwrve != 0 && InAppPurchaseScript.gemsForSwrve != 0)
                {
                    InAppPurchaseScript.skuContent = "combo";
                }
                else if (InAppPurchaseScript.coinsForSwrve != 0)
                {
                    InAppPurchaseScript.skuContent = "coins";
                }
                else if (InAppPurchaseScript.gemsForSwrve != 0)
                {
                    InAppPurchaseScript.skuContent = "gems";
                }

                Global.sKUGCValue = InAppPurchaseScript.coinsForSwrve.ToString();
                Global.sKUPCValue = InAppPurchaseScript.gemsForSwrve.ToString();
            }
        }
    }

    /// <summary>
    /// Saves the patched price JSON, then updates the global string and the parsed psp object that
    /// the cycle switches read.
    /// </summary>
    private void WriteFilesToLocal(string val)
    {
        try
        {
            string path = Application.persistentDataPath + "/PersistentStarterPackData.txt";
            // If the write throws, the following two assignments are skipped, so the in-memory
            // data keeps the old prices and only the log line records the failure.
            File.WriteAllText(path, val);
            Global.persistentStarterPackData = val;
            ServerIAPHandler.Instance.psp = JsonUtility.FromJson<PersistentStarterPack>(val);
        }
        catch (Exception e)
        {
            Debug.LogError("Exception in replacing price data  : " + e.Message);
        }
    }

    #endregion

    #region Instantiate UIs stuffs
    /// <summary>
    /// Rebuilds the store stacks for the current cycle, one prefab per list entry; it runs at timer
    /// start and again whenever the countdown crosses into a new day.
    /// </summary>
    private void InstantiatePersistentOfferObjects()
    {
        // Old stacks are destroyed first, so a day change never leaves the previous day's offers
        // in the grid.
        DestroyAllPersistentOfferStacks();

        offerStackElements = new List<OfferStack>();
        PersistentStarterPack psp = ServerIAPHandler.Instance.psp;
        List<PersistentStarterPack.PersistentPackCycleData> cycleData = new List<PersistentStarterPack.PersistentPackCycleData>();

        switch (persistentStarterPackCycle)
        {
            case PersistentPackCycle.EscalateCycle1Day1:
                cycleData = psp.Escalate_Cycle1_Day1;
                break;
            case PersistentPackCycle.EscalateCycle1Day2:
                cycleData = psp.Escalate_Cycle1_Day2;
                break;
            case PersistentPackCycle.EscalateCycle1Day3:
                cycleData = psp.Escalate_Cycle1_Day3;
                break;
            case PersistentPackCycle.LargeCycle1Day1:
                cycleData = psp.Large_Cycle1_Day1;
                break;
            case PersistentPackCycle.LargeCycle1Day2:
                cycleData = psp.Large_Cycle1_Day2;
                break;
            case PersistentPackCycle.LargeCycle1Day3:
                cycleData = psp.Large_Cycle1_Day3;
                break;
            case PersistentPackCycle.EscalateCycle2Day1:
                cycleData = psp.Escalate_Cycle2_Day1;
                break;
            case PersistentPackCycle.EscalateCycle2Day2:
                cycleData = psp.Escalate_Cycle2_Day2;
                break;
            case PersistentPackCycle.EscalateCycle2Day3:
                cycleData = psp.Escalate_Cycle2_Day3;
                break;
            case PersistentPackCycle.LargeCycle2Day1:
                cycleData = psp.Large_Cycle2_Day1;
                break;
            case PersistentPackCycle.LargeCycle2Day2:
                cycleData = psp.Large_Cycle2_Day2;
                break;
            case PersistentPackCycle.LargeCycle2Day3:
                cycleData = psp.Large_Cycle2_Day3;
                break;
        }
        if (cycleData.Count > 0)
        {
            offerStackElementData = new List<OfferStackElement>();
            for (int i = 1; i <= cycleData.Count; i++)
            {
                GameObject offerStack = null;
                // The prefab is chosen by the entry's type string ("bonus", "gemAndCoin", "gem" or
                // "coin"). The loop index is 1-based because it doubles as the grid slot number,
                // so slot 0 never receives a stack here.
                if (cycleData[i - 1].type == "bonus")
                {
                    offerStack = Instantiate(serverDataConfigHandler.specialOfferBonusObject, Vector3.zero, Quaternion.identity);
                }
                if (cycleData[i - 1].type == "gemAndCoin")
                {
                    offerStack = Instantiate(serverDataConfigHandler.specialOfferComboObject, Vector3.zero, Quaternion.identity);
                }
                if (cycleData[i - 1].type == "gem")
                {
                    offerStack = Instantiate(serverDataConfigHandler.specialOfferGemObject, Vector3.zero, Quaternion.identity);
                }
                if (cycleData[i - 1].type == "coin")
                {
                    offerStack = Instantiate(serverDataConfigHandler.specialOfferCoinObject, Vector3.zero, Quaternion.identity);
                }
                // The stack is parented only when the grid has a child at that slot; the slot is
                // activated and its placeholder Image is hidden.
                if (gridSpecialOfferPack != null && gridSpecialOfferPack.childCount>i && gridSpecialOfferPack.GetChild(i) != null)
                {
                    gridSpecialOfferPack.GetChild(i).gameObject.SetActive(true);
                    if (gridSpecialOfferPack.GetChild(i).GetComponent<Image>())
                    {
                        gridSpecialOfferPack.GetChild(i).GetComponent<Image>().enabled = false;
                    }
                    offerStack.transform.SetParent(gridSpecialOfferPack.GetChild(i));
                }
                // Position and scale are set after parenting, so they apply in the slot's local
                // space.
                offerStack.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(79f, 140.45f, 1f);
                offerStack.transform.localScale = Vector3.one;
                offerStackElements.Add(offerStack.GetComponent<OfferStack>());
                SetPersistentStarterStackValues(offerStack.GetComponent<OfferStack>(), i, cycleData[i - 1]);
            }
            SetGrid();
        }
    }

    /// <summary>
    /// Resets the offer grid to its start position, re-activates the slots used by stacks and turns
    /// scrolling on only when enough children are active; it quits quietly if any required
    /// reference is missing or this object is inactive.
    /// </summary>
    private void SetGrid()
    {
        if (InAppPurchaseScript.instance == null) return;
        if (iAPMenuUIElements == null) return;
        if (!gameObject.activeSelf) return;
        if (gridSpecialOfferPack == null) return;
        if (gridSpecialOfferPack.GetComponent<RectTransform>() == null) return;
        gridSpecialOfferPack.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        int count = 0;
        // The same 1-based slot numbering as in InstantiatePersistentOfferObjects.
        for (int i = 1; i <= offerStackElements.Count; i++)
        {
            if (gridSpecialOfferPack != null && gridSpecialOfferPack.childCount>i && gridSpecialOfferPack.GetChild(i) != null)
            {
                gridSpecialOfferPack.GetChild(i).gameObject.SetActive(true);
                if (gridSpecialOfferPack.GetChild(i).GetComponent<Image>())
                {
                    gridSpecialOfferPack.GetChild(i).GetComponent<Image>().enabled = false;
                }
            }
        }
        // All active children count, including slot 0 and any non-stack entries, so the threshold
        // is about visible items rather than stacks alone.
        int totalChild = gridSpecialOfferPack.transform.childCount;
        for (int i = 0; i < totalChild; i++)
        {
            if (gridSpecialOfferPack.transform.GetChild(i).gameObject.activeSelf)
            {
                count++;
            }
        }

        // With four or more active children, scrolling is enabled; for example, an active slot 0
        // plus two stacks gives 3, so the scroll rect stays off.
        if (count < 4)
        {
            specialOfferScrollRect.enabled = false;
            return;
        }
        else
        {
            specialOfferScrollRect.enabled = true;
        }
    }


    /// <summary>
    /// Fills one stack's UI from a cycle entry and records a matching OfferStackElement.
    /// </summary>
    private void SetPersistentStarterStackValues(OfferStack stack, int index, PersistentStarterPack.PersistentPackCycleData cycleData)
    {
        // Round-trips through JSON to copy every field whose name appears on both types;
        // OfferStackElement fields with no match stay at their defaults.
        OfferStackElement os = JsonUtility.FromJson<OfferStackElement>(JsonUtility.ToJson(cycleData));
        Debug.LogWarning(JsonUtility.ToJson(os));
        offerStackElementData.Add(os);
        // Set Multiplier Stuffs
        if (stack.coinMultiplierObjects.Length > 0)
        {
            // The multiplier objects need at least two elements. "1" hides both, "2" shows the
            // first, and any other value, such as "3", shows the second.
            if (cycleData.offerCoinMultipier == "1")
            {
                stack.coinMultiplierObjects[0].SetActive(false);
                stack.coinMultiplierObjects[1].SetActive(false);
            }
            else if (cycleData.offerCoinMultipier == "2")
            {
                stack.coinMultiplierObjects[0].SetActive(true);
                stack.coinMultiplierObjects[1].SetActive(false);
            }
            else
            {
                stack.coinMultiplierObjects[0].SetActive(false);
                stack.coinMultiplierObjects[1].SetActive(true);
            }
        }

        if (stack.gemMultiplierObjects.Length > 0)
        {
            if (cycleData.offerGemMultipier == "1")
            {
                stack.gemMultiplierObjects[0].SetActive(false);
                stack.gemMultiplierObjects[1].SetActive(false);
            }
            else if (cycleData.offerGemMultipier == "2")
            {
                stack.gemMultiplierObjects[0].SetActive(true);
                stack.gemMultiplierObjects[1].SetActive(false);
            }
            else
            {
                stack.gemMultiplierObjects[0].SetActive(false);
                stack.gemMultiplierObjects[1].SetActive(true);
            }
        }

        // Set timer/count Stuffs
        stack.timerText.transform.parent.parent.gameObject.SetActive(bool.Parse(cycleData.showTimer));
        // showTimer and showCount go through bool.Parse, which accepts "true" or "false" in any
        // letter case and throws on anything else, stopping the rest of the setup for this stack.
        if (stack.limit)
        {
            stack.limit.SetActive(bool.Parse(cycleData.showCount));
            stack.offerLimit.transform.parent.GetChild(0).GetComponent<Text>().text = "/" + cycleData.maxCount;
        }

        //Setting bonus values
        if (stack.coinBonusAmountText)
        {
            // The bonus figure adds the offer's extra reward to the displayed amount; for example,
            // coinDisplay "1000" with offerCoinRewarded "500" shows 1500.
            stack.coinBonusAmountText.text = (int.Parse(cycleData.coinDisplay) + int.Parse(cycleData.offerCoinRewarded)).ToString();
        }
        if (stack.gemBonusAmountText)
        {
            stack.gemBonusAmountText.text = (int.Parse(cycleData.gemDisplay) + int.Parse(cycleData.offerGemRewarded)).ToString();
        }

        //Setting regular values
        if (stack.coinAmountText)
        {
            stack.coinAmountText.text = cycleData.coinRewarded;
        }
        if (stack.gemAmountText)
        {
            stack.gemAmountText.text = cycleData.gemRewarded;
        }

        // Price Setting
        stack.buyPrice.text = cycleData.price;
        // The server price is written first and then replaced by the store's localized string
        // whenever the store controller and its products exist.
        if (CompleteProject.Purchaser.m_StoreController != null && CompleteProject.Purchaser.m_StoreController.products != null)
        {
            stack.buyPrice.text = CompleteProject.Purchaser.m_StoreController.products.WithStoreSpecificID(cycleData.skuName).metadata.localizedPriceString;
        }

        // Sku Name Setting
        stack.sku = cycleData.skuName;
    }
    #endregion

    /// <summary>
    /// Runs every tick of the countdown. Online, it shows the floaty button only on allowed screens
    /// while the timer runs and re-shows hidden stacks; offline, it closes the popup and hides the
    /// button and all stacks.
    /// </summary>
    private void CheckOnlinOffline()
    {
        if (MenuSystem.CheckInternetConnection())
        {

            bool showButton = false;

            if (!OnBoarding.instance.onBoardingPlaying)
            {

                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    if (CitySelectionState.instance != null && CitySelectionState.instance.isAnyPopUpNotActiveForDailyQuest() && !DailyQuestUIHandler.Instance.isUIActive)
                    {
                        showButton = true;
                    }
                }
                else
                {
                    if (DailyQuestUIHandler.Instance != null && !DailyQuestUIHandler.Instance.isUIActive)
                    {
                        showButton = true;
                    }

                    // Upgrade and level result screens always allow the button, even while the
                    // daily quest UI is open.
                    if (MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState || MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState || MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
                    {
                        showButton = true;
                    }
                }
            }

            if (persistentStarterPackOfferButton != null)
            {
                persistentStarterPackOfferButton.transform.parent.parent.gameObject.SetActive(showButton && isTimerRunning);
            }
            // Only the first stack's state is checked, on the basis that all stacks are toggled
            // together below.
            if (offerStackElements != null && offerStackElements.Count > 0 && !offerStackElements[0].gameObject.activeSelf)
            {
                offerStackElements.ForEach((obj) => { obj.gameObject.SetActive(true); });
            }
        }
        else
        {
            if (starterPack.activeSelf)
            {
                CloseOfferPopup();
            }

            if (persistentStarterPackOfferButton != null)
            {
                persistentStarterPackOfferButton.transform.parent.parent.gameObject.SetActive(false);
            }
            if (offerStackElements != null && offerStackElements.Count > 0 && offerStackElements[0].gameObject.activeSelf)
            {
                offerStackElements.ForEach((obj) => { obj.gameObject.SetActive(false); });
            }
        }
    }

    #region Starter Pack Timer Coroutine
    /// <summary>
    /// The countdown loop. It marks the timer started, builds the stacks, then each realtime second
    /// derives the remaining time from PersistentStarterPackStartTime and server time, updates all
    /// timer texts, and ends the cycle at zero.
    /// </summary>
    public IEnumerator StartStarterPackTimer()
    {
        // Clearing the ended flag here is what lets EnableOfferPopup show the popup again for the
        // new cycle.
        IsPersistentStarterPackTimerStarted = true;
        IsPersistentStarterPackTimerEnded = false;
        InstantiatePersistentOfferObjects();

        bool canShowAutoPopup = false;

        if (!OnBoarding.instance.onBoardingPlaying)
        {
            if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
            {
                if (CitySelectionState.instance != null && CitySelectionState.instance.isAnyPopUpNotActiveForDailyQuest() && !DailyQuestUIHandler.Instance.isUIActive)
                {
                    canShowAutoPopup = true;
                }
            }
            else
            {
                if (DailyQuestUIHandler.Instance != null && !DailyQuestUIHandler.Instance.isUIActive)
                {
                    canShowAutoPopup = true;
                }

                if (MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState || MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState || MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
                {
                    canShowAutoPopup = true;
                }
            }
        }

        // The button is shown immediately when the screen allows it, instead of waiting for the
        // first tick of CheckOnlinOffline.
        if (canShowAutoPopup && persistentStarterPackOfferButton != null)
        {
            persistentStarterPackOfferButton.transform.parent.parent.gameObject.SetActive(true);
        }
        // The zero TimeSpan marks "no previous tick", so the first pass never looks like a day
        // change.
        TimeSpan lastSecondDate = new TimeSpan();
        while (isTimerRunning)
        {
            if (!string.IsNullOrEmpty(PersistentStarterPackStartTime) && PersistentStarterPackStartTime != "-1")
            {
                DateTime parsed = Convert.ToDateTime(PersistentStarterPackStartTime);

                // Visibility is refreshed every tick; while offline the countdown is not
                // recomputed, but the loop keeps waiting and resumes once the connection returns.
                CheckOnlinOffline();
                if (MenuSystem.CheckInternetConnection())
                {
                    TimeSpan timeDiff = SessionHandler.instance.currentTimeFromServer - parsed;
                    // Remaining equals three days minus the elapsed time; for example, a start 30
                    // hours and 30 minutes ago leaves 1d 17h 30m.
                    TimeSpan countDown = (TimeSpan.FromDays(3) - timeDiff);
                    // When the Days component changes between ticks, for example from 2d 0h 0m 1s
                    // to 1d 23h 59m 59s, the next day's list is chosen and the stacks are rebuilt.
                    if (lastSecondDate != new TimeSpan() && countDown.Days != lastSecondDate.Days)
                    {
                        SetPersistentPackCycle();
                        InstantiatePersistentOfferObjects();
                    }
                    lastSecondDate = countDown;
                    int days = countDown.Days;
                    int hours = countDown.Hours;
                    int minutes = countDown.Minutes;
                    int seconds = countDown.Seconds;

                    // The stack timers and the floaty label show days, hours and minutes, for
                    // example "1d:17h:30m"; seconds appear only in the popup text.
                    for (int i = 0; i < offerStackElements.Count; i++)
                    {
                        offerStackElements[i].timerText.text = days + "d:" + hours + "h:" + minutes + "m";
                        if (starterPackTimerTextFloatyButton != null)
                        {
                            starterPackTimerTextFloatyButton.text = days + "d:" + hours + "h:" + minutes + "m";
                        }
                    }

                    // The popup shows total hours instead of days, so full days are folded into
                    // hours: 1d 17h becomes 41 hours.
                    if (days == 1)
                    {
                        hours += 24;
                    }
                    else if (days == 2)
                    {
                        hours += 48;
                    }
                    else if (days == 3)
                    {
                        hours += 72;
                    }
                    else if (days == 4)
                    {
                        hours += 96;
                    }

                    // The Arabic text runs through ArabicFixer first, and the placeholders are
                    // then matched in the form the fixed text contains.
                    string localeString = Localization.Get("starterpack_timer");

                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        localeString = ArabicSupport.ArabicFixer.Fix(Localization.Get("starterpack_timer"));
                        localeString = localeString.Replace("[]HH", hours.ToString());
                        localeString = localeString.Replace("[]MM", minutes.ToString());
                        localeString = localeString.Replace("[]SS", seconds.ToString());
                    }
                    else
                    {
                        localeString = localeString.Replace("[HH]", hours.ToString());
                        localeString = localeString.Replace("[MM]", minutes.ToString());
                        localeString = localeString.Replace("[SS]", seconds.ToString());
                    }

                    starterPackTimerText.text = localeString;

                    // TimeSpan components share the sign of the span, so this holds at exactly
                    // zero and for any overshoot, such as after the app was closed past expiry.
                    if (days <= 0 && hours <= 0 && minutes <= 0 && seconds <= 0)
                    {
                        DateTime starterPackEndTime = SessionHandler.instance.currentTimeFromServer;
                        PersistentStarterPackEndTime = starterPackEndTime.ToString();
                        // The end time and reopen date are saved before DisableOffer, since
                        // StartPackTimer uses them to decide when a new cycle may open.
                        NextPersistentStarterOfferDate = starterPackEndTime.AddDays(Global.persistentStarterPackGapDay).ToString();
                        DisableOffer();
                    }
                }
            }

            // WaitForSecondsRealtime ignores Time.timeScale, so the countdown keeps ticking while
            // gameplay is paused.
            yield return new WaitForSecondsRealtime(1f);
        }
    }
    #endregion

    #region Buy
    /// <summary>
    /// Runs the store purchase after the tap sound finishes. It waits for the SFX source to go
    /// quiet, then checks the network, opens the loading screen and starts the purchase, or first
    /// initializes the store if it is not ready.
    /// </summary>
    IEnumerator PurchaseAfterSound(string sku)
    {
        yield return new WaitUntil(() => !SoundManager.instance.sfxSource.isPlaying);

        if (!MenuSystem.CheckInternetConnection())
        {
            MainMenuState.instance.ShowNoInternetPopup();
            yield break;
        }

        // The operation timer and loading screen are opened only when no operation is already in
        // progress, so a repeated tap does not restart the timer; PurchaseSuccess closes them.
        if (!InAppPurchaseScript.instance.isOperationTimerStart)
        {
            InAppPurchaseScript.instance.isOperationTimerStart = true;
            InAppPurchaseScript.instance.operationStartTime = SessionHandler.instance.currentTimeFromServer;
            InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(true);
        }
        // A ready store buys at once and clears any pending SKU.
        if (CompleteProject.Purchaser.IsInitialized())
        {
            skuToBuy = string.Empty;
            BuyProductID(sku);
        }
        else
        {
            // When the store is not ready, the SKU is kept in the public static skuToBuy while
            // initialization starts; no purchase is started from this method in that case.
            skuToBuy = sku;
            CompleteProject.Purchaser.instance.InitializePurchasing();
        }
    }
    #endregion
}
