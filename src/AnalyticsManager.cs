using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Amazon.MobileAnalytics.MobileAnalyticsManager;
using Facebook.Unity;
using Firebase.Analytics;
using Valteren;
using TiltingPoint;
using UnityEngine;
using UnityEngine.SceneManagement;
using Event = Facebook.Unity.Event;

/// <summary>
/// Singleton hub that every gameplay event passes through. SendAnalyticsEvent clamps the level
/// values, fills four metric and four attribute slots per event, and then sends to Amazon,
/// Firebase, Swrve and Facebook. Each service has its own guard and its own try/catch.
/// </summary>
public class AnalyticsManager : MonoBehaviour
{
    [HideInInspector]
    public string eventFired;
    public static bool enableFlurryAnalytics;
    /// <summary>
    /// Amazon, Facebook and Firebase sends check these flags and their SDK's initialised state on
    /// every call. A flag changed at runtime applies from the next event on.
    /// </summary>
    public static bool enableAmazonAnalytics = true;
    public static bool enableAppsflyerAnalytics;
    public static bool enableFacebookAnalytics = true;
    public static bool enableFirebaseAnalytics = true;

    /// <summary>
    /// Zero-based city index. challenge_bought_in reports it plus one and also uses it in place of
    /// the current city for content_city_number.
    /// </summary>
    public static int cityIdForChallengeBoughtIn;

    /// <summary>
    /// Holds "click" until Savecsv has written once. After that it holds the full csv path, and
    /// MailTo passes whatever value it holds at that moment.
    /// </summary>
    public static string pathformail= "click";

    /// <summary>
    /// Membership is tested with Contains, so order does not matter. Entries must match
    /// Application.systemLanguage.ToString() exactly and must also appear as case labels in
    /// ResettingLanguage, or SettingScript.languageSelected is left unchanged.
    /// </summary>
    private string[] totalLanguages = new string[]{ "English", "Chinese", "German", "Spanish",
        "French","Indonesian","Italian","Japanese","Korean","Portuguese","Russian","Arabic" };

    /// <summary>
    /// Turns the global level number into a position inside the current city's attempt array.
    /// Example: cityID 2 with 40 levels per city and levelNumber 85 gives index 85 - 2 * 40 = 5.
    /// The challenge branch does the same with the challenge level count. An index outside the
    /// city's array throws, and the caller's try/catch then drops the whole event.
    /// </summary>
    private int attemptCount
    {
        get
        {
            if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] &&
                !CitySelectionState.isPlayButtonClicked)
            {
                return  Global.levelAttemptCountPerCity[Global.cityID][GameManager.challangeLevelNumber - (Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID]) ];
            }
            else
            {
                return Global.levelAttemptCountPerCity[Global.cityID][GameManager.levelNumber - (Global.cityID * Global.totalLevelsPerCity[Global.cityID])];
            }
        }
    }
    

    /// <summary>
    /// Requires MenuSystem.instance and a LevelResultState component on its GameObject. A failed
    /// level reads as "LevelFailed" only while the result screen is the current state. Every other
    /// failed case, the pause menu included, is reported as "LevelAbandoned".
    /// </summary>
    private string attemptResult
    {
        get
        {
            if (MenuSystem.instance.gameObject.GetComponent<LevelResultState>().isLevelFailed)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
                    return "LevelFailed";
                if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
                    return "LevelAbandoned";
                return "LevelAbandoned";
            }
            return "LevelCleared";
        }
    }
    

    Dictionary<string, string> paramDict = new Dictionary<string, string>();
    Dictionary<string, string> paramDictFlurry = new Dictionary<string, string>();
    /// <summary>
    /// Replaced with a new dictionary on every Facebook send, so no parameters carry over from one
    /// event to the next.
    /// </summary>
    Dictionary<string, object> paramForFB = new Dictionary<string, object>();

    Amazon.MobileAnalytics.MobileAnalyticsManager.CustomEvent[] customEvent = new Amazon.MobileAnalytics.MobileAnalyticsManager.CustomEvent[171];

    /// <summary>
    /// Keys must equal AnalyticsEventName.ToString() exactly. Renaming an enum member silently
    /// turns its lookup into an empty token.
    /// </summary>
    private Dictionary<string, string> adjustEventToken = new Dictionary<string, string>() {
        {"ftue_completed" , "ADJUST_EVENT_TOKEN_01"},
        {"pasta_street_level_40_completed" , "ADJUST_EVENT_TOKEN_02"},
        {"street_completed_pasta_street" , "ADJUST_EVENT_TOKEN_03"},
        {"street_completed_pizza_street" , "ADJUST_EVENT_TOKEN_04"},
        {"street_completed_tex_mex" , "ADJUST_EVENT_TOKEN_05"},
        {"street_completed_bakers_street" , "ADJUST_EVENT_TOKEN_06"},
        {"street_completed_sandwich_street" , "ADJUST_EVENT_TOKEN_07"},
        {"street_completed_oriental_street" , "ADJUST_EVENT_TOKEN_08"},
        {"street_completed_bbq_street" , "ADJUST_EVENT_TOKEN_09"},
        {"street_completed_breakfast_street" , "ADJUST_EVENT_TOKEN_10"},
        {"street_completed_waffle_street" , "ADJUST_EVENT_TOKEN_11"},
        {"street_completed_icecream_street" , "ADJUST_EVENT_TOKEN_12"},
        {"street_completed_bubble_tea_street" , "ADJUST_EVENT_TOKEN_13"},
        {"street_completed_fish_n_chips_street" , "ADJUST_EVENT_TOKEN_14"},
        {"street_completed_bratwurst_street" , "ADJUST_EVENT_TOKEN_15"},
        {"street_completed_tapas_street" , "ADJUST_EVENT_TOKEN_16"},
        {"street_completed_space_street" , "ADJUST_EVENT_TOKEN_17"},
        {"street_completed_ramen_street" , "ADJUST_EVENT_TOKEN_18"},
        {"iap_store_screen_shown" , "ADJUST_EVENT_TOKEN_19"},
        {"cms_store_screen_shown" , "ADJUST_EVENT_TOKEN_20"},
        {"iap_purchased_usd_1" , "ADJUST_EVENT_TOKEN_21"},
        {"iap_purchased_usd_3" , "ADJUST_EVENT_TOKEN_22"},
        {"iap_purchased_usd_5" , "ADJUST_EVENT_TOKEN_23"},
        {"iap_purchased_usd_10" , "ADJUST_EVENT_TOKEN_24"},
        {"iap_purchased_usd_20" , "ADJUST_EVENT_TOKEN_25"},
        {"iap_purchased_usd_50" , "ADJUST_EVENT_TOKEN_26"},
        {"iap_purchased_usd_100" , "ADJUST_EVENT_TOKEN_27"},
   };

    /// <summary>
    /// The leading slash is needed because this is concatenated directly onto
    /// Application.persistentDataPath.
    /// </summary>
    string filePath = "/Saved_data.csv";
    string delimiter = ",";
    
    /// <summary>
    /// Indexed by zero-based city ID. GetCityNameBasedOnID returns an empty string past the end.
    /// shortcut_play_button_tapped indexes the array directly, so an out-of-range ID there throws
    /// and the event is dropped.
    /// </summary>
    private string[] str_CityNames = {"Pasta Street","Pizza Street","Tex-Mex Street"
    ,"Baker's Street","Sandwich Street","Oriental Street","BBQ Street","Breakfast Street"
    ,"Waffle Street","Icecream Street","Bubble Tea Street","Fish and Chips Street"
    ,"Bratwurst Street","Tapas Street","Space Street","Ramen Street","Taco Street","City 18","City 19"};

    /// <summary>
    /// The member name itself is sent as the event name to Amazon, Firebase and Facebook. It is
    /// also matched as a substring ("swrve", "Seg_") and used as a key in the token map. Renaming a
    /// member therefore changes what is reported and how it is routed. The numeric values are never
    /// sent.
    /// </summary>
    public enum AnalyticsEventName
    {
        currency_sunk = 0,
        currency_sourced = 1,
        ftue_l1_app_start = 2,
        ftue_l1_level_start = 3,
        ftue_l1_first_prompt = 4,
        ftue_l1_second_prompt = 5,
        ftue_l1_pasta_placed = 6,
        ftue_l1_sauce_placed = 7,
        ftue_l1_sauce_cooked = 8,
        ftue_l1_mix_done = 9,
        ftue_l1_served_to_customer = 10,
        ftue_l1_tip_picked_up = 11,
        ftue_l1_coffee_prompt_shown = 12,
        ftue_l1_coffee_ready = 13,
        ftue_l1_coffee_served = 14,
        ftue_l1_level1_cleared = 15,
        ftue_l1_achievements_opened = 16,
        ftue_l1_achievement_reward_claimed = 17,
        ftue_l1_second_level_start = 18,
        ftue_l1_first_upgrade_prompt1 = 19,
        ftue_l1_first_upgrade_done = 20,
        ftue_l1_second_level_clear = 21,
        ftue_l1_second_upgrade_done = 22,
        ftue_l1_white_sauce_pasta_prompt = 23,
        ftue_l1_whitesaucepasta_done = 24,
        ftue_l2_taponpizzabase_done = 25,
        ftue_l2_put_some_cheese_done = 26,
        ftue_l2_put_it_in_the_oven_dragStart = 27,
        ftue_l2_put_it_in_the_oven_done = 28,
        ftue_l2_pizza_baking_done = 29,
        ftue_l2_pizza_serve_to_customer_dragStart = 30,
        ftue_l2_pizza_serve_to_customer_done = 31,
        ftue_l2_collect_tip_done = 32,
        ftue_l2_start_making_chicken_wings_done = 33,
        ftue_l2_tap_on_pizzaBase2_done = 34,
        ftue_l2_put_some_cheese2_done = 35,
        ftue_l2_put_it_in_the_oven2_dragStart = 36,
        ftue_l2_put_it_in_the_oven2_done = 37,
        ftue_l2_pizza_baking2_done = 38,
        ftue_l2_pizza2_drag_to_empty_slot_dragStart = 39,
        ftue_l2_pizza2_drag_to_empty_slot_done = 40,
        ftue_l2_pizza2_serve_to_customer_dragStart = 41,
        ftue_l2_pizza2_serve_to_customer_done = 42,
        ftue_l2_tap_on_pizzaBase3_done = 43,
        ftue_l2_put_some_cheese3_done = 44,
        ftue_l2_add_some_tomato_sauce_done = 45,
        ftue_l2_put_it_in_the_oven3_dragStart = 46,
        ftue_l2_put_it_in_the_oven3_done = 47,
        ftue_l2_pizza_baking3_done = 48,
        ftue_l2_pizzaservetocustomer3_done = 49,
        ftue_l1_nonLinear_retry_first_level = 50,
        ftue_L1_nonLinear_go_home_at_level1_end = 51,
        ftue_l1_nonLinear_levelUp = 52,
        ftue_l1_nonLinear_mission = 53,
        ftue_l1_nonLinear_sauce_burnt_prompt_shown = 54,
        ftue_l1_nonLinear_sauce_burnt_completed = 55,
        ftue_l2_nonLinear_pizzaBurned = 56,
        daily_reward_shown = 57,
        missions_and_achievements_shown = 58,
        upgrade_screen_shown = 59,
        settings_screen_shown = 60,
        location_stat_screen_shown = 61,
        exterior_upgrade_screen_shown = 62,
        exterior_upgrade_item_selected = 63,
        store_screen_shown = 64,
        store_iap_cta_tapped = 65,
        incent_video_playback_finished = 66,
        incent_install_offerwall_opened = 67,
        app_launch = 68,
        level_attempt = 69,
        fb_login = 70,
        gplay_login = 71,
        gamecenter_login = 72,
        fb_invite_send = 73,
        fb_invitee_join = 74,
        achievement_cleared = 75,
        mission_cleared = 76,
        challenge_completed = 77,
        challenge_level_attempt = 78,
        challenge_bought_in = 79,
        food_truck_festival_enabled = 80,
        /// <summary>
        /// Only members whose names contain "Seg_" reach Facebook through SendAnalyticsEvent.
        /// </summary>
        Seg_challenge_eligible_city1 = 81,
        Seg_challenge_eligible_city2 = 82,
        Seg_challenge_eligible_city3 = 83,
        Seg_challenge_eligible_city4 = 84,
        Seg_challenge_eligible_city5 = 85,
        Seg_challenge_eligible_city6 = 86,
        Seg_challenge_eligible_city7 = 87,
        Seg_challenge_eligible_city8 = 88,
        Seg_challenge_eligible_city9 = 89,
        Seg_challenge_eligible_city10 = 90,
        Seg_challenge_eligible_city11 = 91,
        Seg_challenge_eligible_city12 = 92,
        Seg_challenge_eligible_city13 = 93,
        Seg_challenge_eligible_city14 = 94,
        Seg_challenge_eligible_city15 = 95,
        Seg_challenge_eligible_city16 = 96,
        Seg_city_completed_1 = 97,
        Seg_city_completed_2 = 98,
        Seg_city_completed_3 = 99,
        Seg_city_completed_4 = 100,
        Seg_city_completed_5 = 101,
        Seg_city_completed_6 = 102,
        Seg_city_completed_7 = 103,
        Seg_city_completed_8 = 104,
        Seg_city_completed_9 = 105,
        Seg_city_completed_10 = 106,
        Seg_city_completed_11 = 107,
        Seg_city_completed_12 = 108,
        Seg_city_completed_13 = 109,
        Seg_city_completed_14 = 110,
        Seg_city_completed_15 = 111,
        Seg_city_completed_16 = 112,
        Seg_city_completed_17 = 113,
        Seg_deviceType_tablet = 114,
        Seg_deviceType_phone = 115,
        Seg_deviceType_unknown = 116,
        Seg_playerType_spender = 117,
        Seg_playerType_repeatSpender = 118,
        Seg_playerType_bigSpender = 119,
        Seg_facebook_loggedIn = 120,
        Seg_facebook_invited = 121,
        Seg_party_bus_unlocked = 122,
        exp_register_player = 123,
        pitch_action_taken = 124,
        android_write_permission_dismissed = 125,
        iap_gp_transaction_initated = 126,
        iap_gp_transaction_succesful = 127,
        iap_gp_transaction_failed = 128,
        iap_gp_double_verification_initiated = 129,
        iap_gp_double_verification_succesful = 130,
        iap_gp_double_verification_failed = 131,
        ow_engagement_1 = 132,
        ow_engagement_2 = 133,
        ow_engagement_3 = 134,
        conflict_resolution_gamesave_selected = 135,
        not_internet_popup = 136,
        party_bus_ftue_started = 137,
        party_bus_ftue_done = 138,
        party_bus_screen_shown = 139,
        party_bus_funded = 140,
        party_bus_reward_claimed = 141,
        special_item_purchased = 142,
        special_item_sold = 143,
        Seg_retention_d1_passed = 144,
        Seg_retention_d3_passed = 145,
        Seg_retention_d7_passed = 146,
        Seg_retention_d14_passed = 147,
        Seg_retention_d30_passed = 148,
        Seg_retention_d60_passed = 149,
        Seg_retention_d90_passed = 150,
        Seg_retention_d180_passed = 151,
        Seg_retention_d360_passed = 152,
        ad_impression = 153,
        ad_click = 154,
        /// <summary>
        /// Members whose names contain "swrve" skip Amazon and Firebase and are sent only to Swrve.
        /// </summary>
        swrve_Level_Start = 155,
        swrve_Level_Won = 156,
        swrve_Level_Failed = 157,
        swrve_Level_Abandoned = 158,
        swrve_Mission_Claimed = 159,
        swrve_Achievement_Claimed = 160,
        swrve_ads_tapped = 161,
        swrve_ads_failedToOpen = 162,
        swrve_ads_startedToPlay = 163,
        swrve_ads_completedToPlay = 164,
        swrve_offers_rewarded = 165,
        swrve_iap_itemDelivered = 166,
        swrve_Location_Available = 167,
        swrve_Location_Bought = 168,
        swrve_Location_Completed = 169,
        swrve_first_level_entry_from_map = 170,
        swrve_star_rating_pitch_shown = 171,
        cross_platform = 172,
        conflict_resolution_popup_shown = 173,
        /// <summary>
        /// The members from here to iap_purchased_usd_100 are the ones with entries in
        /// adjustEventToken.
        /// </summary>
        ftue_completed = 174,
        pasta_street_level_40_completed = 175,
        street_completed_pasta_street = 176,
        street_completed_pizza_street = 177,
        street_completed_tex_mex = 178,
        street_completed_bakers_street = 179,
        street_completed_sandwich_street = 180,
        street_completed_oriental_street = 181,
        street_completed_bbq_street = 182,
        street_completed_breakfast_street = 183,
        street_completed_waffle_street = 184,
        street_completed_icecream_street = 185,
        street_completed_bubble_tea_street = 186,
        street_completed_fish_n_chips_street = 187,
        street_completed_bratwurst_street = 188,
        street_completed_tapas_street = 189,
        street_completed_space_street = 190,
        street_completed_ramen_street = 191,
        iap_store_screen_shown = 192,
        cms_store_screen_shown = 193,
        iap_purchased_usd_1 = 194,
        iap_purchased_usd_3 = 195,
        iap_purchased_usd_5 = 196,
        iap_purchased_usd_10 = 197,
        iap_purchased_usd_20 = 198,
        iap_purchased_usd_50 = 199,
        iap_purchased_usd_100 = 200,
        shortcut_play_button_tapped = 201,
        load_time_measurement = 202,
        quest_ui_list_opened = 203,
        quest_cleared = 204,
        quest_reward_claimed = 205,
        quest_ftue_introduction = 206,
        quest_ftue_first_quest_completed = 207,
        quest_ftue_weekly_reward_qualified = 208,
        quest_started = 209,
        quest_weekly_reward_claimed = 210,
        iap_dia_iap_tapped = 211,
        iap_dia_transaction_initated = 212,
        iap_dia_transaction_succesful = 213,
        iap_dia_transaction_failed = 214,
        iap_dia_transaction_no_response = 215,
        iap_dia_double_verification_initiated = 216,
        iap_dia_double_verification_succesful = 217,
        iap_dia_double_verification_failed = 218,
        iap_dia_double_verification_no_response = 219,
        iap_dia_iap_purchase_delivered = 220,
        iap_dia_transaction_process_concluded = 221,
        iap_dia_transaction_user_cancelled = 222,
        psp_floaty_tapped = 223,
        psp_popup_shown = 224,
        psp_iap_sku_buy_tapped = 225,
        psp_more_button_tapped = 226,
    }

    public static AnalyticsManager instance;
    /// <summary>
    /// Only the first instance becomes the persistent singleton and resets the language. The
    /// sceneLoaded subscription and CalculateTrackerID below run only for that instance.
    /// </summary>
    private void Awake()
    {
        //Making it as singleton accross scenes
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
            ResettingLanguage();
        }
        if (instance != this)
            return;
        // Anonymous handler, so it cannot be unsubscribed later. It measures load time only when a
        // previous scene name has been recorded.
        SceneManager.sceneLoaded += delegate (Scene arg0, LoadSceneMode arg1)
        {
            // The Agreement check is a separate if; Splash, MainMenu and the city scenes form one
            // else-if chain. A transition that matches no pair keeps whatever loadTimeScenario was
            // set last and is still reported.
            if (!string.IsNullOrEmpty(Global.previousSceneName))
            {
                //from Agreement to SplashScreen
                if (Global.previousSceneName.Equals(SceneNames.AgreementScene.ToString()))
                {
                    if (arg0.name.Equals(SceneNames.Splash.ToString()))
                    {
                        Global.loadTimeScenario = "splash_to_play";
                    }
                }

                //From Play button to city selection
                if (Global.previousSceneName.Equals(SceneNames.Splash.ToString()))
                {
                    if (arg0.name.Equals(SceneNames.MainMenu.ToString()))
                    {
                        Global.loadTimeScenario = "play_to_city_selection";
                    }
                }

                //From City Selection to city Map
                else if (Global.previousSceneName.Equals(SceneNames.MainMenu.ToString()))
                {
                    // Only City1 to City16 count as city maps here. Any other scene reached from
                    // MainMenu keeps the previous scenario.
                    if (arg0.name.Equals(SceneNames.City1.ToString()) || arg0.name.Equals(SceneNames.City2.ToString())
                        || arg0.name.Equals(SceneNames.City3.ToString()) || arg0.name.Equals(SceneNames.City4.ToString())
                        || arg0.name.Equals(SceneNames.City5.ToString()) || arg0.name.Equals(SceneNames.City6.ToString())
                        || arg0.name.Equals(SceneNames.City7.ToString()) || arg0.name.Equals(SceneNames.City8.ToString())
                        || arg0.name.Equals(SceneNames.City9.ToString()) || arg0.name.Equals(SceneNames.City10.ToString())
                        || arg0.name.Equals(SceneNames.City11.ToString()) || arg0.name.Equals(SceneNames.City12.ToString())
                        || arg0.name.Equals(SceneNames.City13.ToString()) || arg0.name.Equals(SceneNames.City14.ToString())
                        || arg0.name.Equals(SceneNames.City15.ToString()) || arg0.name.Equals(SceneNames.City16.ToString())
                        )
                    {
                        Global.loadTimeScenario = "city_map_to_level_map";
                    }
                }
                //From Level map to city selection
                else if (Global.previousSceneName.Equals(SceneNames.City1.ToString()) || Global.previousSceneName.Equals(SceneNames.City2.ToString())
                           || Global.previousSceneName.Equals(SceneNames.City3.ToString()) || Global.previousSceneName.Equals(SceneNames.City4.ToString())
                           || Global.previousSceneName.Equals(SceneNames.City5.ToString()) || Global.previousSceneName.Equals(SceneNames.City6.ToString())
                           || Global.previousSceneName.Equals(SceneNames.City7.ToString()) || Global.previousSceneName.Equals(SceneNames.City8.ToString())
                           || Global.previousSceneName.Equals(SceneNames.City9.ToString()) || Global.previousSceneName.Equals(SceneNames.City10.ToString())
                           || Global.previousSceneName.Equals(SceneNames.City11.ToString()) || Global.previousSceneName.Equals(SceneNames.City12.ToString())
                           || Global.previousSceneName.Equals(SceneNames.City13.ToString()) || Global.previousSceneName.Equals(SceneNames.City14.ToString())
                           || Global.previousSceneName.Equals(SceneNames.City15.ToString()) || Global.previousSceneName.Equals(SceneNames.City16.ToString()))
                {
                    if (arg0.name.Equals(SceneNames.MainMenu.ToString()))
                    {
                        Global.loadTimeScenario = "level_complete_to_home";
                    }
                }
                // Global.loadTime must hold the realtimeSinceStartup value taken when the load
                // began. This overwrites it with the elapsed seconds. Example: started at 12.5,
                // loaded at 14.25, giving 1.75 s, which is reported as 1750 ms. It has to be set
                // to the start time again before the next load.
                Global.loadTime = Time.realtimeSinceStartup - Global.loadTime;
                // This handler has no try/catch, so AndroidNative.instance must exist by the time
                // any scene loads after the first.
                Global.loadTimeNetworkType = AndroidNative.instance.GetNetworkType();
                SendAnalyticsEvent(AnalyticsEventName.load_time_measurement);
            }
        };

        CalculateTrackerID();
    }

    /// <summary>
    /// Clamps both level numbers to 1..40 and writes them back to Global, so every later reader
    /// sees the clamped value. Example: 0 becomes 1 and 57 becomes 40.
    /// </summary>
    public void SendAnalyticsEvent(AnalyticsEventName eventName)
    {
        if (Global.levelNoForAnalytics > 40)  
            Global.levelNoForAnalytics = 40;
        if (Global.levelNoForAnalytics <= 0)  
            Global.levelNoForAnalytics = 1;
        if (Global.levelNumber <= 0)
            Global.levelNumber = 1;
        if (Global.levelNumber > 40)
            Global.levelNumber = 40;
        // Null SKU and currency code become the literal string "null". This keeps later string use
        // from throwing, and the services receive "null" rather than an empty value.
        InAppPurchaseScript.productSKU = (InAppPurchaseScript.productSKU == null) ? "null" : InAppPurchaseScript.productSKU;
        Global.IAPCurrencyCode = (Global.IAPCurrencyCode == null) ? "null" : Global.IAPCurrencyCode;
        // device_make for all three payloads is read from this field, so it must be set before the
        // sends below.
        FacebookAnalytics.playerStatus = SystemInfo.deviceModel;
        // Amazon, Firebase and Swrve are sent before Facebook. An exception in the first call is
        // caught inside it and does not stop the Facebook send.
        SendAnalyticsEventForAmazonAndFirebase(eventName);
        SendAnalyticsEventForFacebook(eventName);
    }

    /// <summary>
    /// Runs only while part 1 is still 0, so the parts are computed once and reused. The device ID
    /// is reduced to its digits and cut into 8-digit pieces, and up to four pieces are stored as
    /// doubles.
    /// </summary>
    public void CalculateTrackerID()
    {
        if (Global.udidForAmazonaPart1 == 0)
        {
            string deviceUniqId = null;
            // Keeps only the digit characters; letters and hyphens are discarded.
            deviceUniqId = new string(SystemInfo.deviceUniqueIdentifier.ToCharArray().Where(char.IsDigit).ToArray());
            const int chunkSize = 8;
            var chunkCount = deviceUniqId.Length / chunkSize;

            for (var i = 0; i < chunkCount; i++)
            {
                // Each inserted bar shifts later positions by one, which is why i is added.
                // Example: 20 digits gives two inserts, at 8 and at 17, producing "8 digits|8
                // digits|4 digits", which is three parts.
                int index = chunkSize * (i + 1) + i;
                // When the digit count is an exact multiple of 8, the last insert position equals
                // the length and is skipped. Example: 16 digits skips index 17, so no empty
                // trailing part is created.
                if (index < deviceUniqId.Length) deviceUniqId = deviceUniqId.Insert(index, "|");
            }

            string[] numberArray = deviceUniqId.Split('|');

            for (int i = 0; i < numberArray.Length; i++)
            {
                // Eight digits always fit exactly in a double. An ID with no digits leaves one
                // empty part, and double.Parse throws FormatException; nothing in Awake catches
                // it.
                double number = double.Parse(numberArray[i]);
                // Parts beyond the fourth are parsed but not stored. Parts that are missing keep
                // their previous values.
                switch (i)
                {
                    case 0:
                        Global.udidForAmazonaPart1 = number;
                        break;
                    case 1:
                        Global.udidForAmazonaPart2 = number;
                        break;
                    case 2:
                        Global.udidForAmazonaPart3 = number;
                        break;
                    case 3:
                        Global.udidForAmazonaPart4 = number;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// s must be "key:value" pairs separated by ';'. Only the text after the first colon of each
    /// pair is kept, and anything after a second colon is dropped. More than 10 pairs, or a pair
    /// with no colon, throws IndexOutOfRangeException. Example: ("e", "a:1;b:2") gives the row
    /// e,1,2 followed by eight empty columns.
    /// </summary>
    public void localDBStringFormator(string eventName, string s)
    {
        string[] str = new string[11];

        // Slots start as empty strings, so every row has 11 columns even when s holds fewer pairs.
        for (int j = 0; j < str.Length; j++)
        {
            str[j] = string.Empty;
        }
        str[0] = eventName;
        string[] array1 = s.Split(new char[1] { ';' });
        for (int i = 0; i < array1.Length; i++)
        {
            str[i + 1] = array1[i].Split(new char[1] { ':' })[1];
        }

        Savecsv(str);
    }

    /// <summary>
    /// One line per call. Values are joined with commas without quoting, so a value that contains a
    /// comma shifts the later columns.
    /// </summary>
    void Savecsv(string[] currentLine)
    {
        StringBuilder stringBuilder;
        if (System.IO.File.Exists(Application.persistentDataPath + filePath))
        {
            stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Join(delimiter, currentLine));
            System.IO.File.AppendAllText(Application.persistentDataPath + filePath, stringBuilder.ToString());
        }
        else
        {
            stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Join(delimiter, currentLine));
            System.IO.File.WriteAllText(Application.persistentDataPath + filePath, stringBuilder.ToString());
        }
        // Set after every write, so MailTo only points at the file once a row has been saved.
        pathformail = Application.persistentDataPath + filePath;
    }

    /// <summary>
    /// Calls a static Java method through JNI, so this only works in an Android player.
    /// </summary>
    public void MailTo()
    {
        AndroidJavaClass obj = new AndroidJavaClass("com.solvalor.android.AndroidNative");
        obj.CallStatic("sendMail", "Subject to send",
            "qa.tester@mail.example",
            "LDData" , 
            pathformail);
    }

    /// <summary>
    /// Does nothing at all on English devices, and setlanguageOnce is not set in that case. For
    /// other languages, the detection block runs only when the device language differs from the
    /// last one stored.
    /// </summary>
    public void ResettingLanguage()
    {
        string deviceSystemLanguage = (Application.systemLanguage.ToString());
        if (deviceSystemLanguage != "English")
        {
            // When the device language is unchanged, the block is skipped and the value already
            // stored in Global.oldLanguageSelected drives the switch below.
            if (deviceSystemLanguage != Global.SystemOldlanguage || Global.SystemOldlanguage == null)
            {
                // Stored before the support checks, so an unsupported language is recorded as seen
                // and oldLanguageSelected keeps its previous value.
                Global.SystemOldlanguage = deviceSystemLanguage;
                if (totalLanguages.Contains(deviceSystemLanguage))
                {
                    Global.oldLanguageSelected = deviceSystemLanguage;
                    Localization.language = deviceSystemLanguage;
                }
                else if (deviceSystemLanguage == "ChineseTraditional" || deviceSystemLanguage == "ChineseSimplified")
                {
                    // Both Chinese variants reported by the system map to the single "Chinese"
                    // entry.
                    Global.oldLanguageSelected = "Chinese";
                    Localization.language = "Chinese";
                }
                else if (deviceSystemLanguage == SystemLanguage.Arabic.ToString() || deviceSystemLanguage == "cibarA" || deviceSystemLanguage.Contains("عربى"))
                {
                    // Any of the listed spellings of the system language string selects Arabic.
                    Global.oldLanguageSelected = "Arabic";
                    Localization.language = "Arabic";
                }
            }
            // Runs on every non-English start, so the saved choice is applied again even when
            // detection was skipped. A null or unknown name leaves SettingScript.languageSelected
            // unchanged.
            switch (Global.oldLanguageSelected)
            {
                case "English":
                    SettingScript.languageSelected = Languages.ENGLISH;
                    break;
                case "Chinese":
                    SettingScript.languageSelected = Languages.CHINESE;
                    break;
                case "German":
                    SettingScript.languageSelected = Languages.GERMAN;
                    break;
                case "Spanish":
                    SettingScript.languageSelected = Languages.SPANISH;
                    break;
                case "French":
                    SettingScript.languageSelected = Languages.FRENCH;
                    break;
                case "Indonesian":
                    SettingScript.languageSelected = Languages.INDONESIAN;
                    break;
                case "Italian":
                    SettingScript.languageSelected = Languages.ITALIAN;
                    break;
                case "Japanese":
                    SettingScript.languageSelected = Languages.JAPANESE;
                    break;
                case "Korean":
                    SettingScript.languageSelected = Languages.KOREAN;
                    break;
                case "Portuguese":
                    SettingScript.languageSelected = Languages.PORTUGUESE;
                    break;
                case "Russian":
                    SettingScript.languageSelected = Languages.RUSSIAN;
                    break;
                case "Arabic":
                    SettingScript.languageSelected = Languages.ARABIC;
                    break;
                default:
                    break;
            }
            Global.setlanguageOnce = true;
        }
    }

    public void SendAdjustCustomEvents(AnalyticsEventName eventName, Dictionary<string, string> customData, bool isCrmEvent = true)
    {
        try
        {
            // A null customData becomes an empty dictionary, so callers may pass null.
            if (customData == null)
            {
                customData = new Dictionary<string, string>();
            }
            // Events with no token entry are still sent, with an empty token.
            string eventToken = GetAdjustEventToken(eventName);
            TiltingPointSDK.Instance.TrackCustomAttributionEvent(eventToken, eventName.ToString(), customData);
        }
        catch (Exception ex)
        {
            // Errors are only logged; the caller never learns that the event was not tracked.
            Debug.LogError("Exception in SendAdjustCustomEvents  : " + ex.Message);
        }
    }

    private string GetAdjustEventToken(AnalyticsEventName eventName)
    {
        // Lookup is by enum member name. An empty string means "no token".
        if (adjustEventToken.Count > 0 && adjustEventToken.ContainsKey(eventName.ToString()))
        {
                return adjustEventToken[eventName.ToString()];
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds the four-slot payload shared by Amazon and Firebase. Any exception in the switch
    /// drops the event for all three services, Swrve included, because the Swrve call sits after
    /// the switch in the same try.
    /// </summary>
    private void SendAnalyticsEventForAmazonAndFirebase(AnalyticsEventName eventName)
    {
        try
        {
            List<double> metricValues = new List<double>();
            List<string> attribValues = new List<string>();

            // Reported city numbers are 1-based. Cases below replace this default when the event
            // concerns a different city.
            int cityID = Global.cityID + 1;
            int levelNo = Global.levelNoForAnalytics;

            //Initializing list
            for (int i = 0; i < 4; i++)
            {
                // Both services assume exactly four slots of each kind. Firebase reads indices 0
                // to 3 directly. Unset slots are sent as 0 and "null".
                metricValues.Add(0.0);
                attribValues.Add("null");
            }

            switch (eventName)
            {
                case AnalyticsEventName.shortcut_play_button_tapped:
                    // Unlike the other city metrics, this one is the zero-based city ID with no
                    // +1.
                    metricValues[0] = CitySelectionState.LastPlayedCityID;
                    metricValues[1] = Global.latestLevelUnlocked[CitySelectionState.LastPlayedCityID];
                    attribValues[0] = str_CityNames[CitySelectionState.LastPlayedCityID];
                    break;
                case AnalyticsEventName.currency_sunk:
                    metricValues[0] = Global.gcSunkDouble;
                    metricValues[1] = Global.pcSunkDouble;
                    attribValues[0] = Global.sinkType;
                    attribValues[1] = Global.upgradeName;
                    attribValues[2] = Global.itemCurrentUpgradeLevel.ToString();
                    break;
                case AnalyticsEventName.currency_sourced:
                    metricValues[0] = Global.gcSourcedDouble;
                    metricValues[1] = Global.pcSourcedDouble;
                    attribValues[0] = Global.sourceType;
                    attribValues[1] = Global.sourceName;
                    attribValues[2] = Global.pitchID;
                    attribValues[3] = Global.offerID;
                    break;
                case AnalyticsEventName.challenge_bought_in:
                    // The Swrve location-bought event is sent here, before this event's own Amazon
                    // and Firebase sends.
                    metricValues[0] = cityIdForChallengeBoughtIn + 1;
                    attribValues[0] = Global.isSeasonalEventBoughtIn.ToString();
                    cityID = cityIdForChallengeBoughtIn + 1;
                    levelNo = Global.challangeLevelNumber;
                    // Swrve EventPart
                    SendSwrveEvent(AnalyticsEventName.swrve_Location_Bought);
                    break;
                case AnalyticsEventName.challenge_completed:
                    metricValues[0] = (Global.cityIDForEnableChallenge + 1);
                    metricValues[1] = CitySelectionState.timeFromChallengeUnlockedForAnalytic;
                    // Coin and gem rewards are read by the current cityID, while the reported city
                    // comes from cityIDForEnableChallenge.
                    metricValues[2] = Global.challengeCoinRewarded[Global.cityID] * Global.carnivalChallengeRewardMultipierInPercent;
                    metricValues[3] = Global.challengeGemRewarded[Global.cityID] * Global.carnivalChallengeRewardMultipierInPercent;
                    cityID = Global.cityIDForEnableChallenge + 1;
                    levelNo = Global.challangeLevelNumber;
                    break;
                case AnalyticsEventName.challenge_level_attempt:
                    metricValues[0] = Global.cityIDForEnableChallenge + 1;
                    metricValues[1] = CitySelectionState.timeFromChallengeUnlockedForAnalytic;
                    // attemptCount and attemptResult can throw (see their getters). If they do,
                    // the whole event is lost.
                    metricValues[2] = attemptCount;
                    attribValues[0] = attemptResult;
                    attribValues[1] = Global.challangeLevelNumber.ToString();
                    cityID = Global.cityIDForEnableChallenge + 1;
                    levelNo = Global.challangeLevelNumber;
                    break;
                case AnalyticsEventName.app_launch:
                    // Has no effect once part 1 is set. Otherwise it fills the four parts just
                    // before they are read.
                    CalculateTrackerID();
                    metricValues[0] = Global.udidForAmazonaPart1;
                    metricValues[1] = Global.udidForAmazonaPart2;
                    metricValues[2] = Global.udidForAmazonaPart3;
                    metricValues[3] = Global.udidForAmazonaPart4;
                    attribValues[0] = Global.launchSource;
                    attribValues[1] = Global.notificationType;
                    attribValues[2] = Application.installerName;
                    attribValues[3] = AESEncryption.isModPlayer.ToString();
                    break;
                // Uses levelNumber, already clamped to 1..40 above, rather than
                // levelNoForAnalytics.
                case AnalyticsEventName.level_attempt:
                    metricValues[0] = Global.cityID + 1;
                    metricValues[1] = Global.levelNumber;
                    metricValues[2] = Global.gcSourcedDouble;
                    metricValues[3] = Global.earnedStars;
                    attribValues[0] = attemptResult;
                    // Overrides the content level number so that it matches metric 1.
                    levelNo = Global.levelNumber;
                    break;
                case AnalyticsEventName.fb_login:
                    attribValues[1] = Global.invokedFromState;
                    break;
                case AnalyticsEventName.gplay_login:
                    attribValues[1] = Global.invokedFromState;
                    break;
                case AnalyticsEventName.gamecenter_login:
                    attribValues[1] = Global.invokedFromState;
                    break;
                case AnalyticsEventName.cross_platform:
                    attribValues[0] = Global.invokedFromState;
                    // On any other platform, slot 1 stays "null".
                    if (Application.platform == RuntimePlatform.Android)
                        attribValues[1] = "Android";
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                        attribValues[1] = "iOS";
                    break;
                case AnalyticsEventName.conflict_resolution_popup_shown:
                    attribValues[0] = Global.analytics_playerMode;
                    attribValues[1] = Global.analytics_FBID;
                    break;
                case AnalyticsEventName.fb_invitee_join:
                    metricValues[1] = Global.FBFriendsCount;
                    break;
                case AnalyticsEventName.fb_invite_send:
                    metricValues[0] = Global.noOfFriendsInvited;
                    metricValues[1] = Global.noOfInvitesUsed;
                    break;
                case AnalyticsEventName.store_screen_shown:
                    attribValues[0] = Global.invokedFromState;
                    attribValues[1] = Global.ctaSource;
                    attribValues[2] = Global.newScreenTab;
                    break;
                case AnalyticsEventName.store_iap_cta_tapped:
                    // double.Parse throws on null or non-numeric text and parses using the current
                    // culture. A failure drops this event entirely.
                    metricValues[0] = double.Parse(Global.sKUGCValue);
                    metricValues[1] = double.Parse(Global.sKUPCValue);
                    attribValues[0] = InAppPurchaseScript.productSKU;
                    break;
                case AnalyticsEventName.food_truck_festival_enabled:
                    // Source and medium are joined with '|' into one attribute slot.
                    attribValues[0] = AndroidNative.instance.acquisitionSource + "|" + AndroidNative.instance.medium;
                    break;
                case AnalyticsEventName.exp_register_player:
                    attribValues[0] = Global.experimentID;
                    attribValues[1] = Global.bucketID;
                    break;
                case AnalyticsEventName.pitch_action_taken:
                    attribValues[0] = Global.pitchID;
                    attribValues[1] = Global.pitchResult;
                    attribValues[2] = Global.offerID;
                    attribValues[3] = Global.skuOfProduct;
                    break;
                case AnalyticsEventName.iap_gp_transaction_initated:
                case AnalyticsEventName.iap_gp_transaction_succesful:
                case AnalyticsEventName.iap_gp_transaction_failed:
                case AnalyticsEventName.iap_gp_double_verification_initiated:
                case AnalyticsEventName.iap_gp_double_verification_succesful:
                case AnalyticsEventName.iap_gp_double_verification_failed:
                    attribValues[0] = InAppPurchaseScript.productSKU;
                    attribValues[1] = Application.installerName;
                    attribValues[2] = Global.IAPCurrencyCode;
                    break;

                // This group records only the SKU and the platform. Currency code and installer
                // are not sent here.
                case AnalyticsEventName.iap_dia_iap_tapped:
                case AnalyticsEventName.iap_dia_transaction_initated:
                case AnalyticsEventName.iap_dia_transaction_succesful:
                case AnalyticsEventName.iap_dia_transaction_failed:
                case AnalyticsEventName.iap_dia_transaction_no_response:
                case AnalyticsEventName.iap_dia_double_verification_initiated:
                case AnalyticsEventName.iap_dia_double_verification_succesful:
                case AnalyticsEventName.iap_dia_double_verification_failed:
                case AnalyticsEventName.iap_dia_double_verification_no_response:
                case AnalyticsEventName.iap_dia_iap_purchase_delivered:
                case AnalyticsEventName.iap_dia_transaction_process_concluded:
                case AnalyticsEventName.iap_dia_transaction_user_cancelled:
                    attribValues[0] = InAppPurchaseScript.productSKU;
                    if (Application.platform == RuntimePlatform.Android)
                        attribValues[1] = "Android";
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                        attribValues[1] = "iOS";
                    break;


                case AnalyticsEventName.android_write_permission_dismissed:
                    // The game session number is sent as a metric.
                    metricValues[0] = ServerDataHandler.gameSession;
                    attribValues[0] = "WRITE_EXTERNAL_STORAGE";
                    attribValues[1] = Global.writePermissionStatus;
                    break;
                case AnalyticsEventName.incent_video_playback_finished:
                case AnalyticsEventName.incent_install_offerwall_opened:
                    attribValues[0] = Global.sourceName;
                    attribValues[1] = Global.placementName;
                    break;
                case AnalyticsEventName.conflict_resolution_gamesave_selected:
                    metricValues[0] = Global.NumberOfTimesErrorPopUpShown;
                    attribValues[0] = GoogleCloudSave.conflictDataOptionChosen;
                    break;
                case AnalyticsEventName.party_bus_screen_shown:
                    metricValues[3] = Global.partyBusLevel;
                    attribValues[0] = Global.sourceName;
                    attribValues[1] = Global.partyBusStatus;
                    break;
                case AnalyticsEventName.party_bus_funded:
                    metricValues[0] = Global.noOfPartyBusFunded;
                    metricValues[1] = CoinToGemConverter.instance.coinsRequired;
                    metricValues[2] = CoinToGemConverter.instance.gemsRequired;
                    metricValues[3] = Global.partyBusLevel;
                    break;
                case AnalyticsEventName.party_bus_reward_claimed:
                    metricValues[0] = Global.noOfPartyBusRewared;
                    metricValues[1] = CoinToGemConverter.instance.coinsOffered;
                    metricValues[2] = CoinToGemConverter.instance.gemsOffered;
                    metricValues[3] = Global.partyBusLevel;
                    attribValues[0] = CoinToGemConverter.instance.coinsRequired.ToString();
                    attribValues[1] = CoinToGemConverter.instance.gemsRequired.ToString();
                    attribValues[2] = CoinToGemConverter.timeInMinForAnalytic.ToString();
                    break;
                case AnalyticsEventName.mission_cleared:
                    attribValues[0] = Global.missionName;
                    attribValues[1] = Global.missionID.ToString();
                    break;
                case AnalyticsEventName.achievement_cleared:
                    attribValues[0] = Global.achievementName;
                    attribValues[1] = Global.achievementID.ToString();
                    break;
                case AnalyticsEventName.special_item_purchased:
                case AnalyticsEventName.special_item_sold:
                    // With the play button not clicked, the item is attributed to the challenge
                    // level. The attribute records that choice as "True" or "False".
                    if (!CitySelectionState.isPlayButtonClicked)
                    {
                        levelNo = Global.challangeLevelNumber;
                    }
                    attribValues[0] = (!CitySelectionState.isPlayButtonClicked).ToString();
                    break;
                case AnalyticsEventName.load_time_measurement:
                    // Seconds to whole milliseconds, truncated. Example: 1.2345 s becomes 1234.
                    int convertLoadTime = (int)(Global.loadTime*1000);
                    metricValues[0] = convertLoadTime;
                    attribValues[0] = Global.loadTimeScenario;
                    attribValues[1] = Global.loadTimeNetworkType;
                    break;
                case AnalyticsEventName.quest_ui_list_opened:
                    attribValues[0] = Global.isDailyQuestOpenFromOnBoarding.ToString();
                    // Cleared after reading, so only the first open after onboarding reports
                    // "True".
                    Global.isDailyQuestOpenFromOnBoarding = false;
                    break;
                case AnalyticsEventName.quest_cleared:
                case AnalyticsEventName.quest_reward_claimed:
                case AnalyticsEventName.quest_weekly_reward_claimed:
                    metricValues[0] = Global.gcSourcedDouble;
                    metricValues[1] = Global.pcSourcedDouble;
                    metricValues[2] = Global.dailyQuestID;
                    attribValues[0] = Global.dailyQuestName;
                    attribValues[1] = Global.dailyQuestSubTitle;
                    break;
                case AnalyticsEventName.quest_started:

                    metricValues[2] = Global.dailyQuestID;
                    attribValues[0] = Global.dailyQuestName;
                    attribValues[1] = Global.dailyQuestSubTitle;
                    break;
                case AnalyticsEventName.psp_floaty_tapped:
                case AnalyticsEventName.psp_popup_shown:
                case AnalyticsEventName.psp_iap_sku_buy_tapped:
                case AnalyticsEventName.psp_more_button_tapped:
                    attribValues[0] = Global.pitchID;
                    attribValues[1] = DailyRewardSystem.GetDaysPassedForAnalytics();
                    // Type 0 counts as a non-payer; any other value counts as a payer.
                    attribValues[2] = (int)InAppPurchaseScript.typeOfPayer == 0 ? "nonpayer" : "payer";
                    // Slot 3 is filled only for popup_shown and iap_sku_buy_tapped. The other psp
                    // events leave it as "null".
                    if (eventName == AnalyticsEventName.psp_popup_shown)
                    {
                        attribValues[3] = PersistentStarterPackSystem.fromAutoPopup ? "auto_popup" : "user_initiated";
                    }
                    else if (eventName == AnalyticsEventName.psp_iap_sku_buy_tapped)
                    {
                        attribValues[3] = PersistentStarterPackSystem.calledFromPopup ? "psp_popup" : "main_store";
                    }

                    // Logs every psp payload at warning level on each send.
                    Debug.LogWarning("eventName  : "+eventName);
                    Debug.LogWarning("_attribList[0]  : "+attribValues[0]);
                    Debug.LogWarning("_attribList[1]  : "+attribValues[1]);
                    Debug.LogWarning("_attribList[2]  : "+attribValues[2]);
                    Debug.LogWarning("_attribList[3]  : "+attribValues[3]);
                    break;
			    default:
				    break;
            }


            // Substring test on the member name. Any member whose name contains "swrve" is kept
            // out of Amazon and Firebase.
            if (!eventName.ToString().Contains("swrve"))
            {
                // Both receive the same lists and the same city and level overrides.
                SendAnalyticsEventForAmazon(eventName, cityID, levelNo, metricValues, attribValues);
                SendFirebaseEvent(eventName, cityID, levelNo, metricValues, attribValues);
            }

            // Send swrve event
            SendSwrveEvent(eventName);
        }
        catch (Exception ex)
        {
            Debug.LogError("Analytics Call Exception:" + ex.Message);
        }

    }

    /// <summary>
    /// Sent only when the flag is set and the Amazon wrapper has initialised. fbid is always the
    /// literal "null" here.
    /// </summary>
    void SendAnalyticsEventForAmazon(AnalyticsEventName eventName, int cityID, int levelNo, List<double> _metricValues, List<string> _attribValues)
    {
        try
        {
            if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized)
            {
                CustomEvent customEventPayment = null;
                customEventPayment = new CustomEvent(eventName.ToString());
                customEventPayment.AddAttribute("udid", SystemInfo.deviceUniqueIdentifier.ToString());
                customEventPayment.AddAttribute("fbid", "null");
                customEventPayment.AddMetric("content_city_number", cityID);
                customEventPayment.AddMetric("content_level_number", levelNo);
                customEventPayment.AddMetric("player_level", PlayerExperience.PL);
                customEventPayment.AddMetric("achievement_count", Global.achievementCompletedCount);
                customEventPayment.AddMetric("mission_count", Global.missionCompletedCount);
                customEventPayment.AddMetric("wallet_balance_gc", GameManager.TC);
                customEventPayment.AddMetric("wallet_balance_pc", GameManager.TG);
                customEventPayment.AddMetric("days_retained", DailyRewardSystem.GetDaysRetainedDouble());
                customEventPayment.AddMetric("session_count", Global.SessionCount);
                // Stored lifetime plus the current session, truncated. Example: 3600.4 + 120.9 =
                // 3721.3, sent as 3721.
                customEventPayment.AddMetric("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
                customEventPayment.AddMetric("current_session_seconds", (int)Time.realtimeSinceStartup);
                customEventPayment.AddMetric("total_friend_count", Global.FBFriendsCount);
                customEventPayment.AddMetric("monetized_gc", Global.monetizedGCCollection);
                customEventPayment.AddMetric("monetized_pc", Global.monetizedPCCollection);
                customEventPayment.AddAttribute("device_make", FacebookAnalytics.playerStatus);

                // Names are 1-based. custom_metric_1 carries list index 0.
                for (int i = 1; i <= _metricValues.Count; i++)
                {
                    customEventPayment.AddMetric("custom_metric_" + i, _metricValues[i - 1]);
                }
                for (int i = 1; i <= _attribValues.Count; i++)
                {
                    customEventPayment.AddAttribute("custom_attrib_" + i, _attribValues[i - 1].ToString());
                }

                AWSAnalytics.instance.SendAmazonEvent(customEventPayment);

            }
        }
        catch (Exception ex)
        {
            Debug.Log("Amazon analytics Exception:\t" + ex.Message);
        }

    }

    /// <summary>
    /// Only Seg_ events are sent. The custom slots are always constants, and every value is a
    /// string.
    /// </summary>
    void SendAnalyticsEventForFacebook(AnalyticsEventName eventName)
    {
        try
        {
            // Uses the raw zero-based Global.cityID and levelNoForAnalytics. The Amazon and
            // Firebase payloads carry the 1-based, per-event values instead.
            if (enableFacebookAnalytics && FB.IsInitialized && eventName.ToString().Contains("Seg_"))
            {
                paramForFB = new Dictionary<string, object>()
                {
                    { "udid", SystemInfo.deviceUniqueIdentifier.ToString()},
                    { "fbid", FacebookManager.userId},
                    { "content_city_number", Global.cityID.ToString()},
                    { "content_level_number", Global.levelNoForAnalytics.ToString()},
                    { "player_level", PlayerExperience.PL.ToString()},
                    { "achievement_count", Global.achievementCompletedCount.ToString()},
                    { "mission_count", Global.missionCompletedCount.ToString()},
                    { "wallet_balance_gc", GameManager.TC.ToString()},
                    { "wallet_balance_pc", GameManager.TG.ToString()},
                    { "days_retained", DailyRewardSystem.GetDaysRetainedDouble().ToString()},
                    { "session_count", Global.SessionCount.ToString()},
                    { "lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()},
                    { "current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()},
                    { "total_friend_count", Global.FBFriendsCount.ToString()},
                    { "monetized_gc", Global.monetizedGCCollection.ToString()},
                    { "monetized_pc", Global.monetizedPCCollection.ToString()},
                    { "device_make", FacebookAnalytics.playerStatus},
                    { "custom_metric_1","0" },
                    { "custom_metric_2","0" },
                    { "custom_metric_3","0" },
                    { "custom_metric_4","0" },
                    { "custom_attrib_1", "null" },
                    { "custom_attrib_2", "null" },
                    { "custom_attrib_3", "null" },
                    { "custom_attrib_4", "null" }
                };
                FB.LogAppEvent(eventName.ToString(), parameters: paramForFB);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("Facebook analytics Exception:\t" + ex.Message);
        }
    }

    /// <summary>
    /// Reads indices 0 to 3 of both lists, so each list must hold at least four entries. Every
    /// parameter is sent as a string.
    /// </summary>
    void SendFirebaseEvent(AnalyticsEventName eventName, int cityID, int levelNo, List<double> _metricValues, List<string> _attribValues)
    {
        try
        {
            // Set again here, so device_make is correct even when this method is reached without
            // going through SendAnalyticsEvent.
            FacebookAnalytics.playerStatus = SystemInfo.deviceModel;
            if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
            {
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                new Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                new Parameter("fbid", "null"),
                new Parameter("content_city_number", cityID.ToString()),
                new Parameter("content_level_number", levelNo.ToString()),
                new Parameter("player_level", PlayerExperience.PL.ToString()),
                new Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                new Parameter("mission_count", Global.missionCompletedCount.ToString()),
                new Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                new Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                new Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble().ToString()),
                new Parameter("session_count", Global.SessionCount.ToString()),
                new Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                new Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                new Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                new Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                new Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                new Parameter("device_make", FacebookAnalytics.playerStatus),
                new Parameter("custom_metric_1", _metricValues[0].ToString()),
                new Parameter("custom_metric_2", _metricValues[1].ToString()),
                new Parameter("custom_metric_3", _metricValues[2].ToString()),
                new Parameter("custom_metric_4", _metricValues[3].ToString()),
                new Parameter("custom_attrib_1", _attribValues[0].ToString()),
                new Parameter("custom_attrib_2", _attribValues[1].ToString()),
                new Parameter("custom_attrib_3", _attribValues[2].ToString()),
                new Parameter("custom_attrib_4", _attribValues[3].ToString())
                    );
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("Exception FireBase Analytics:  " + ex.Message);
        }
    }

    /// <summary>
    /// Only the events listed below reach Swrve; the default case returns. Some cases only update
    /// user properties or log currency and then leave the parameters null, so no named event
    /// follows for them. Several cases call this method again for a derived Swrve event.
    /// </summary>
    private void SendSwrveEvent(AnalyticsEventName eventName)
    {
        try
        {
            // Staying null means "no named event", and the check after the switch returns early.
            Dictionary<string, string> customEventParams = null;
            switch (eventName)
            {
                case AnalyticsEventName.swrve_Level_Won:
                case AnalyticsEventName.swrve_Level_Start:
                case AnalyticsEventName.swrve_Level_Failed:
                case AnalyticsEventName.swrve_Level_Abandoned:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("location_name", GetCityNameBasedOnID(Global.cityID));
                    customEventParams.Add("location_id", (Global.cityID + 1).ToString());
                    if (eventName == AnalyticsEventName.swrve_Level_Won)
                    {
                        if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
                        {
                            customEventParams.Add("level_number", Global.challangeLevelNumber.ToString());
                            customEventParams.Add("mode", "challenge");
                            customEventParams.Add("stars_earned", "null");
                        }
                        else
                        {
                            customEventParams.Add("level_number", Global.levelNoForAnalytics.ToString());
                            customEventParams.Add("mode", "campaign");
                            customEventParams.Add("stars_earned", Global.earnedStars.ToString());
                        }
                        customEventParams.Add("coins_earned", Global.gcSourcedDouble.ToString());
                    }
                    else if(eventName == AnalyticsEventName.swrve_Level_Start || eventName == AnalyticsEventName.swrve_Level_Failed || eventName == AnalyticsEventName.swrve_Level_Abandoned)
                    {
                        if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
                        {
                            customEventParams.Add("level_number", Global.challangeLevelNumber.ToString());
                            customEventParams.Add("mode", "challenge");
                        }
                        else
                        {
                            customEventParams.Add("level_number", Global.levelNoForAnalytics.ToString());
                            customEventParams.Add("mode", "campaign");
                        }
                    }
                    break;
                case AnalyticsEventName.currency_sunk:
                    // Only the wallet that actually changed is pushed as a user property.
                    if (Global.gcSunkDouble > 0)
                    {
                        SendSwrveUserProperties(SwrveUserProperties.wallet_gc, GameManager.TC.ToString());
                    }
                    if (Global.pcSunkDouble > 0)
                    {
                        SendSwrveUserProperties(SwrveUserProperties.wallet_pc, GameManager.TG.ToString());
                    }

                    // A gem sink takes precedence. If both currencies were spent, only the gem
                    // purchase is logged. When no gems were spent, a coin purchase is logged even
                    // for a zero coin amount.
                    if (Global.pcSunkDouble > 0)
                    {
                        LogGemPurchase(Global.pcSunkDouble);
                    }
                    else
                    {
                        LogCoinPurchase(Global.gcSunkDouble);
                    }
                    // The sink type must match this literal exactly to produce the location-bought
                    // event.
                    if (Global.sinkType == "Location Unlock")
                    {
                        SendSwrveEvent(AnalyticsEventName.swrve_Location_Bought);
                    }
                    break;
                case AnalyticsEventName.currency_sourced:
                    // Progression bonuses return before any wallet, XP or currency update.
                    if (Global.sourceType == "Progression Bonus")
                        return;
                    if (Global.sourceType == "Player Level Up Reward")
                    {
                        SendSwrveUserProperties(SwrveUserProperties.xp_level, PlayerExperience.PL.ToString());
                    }
                    // Each currency is reported only when the amount is positive.
                    if (Global.gcSourcedDouble > 0)
                    {
                        SendSwrveUserProperties(SwrveUserProperties.wallet_gc, GameManager.TC.ToString());
                        SwrveManager.GetInstance().LogCurrencyGiven(SwrveCurrency.Coin, Global.gcSourcedDouble);
                    }
                    if (Global.pcSourcedDouble > 0)
                    {
                        SendSwrveUserProperties(SwrveUserProperties.wallet_pc, GameManager.TG.ToString());
                        SwrveManager.GetInstance().LogCurrencyGiven(SwrveCurrency.Gem, Global.pcSourcedDouble);
                    }
                    // The source type must match these literals exactly. Each match sends a
                    // second, reward-claimed Swrve event.
                    if (Global.sourceType == "Mission Reward")
                    {
                        SendSwrveEvent(AnalyticsEventName.swrve_Mission_Claimed);
                    }
                    else if (Global.sourceType == "Achievement Reward")
                    {
                        SendSwrveEvent(AnalyticsEventName.swrve_Achievement_Claimed);
                    }
                    else if (Global.sourceType == "Offerwall Offer Completion Reward")
                    {
                        SendSwrveEvent(AnalyticsEventName.swrve_offers_rewarded);
                    }
                    break;
                case AnalyticsEventName.achievement_cleared:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("achievement_name", Global.achievementName);
                    break;
                case AnalyticsEventName.swrve_Achievement_Claimed:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("achievement_name", Global.sourceName);
                    customEventParams.Add("gc_earned", Global.gcSourcedDouble.ToString());
                    customEventParams.Add("pc_earned", Global.pcSourcedDouble.ToString());
                    customEventParams.Add("xp_earned", Global.xpSourced.ToString());
                    break;
                case AnalyticsEventName.mission_cleared:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("location_name", GetCityNameBasedOnID(Global.cityID));
                    customEventParams.Add("location_id", (Global.cityID + 1).ToString());
                    customEventParams.Add("mission_name", Global.missionName);
                    break;
                case AnalyticsEventName.swrve_Mission_Claimed:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("location_name", GetCityNameBasedOnID(Global.cityID));
                    customEventParams.Add("location_id", (Global.cityID + 1).ToString());
                    customEventParams.Add("mission_name", Global.sourceName);
                    customEventParams.Add("gc_earned", Global.gcSourcedDouble.ToString());
                    customEventParams.Add("pc_earned", Global.pcSourcedDouble.ToString());
                    customEventParams.Add("xp_earned", Global.xpSourced.ToString());
                    break;
                case AnalyticsEventName.incent_video_playback_finished:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("ad_network_name", Global.sourceName);
                    customEventParams.Add("placement_name", Global.pitchID);
                    customEventParams.Add("gc_earned", Global.gcSourcedDouble.ToString());
                    customEventParams.Add("pc_earned", Global.pcSourcedDouble.ToString());
                    break;
                case AnalyticsEventName.swrve_ads_tapped:
                case AnalyticsEventName.swrve_ads_failedToOpen:
                case AnalyticsEventName.swrve_ads_startedToPlay:
                case AnalyticsEventName.swrve_ads_completedToPlay:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("ad_network_name", Global.sourceName);
                    customEventParams.Add("placement_name", Global.pitchID);
                    break;
                case AnalyticsEventName.swrve_offers_rewarded:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("offer_wall_provider_name", Global.sourceName);
                    customEventParams.Add("gc_earned", Global.gcSourcedDouble.ToString());
                    customEventParams.Add("pc_earned", Global.pcSourcedDouble.ToString());
                    break;
                case AnalyticsEventName.incent_install_offerwall_opened:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("offer_wall_provider_name", Global.sourceName);
                    break;
                case AnalyticsEventName.swrve_iap_itemDelivered:
                case AnalyticsEventName.iap_gp_transaction_initated:
                case AnalyticsEventName.iap_gp_transaction_succesful:
                case AnalyticsEventName.iap_gp_double_verification_succesful:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("iap_sku_id", InAppPurchaseScript.productSKU);
                    // When the store controller is ready but the SKU is unknown, sku_name is left
                    // out. When the controller is not ready, it is sent as empty.
                    if (CompleteProject.Purchaser.m_StoreController != null && CompleteProject.Purchaser.m_StoreController.products != null)
                    {
                        if (CompleteProject.Purchaser.m_StoreController.products.WithStoreSpecificID(InAppPurchaseScript.productSKU) != null)
                            customEventParams.Add("sku_name", CompleteProject.Purchaser.m_StoreController.products.WithStoreSpecificID(InAppPurchaseScript.productSKU).metadata.localizedDescription);
                    }
                    else
                        customEventParams.Add("sku_name", string.Empty);
                    // A null skuCategory throws on Equals, and the event is dropped by the catch
                    // below.
                    string skuCategory = InAppPurchaseScript.skuCategory;
                    // The "miniStore" category is reported as "cms".
                    if (skuCategory.Equals("miniStore"))
                    {
                        skuCategory = "cms";
                    }
                    customEventParams.Add("sku_category", skuCategory);
                    customEventParams.Add("sku_content", InAppPurchaseScript.skuContent);
                    customEventParams.Add("usd_value", InAppPurchaseScript.usdPrice);
                    customEventParams.Add("offer_name", InAppPurchaseScript.offerName);
                    break;
                case AnalyticsEventName.iap_gp_transaction_failed:
                case AnalyticsEventName.iap_gp_double_verification_failed:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("iap_sku_id", InAppPurchaseScript.productSKU);
                    if (CompleteProject.Purchaser.m_StoreController != null && CompleteProject.Purchaser.m_StoreController.products != null)
                    {
                        if (CompleteProject.Purchaser.m_StoreController.products.WithStoreSpecificID(InAppPurchaseScript.productSKU) != null)
                            customEventParams.Add("sku_name", CompleteProject.Purchaser.m_StoreController.products.WithStoreSpecificID(InAppPurchaseScript.productSKU).metadata.localizedDescription);
                    }
                    else
                        customEventParams.Add("sku_name", string.Empty);
                    // Switch sections share one scope, so this reuses the variable declared in the
                    // earlier case. It must be assigned here because that assignment never ran.
                    skuCategory = InAppPurchaseScript.skuCategory;
                    if (skuCategory.Equals("miniStore"))
                    {
                        skuCategory = "cms";
                    }
                    customEventParams.Add("sku_category", skuCategory);
                    customEventParams.Add("sku_content", InAppPurchaseScript.skuContent);
                    customEventParams.Add("usd_value", InAppPurchaseScript.usdPrice);
                    customEventParams.Add("error_code", InAppPurchaseScript.errorCode);
                    break;
                case AnalyticsEventName.swrve_Location_Bought:
                case AnalyticsEventName.swrve_Location_Completed:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("location_name", GetCityNameBasedOnID(Global.cityID));
                    customEventParams.Add("location_id", (Global.cityID + 1).ToString());
                    // A bought location always reports level 0, whatever the current level is.
                    if (eventName == AnalyticsEventName.swrve_Location_Bought)
                        customEventParams.Add("level_number", "0");
                    else if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
                    {
                        customEventParams.Add("level_number", Global.challangeLevelNumber.ToString());
                    }
                    else
                    {
                        customEventParams.Add("level_number", Global.levelNoForAnalytics.ToString());
                    }
                    // The mode uses the same challenge condition as the level-number branch.
                    if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
                    {
                        customEventParams.Add("mode", "challenge");
                    }
                    else
                    {
                        customEventParams.Add("mode", "campaign");
                    }
                    break;
                case AnalyticsEventName.party_bus_funded:
                    customEventParams = new Dictionary<string, string>();
                    // Reported 1-based here, while the Amazon and Firebase metric uses the raw
                    // partyBusLevel.
                    customEventParams.Add("party_bus_level", (Global.partyBusLevel + 1).ToString());
                    break;
                case AnalyticsEventName.party_bus_reward_claimed:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("party_bus_level", (Global.partyBusLevel + 1).ToString());
                    SendSwrveUserProperties(SwrveUserProperties.total_parties_completed, Global.noOfPartyBusRewared.ToString());
                    break;
                case AnalyticsEventName.fb_invite_send:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("number_of_players_invited", Global.noOfFriendsInvited.ToString());
                    break;
                case AnalyticsEventName.fb_invitee_join:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("number_of_players_joined", Global.FBFriendsCount.ToString());
                    break;
                case AnalyticsEventName.ftue_l1_first_prompt:
                case AnalyticsEventName.ftue_l1_pasta_placed:
                case AnalyticsEventName.ftue_l1_sauce_placed:
                case AnalyticsEventName.ftue_l1_sauce_cooked:
                case AnalyticsEventName.ftue_l1_mix_done:
                case AnalyticsEventName.ftue_l1_served_to_customer:
                case AnalyticsEventName.ftue_l1_tip_picked_up:
                case AnalyticsEventName.ftue_l1_coffee_served:
                case AnalyticsEventName.ftue_l1_achievement_reward_claimed:
                case AnalyticsEventName.ftue_l1_first_upgrade_done:
                case AnalyticsEventName.ftue_l1_second_level_clear:
                case AnalyticsEventName.ftue_l1_whitesaucepasta_done:
                    customEventParams = new Dictionary<string, string>();
                    break;
                case AnalyticsEventName.party_bus_screen_shown:
                    customEventParams = new Dictionary<string, string>();
                    break;
                case AnalyticsEventName.store_screen_shown:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("source_screen", Global.invokedFromState);
                    break;
                case AnalyticsEventName.missions_and_achievements_shown:
                    customEventParams = new Dictionary<string, string>();
                    break;
                case AnalyticsEventName.daily_reward_shown:
                    customEventParams = new Dictionary<string, string>();
                    break;
                case AnalyticsEventName.swrve_star_rating_pitch_shown:
                    customEventParams = new Dictionary<string, string>();
                    break;
                case AnalyticsEventName.quest_ui_list_opened:
                    customEventParams = new Dictionary<string, string>();
                    break;
                case AnalyticsEventName.quest_cleared:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("quest_name", Global.dailyQuestName);
                    break;
                case AnalyticsEventName.quest_reward_claimed:
                    customEventParams = new Dictionary<string, string>();
                    customEventParams.Add("quest_name", Global.dailyQuestName);
                    customEventParams.Add("gc_earned", Global.gcSourcedDouble.ToString());
                    customEventParams.Add("pc_earned", Global.pcSourcedDouble.ToString());
                    break;
                default:
                    return;
            }

            // An event with parameters but an empty mapped name is still dropped.
            string eventNameString = GetSwrveEventName(eventName);

            if (string.IsNullOrEmpty(eventNameString) || customEventParams == null)
            {
                return;
            }
            // The pitch ID is added only for the starter-pack tab of the store.
            if ( eventNameString.Equals("screen_shown.store.starter_pack_pitch")) {
                customEventParams.Add("pitch_id", Global.pitchID);
            }
            // Empty parameter sets are passed as null rather than as an empty dictionary.
            if (customEventParams.Count == 0)
            {
                SwrveManager.GetInstance().LogEvent(eventNameString, null);
            }
            else
            {
                SwrveManager.GetInstance().LogEvent(eventNameString, customEventParams);
            }

        }
        catch (Exception ex)
        {
            Debug.LogError("Swrve::: Exception Swrve Analytics:  " + ex.Message);
        }
    }

    public void SendSwrveUserProperties(SwrveUserProperties swrveUserProperties, string valueToSend)
    {
        Dictionary<string, string> userProperties = new Dictionary<string, string>();
        // A null valueToSend throws here, and callers outside SendSwrveEvent have no try/catch.
        userProperties.Add(swrveUserProperties.ToString(), valueToSend.ToString());
        // Nothing is sent when the Swrve instance test fails. The property update is then lost,
        // not queued.
        if (SwrveManager.GetInstance())
        {
            SwrveManager.GetInstance().SetUserProperties(userProperties);
        }
    }

    /// <summary>
    /// An empty string means "do not log to Swrve". Some names depend on Global state at the moment
    /// of the call.
    /// </summary>
    public string GetSwrveEventName(AnalyticsEventName eventName)
    {
        switch (eventName)
        {
            case AnalyticsEventName.currency_sourced:
                return string.Empty;
            case AnalyticsEventName.currency_sunk:
                return string.Empty;
            case AnalyticsEventName.challenge_bought_in:
                return string.Empty;
            case AnalyticsEventName.challenge_completed:
                return string.Empty;
            case AnalyticsEventName.challenge_level_attempt:
                return string.Empty;
            case AnalyticsEventName.store_screen_shown:
                // A null newScreenTab throws; SendSwrveEvent catches it and the event is dropped.
                // Unknown tab names return empty.
                if (Global.newScreenTab.Equals("FreeTab"))
                {
                    return "screen_shown.store.main_store.free_tab";
                }
                else if (Global.newScreenTab.Equals("GCTab"))
                {
                    return "screen_shown.store.main_store.coins_tab";
                }
                else if (Global.newScreenTab.Equals("PCTab"))
                {
                    return "screen_shown.store.main_store.gems_tab";
                }
                else if (Global.newScreenTab.Equals("StoreOfferTab"))
                {
                    return "screen_shown.store.starter_pack_pitch";
                }
                else
                    return string.Empty;

            case AnalyticsEventName.store_iap_cta_tapped:
                return string.Empty;
            case AnalyticsEventName.party_bus_ftue_started:
                return string.Empty;
            case AnalyticsEventName.party_bus_ftue_done:
                return string.Empty;
            case AnalyticsEventName.party_bus_screen_shown:
                // Only these two status strings produce a screen event; any other status is
                // dropped.
                if (Global.partyBusStatus.Equals("Bus Party Done Reward Ready"))
                {
                    return "screen_shown.party_bus.reward_claim_mode";
                }
                else if (Global.partyBusStatus.Equals("Bus Idle"))
                {
                    return "screen_shown.party_bus.party_starter_screen";
                }
                else
                    return string.Empty;
            case AnalyticsEventName.party_bus_funded:
                return "party_bus.party_started";
            case AnalyticsEventName.party_bus_reward_claimed:
                return "party_bus.party_reward_claimed";
            case AnalyticsEventName.ftue_l1_app_start:
                return string.Empty;
            case AnalyticsEventName.level_attempt:
                return string.Empty;
            case AnalyticsEventName.fb_login:
                return string.Empty;
            case AnalyticsEventName.gplay_login:
                return string.Empty;
            case AnalyticsEventName.fb_invitee_join:
                return "social.fb.players_joined";
            case AnalyticsEventName.fb_invite_send:
                return "social.fb.players_invited";
            case AnalyticsEventName.pitch_action_taken:
                return string.Empty;
            case AnalyticsEventName.iap_gp_transaction_initated:
                return "monetization.iap_transaction.cta_tapped";
            case AnalyticsEventName.iap_gp_transaction_succesful:
                return "monetization.iap_transaction.cleared_at_store";
            case AnalyticsEventName.iap_gp_transaction_failed:
                return "monetization.iap_transaction.failed_at_store";
            case AnalyticsEventName.iap_gp_double_verification_succesful:
                return "monetization.iap_transaction.cleared_at_verification";
            case AnalyticsEventName.iap_gp_double_verification_failed:
                return "monetization.iap_transaction.failed_at_verification";
            case AnalyticsEventName.swrve_iap_itemDelivered:
                return "monetization.iap_transaction.item_delivered";
            case AnalyticsEventName.conflict_resolution_gamesave_selected:
                return string.Empty;
            case AnalyticsEventName.incent_video_playback_finished:
                return "monetization.incent_video_ad.reward_delivered";
            case AnalyticsEventName.swrve_ads_tapped:
                return "monetization.incent_video_ad.cta_tapped";
            case AnalyticsEventName.swrve_ads_failedToOpen:
                return "monetization.incent_video_ad.failed_to_play_video";
            case AnalyticsEventName.swrve_ads_startedToPlay:
                return "monetization.incent_video_ad.started_to_play_video";
            case AnalyticsEventName.swrve_ads_completedToPlay:
                return "monetization.incent_video_ad.completed_playing_video";
            case AnalyticsEventName.incent_install_offerwall_opened:
                return "monetization.offer_wall.cta_tapped";
            case AnalyticsEventName.swrve_offers_rewarded:
                return "monetization.offer_wall.reward_delivered";
            case AnalyticsEventName.not_internet_popup:
                return string.Empty;
            case AnalyticsEventName.special_item_purchased:
                return string.Empty;
            case AnalyticsEventName.special_item_sold:
                return string.Empty;
            case AnalyticsEventName.swrve_Level_Start:
                return "content.level.attempted";
            case AnalyticsEventName.swrve_Level_Won:
                return "content.level.won";
            case AnalyticsEventName.swrve_Level_Failed:
                return "content.level.failed";
            case AnalyticsEventName.swrve_Level_Abandoned:
                return "content.level.abandoned";
            case AnalyticsEventName.mission_cleared:
                return "content.mission.completed";
            case AnalyticsEventName.achievement_cleared:
                return "content.achievement.completed";
            case AnalyticsEventName.swrve_Mission_Claimed:
                return "content.mission.reward_claimed";
            case AnalyticsEventName.swrve_Achievement_Claimed:
                return "content.achievement.reward_claimed";
            case AnalyticsEventName.swrve_Location_Available:
                return "content.location.available";
            case AnalyticsEventName.swrve_Location_Bought:
                return "content.location.bought";
            case AnalyticsEventName.swrve_Location_Completed:
                return "content.location.completed";
            case AnalyticsEventName.ftue_l1_first_prompt:
                return "ftue.level00.seq01.first_prompt";
            case AnalyticsEventName.ftue_l1_pasta_placed:
                return "ftue.level00.seq02.pasta_placed";
            case AnalyticsEventName.ftue_l1_sauce_placed:
                return "ftue.level00.seq03.sauce_placed";
            case AnalyticsEventName.ftue_l1_sauce_cooked:
                return "ftue.level00.seq04.sauce_cooked";
            case AnalyticsEventName.ftue_l1_mix_done:
                return "ftue.level00.seq05.mix_done";
            case AnalyticsEventName.ftue_l1_served_to_customer:
                return "ftue.level00.seq06.served_to_customer";
            case AnalyticsEventName.ftue_l1_tip_picked_up:
                return "ftue.level00.seq07.tip_picked_up";
            case AnalyticsEventName.ftue_l1_coffee_served:
                return "ftue.level00.seq08.coffee_served";
            case AnalyticsEventName.swrve_first_level_entry_from_map:
                return "ftue.level01.seq09.first_level_entry_from_map";
            case AnalyticsEventName.ftue_l1_achievement_reward_claimed:
                return "ftue.level01.seq10.achievements_claimed";
            case AnalyticsEventName.ftue_l1_second_level_clear:
                return "ftue.level02.seq11.second_level_clear";
            case AnalyticsEventName.ftue_l1_first_upgrade_done:
                return "ftue.level02.seq12.first_upgrade_done";
            case AnalyticsEventName.ftue_l1_whitesaucepasta_done:
                return "ftue.level04.seq13.white_sauce_pasta_done";
            case AnalyticsEventName.swrve_star_rating_pitch_shown:
                return "ftue.level05.seq14.star_rating_pitch_shown";
            case AnalyticsEventName.missions_and_achievements_shown:
                // Any tab other than these two, null excepted, is reported as the quest tab.
                if (Global.newScreenTab.Equals("AchievementsTab"))
                {
                    return "screen_shown.achievement_mission_quest.achievement_tab";
                }
                else if (Global.newScreenTab.Equals("MissionsTab"))
                {
                    return "screen_shown.achievement_mission_quest.mission_tab";
                }

                return "screen_shown.achievement_mission_quest.quest_tab";
            case AnalyticsEventName.daily_reward_shown:
                return "screen_shown.daily_reward.regular_calendar";
            case AnalyticsEventName.quest_ui_list_opened:
                return "screen_shown.daily_quest";
            case AnalyticsEventName.quest_cleared:
                return "content.daily_quest.completed";
            case AnalyticsEventName.quest_reward_claimed:
                return "content.daily_quest.reward_claimed";
            default:
                return string.Empty;
        }
    }

    public string GetCityNameBasedOnID(int cityID)
    {
        string cityName = string.Empty;
        // IDs at or past the end give an empty name. A negative ID throws.
        if (cityID < str_CityNames.Length)
        {
            cityName = str_CityNames[cityID];
        }
        return cityName;
    }

    /// <summary>
    /// The event name is sent exactly as given, with no "Seg_" filter.
    /// </summary>
    public void LogFacebookAdEvent(string eventName, string adType)
    {
        if (enableFacebookAnalytics && FB.IsInitialized)
        {
            paramForFB = new Dictionary<string, object>()
            {
                { "ad_type", adType}
            };
            FB.LogAppEvent(eventName, parameters: paramForFB);
        }
    }

    public void SetTotalLevelsClearedProperties()
    {
        int totalLevelsCleared = 0;
        // Counts every level with at least one star across all cities.
        for (int i = 0; i < Global.starsAchievedPerLevel.Length; i++)
        {
            if (Global.starsAchievedPerLevel[i] > 0)
            {
                totalLevelsCleared++;
            }
        }
        SendSwrveUserProperties(SwrveUserProperties.total_levels_cleared, totalLevelsCleared.ToString());
    }

    public void SetTotalLocationsCleared()
    {
        int totalLocationsCleared = 0;
        // Covers the zero-based cities 0 to 14, using totalLevelsPerCity[i] as the size of the
        // city before index i. A city counts as cleared when its last level has a star.
        for (int i = 1; i <= 15; i++)
        {
            int total = Global.totalLevelsPerCity[i];
            // The fifteenth city checked is treated as having 30 levels.
            if (i == 15)
            {
                total = 30;
            }
            int last = 0;
            if (i == 15)
            {
                // Example: with 40 levels per city, 40 * 14 + 29 = 589, the last of the 30 levels
                // that start at 560.
                last = Global.totalLevelsPerCity[i - 1] * (i - 1) + (total - 1);
            }
            else
            {
                // Example: with 40 levels per city, i = 1 checks index 39 and i = 2 checks index
                // 79. This relies on every earlier city having the same level count.
                last = total * i - 1;
            }
            bool areAllLevelsClearedInCity = true;
            // Only the final level is checked; earlier levels are not inspected.
            areAllLevelsClearedInCity = Global.starsAchievedPerLevel[last] > 0;
            if (areAllLevelsClearedInCity)
            {
                totalLocationsCleared++;
            }
        }
        SendSwrveUserProperties(SwrveUserProperties.total_locations_cleared, totalLocationsCleared.ToString());
    }

    void LogCoinPurchase(double gc)
    {
        string itemName = Global.sinkType;
        int upgradeLevel = Global.itemCurrentUpgradeLevel;
        string purchaseInfo = SwrveUtility.ToAnalyticsString(Global.currencySunkNameForSwrve);
        // The amount is truncated to int. Example: 249.9 coins are logged as 249. Quantity is
        // always 1.
        SwrveManager.GetInstance().LogPurchase(purchaseInfo, SwrveCurrency.Coin, (int)gc, 1);
    }

    void LogGemPurchase(double pc)
    {
        string itemName = Global.sinkType;
        int upgradeLevel = Global.itemCurrentUpgradeLevel;
        string purchaseInfo = SwrveUtility.ToAnalyticsString(Global.currencySunkNameForSwrve);
        // Same truncation as the coin case, applied to gems.
        SwrveManager.GetInstance().LogPurchase(purchaseInfo, SwrveCurrency.Gem, (int)pc, 1);
    }

    /// <summary>
    /// Pushes a full snapshot of every tracked user property, one call per property.
    /// </summary>
    public void SetAllSwrveUserProperties()
    {
        SendSwrveUserProperties(SwrveUserProperties.wallet_gc, GameManager.TC.ToString());
        SendSwrveUserProperties(SwrveUserProperties.wallet_pc, GameManager.TG.ToString());
        SendSwrveUserProperties(SwrveUserProperties.total_revenue, Global.totalUsdSpentOnIap.ToString());
        SendSwrveUserProperties(SwrveUserProperties.total_ads_watched, AdManager.TotalAdsViewedCount.ToString());
        SendSwrveUserProperties(SwrveUserProperties.total_offers_completed, Global.totalOffersCompleted.ToString());
        SendSwrveUserProperties(SwrveUserProperties.xp_level, PlayerExperience.PL.ToString());
        SetTotalLevelsClearedProperties();
        int totalLocationsBought = 0;
        // Every true entry counts as a bought location, including any city that is unlocked from
        // the start.
        for (int i = 0; i < Global.citiesUnlocked.Length; i++)
        {
            if (Global.citiesUnlocked[i])
            {
                totalLocationsBought++;
            }
        }
        SendSwrveUserProperties(SwrveUserProperties.total_locations_bought, totalLocationsBought.ToString());
        SetTotalLocationsCleared();
        SendSwrveUserProperties(SwrveUserProperties.total_parties_completed, Global.noOfPartyBusRewared.ToString());
        SendSwrveUserProperties(SwrveUserProperties.fb_login_status, FB.IsLoggedIn.ToString());
    }
}
