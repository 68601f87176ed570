using System;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public partial class UpgradeMenuState : MenuState {
    public GameObject NormalLevelselection;
    public GameObject ChallengeLevelSelection;
    public GameObject upgradeScreen;
    public Transform xpHUDTargetPos;
    public RectTransform appliancesGrid, ingredientsGrid;
    private Vector3 appliancesGridPos, ingredientsGridPos;
    public GameObject levelSelection;
    public GameObject storeOkButton;
    private static int availableIngredients;
    public GameObject challangeLevelSelection;
    public UiButtonsUpgradeMenu upgradeCategory, enableButtons, disableButtons;
    public AvailabilityIndicators availabilityIndicators;
    public UpgradeDetailsForKitchen tutorialForUpgrade;
    public KitchenUpgradeDetails[] kitchenUpgradeDetails;
    public IngredientUpgradeDetails[] ingredientUpgradeDetails;
    public ProductUpgradeDetails[] productUpgradeDetails;
    /// <summary>
    /// Static, so the value is kept across entries; OnEnter reopens this category after a return
    /// from the store.
    /// </summary>
    private static int categoryID;
    private bool isUpgradeProductOrIngredient, isUpgradeAppliance;
    private LevelSelection levelSelectionScript;

    public GameObject autoCookerPanel;
    public GameObject autoCookerUnlockButton;
    public GameObject autoCookerToggleButton;
    public GameObject autoCookerOnButton;
    public GameObject autoCookerOffButton;
    public GameObject redSaucePanPanel;
    public GameObject whiteSaucePanPanel;
    public GameObject autoCookerUnlockInfoPopup;
    public Text autoCookerTimerLable;
    public Text autoCookerUnlockInfoPopupTimerLable;
    public Transform autoCookerXPObj;
    public Transform autoCookerUnlockInfoPopupXPObj;
    public GameObject timerObject;
    public GameObject timerObjectUnlockInfoPopup;
    public GameObject autoCookerGemCost;

    public GameObject pastaAutoCookerNotifyIcon;
    public GameObject texMexAutoCookerNotifyIcon;
    public GameObject asianAutoCookerNotifyIcon;
    public GameObject bbqAutoOvenNotifyIcon;
    public GameObject breakFastAutoCookerNotifyIcon;
    public GameObject iceCreamtAutoCookerNotifyIcon;
    public GameObject autoCookerNotifyIcon;
    public GameObject spaceStreetAutoCookerNotifyIcon;
    public GameObject RamenStreetAutoCookerNotifyIcon;
    public GameObject TacoStreetAutoCookerNotifyIcon;
    bool isOnceAutocookerCloseSoundPlayed = false;

    public AutoCookerTexMex autoCookerTexMex;
    public AutoCookerAsianCafe autoCookerAsian;
    public AutoOvenBBQ autoOvenBBQ;
    public AutoCookerBreakFast autoCookerBreakFast;
    public AutoCookerIceCream autoCookerIceCream;
    public AutoCookerBubbleTea autoCookerBubbleTea;
    public AutoCookerAlpine autoCookerAlpine;
    public AutoCookerTapas autoCookerTapas;
    public AutoCookerSpaceStreet autoCookerSpaceStreet;
    public AutoOvenRamenStreet autoOvenRamenStreet;
    public AutoCookerTaco autoCookerTacoStreet;
    public AutoCookerForAssetBundle[] autoCookerUI;
    private bool isToggleClicked;
    public Text upgradeStateChallangerTimer;
    public DateTime startDateAutoCookerAvailableForPasta;
    public DateTime startDateAutoCookerAvailableForTexMex;
    public DateTime startDateAutoCookerAvailableForAsian;
    public DateTime startDateAutoOvenAvailableForBBQ;
    public DateTime startDateAutoCookerAvailableForBreakFast;
    public DateTime startDateAutoCookerAvailableForIceCream;
    public DateTime startDateAutoCookerAvailableForBubbleTea;
    public DateTime startDateAutoCookerAvailableForAlpine;
    public DateTime startDateAutoCookerAvailableForTapas;
    public DateTime startDateAutoCookerAvailableForSpaceStreet;
    public DateTime startDateAutoOvenAvailableForRamenStreet;
    public DateTime startDateAutoCookerAvailableForTacoStreet;
    private DateTime endDate;
    private DateTime endDateTexMex;
    private DateTime endDateAsian;
    private DateTime endDateBBQ;
    private DateTime endDateBreakFast;
    private DateTime endDateIceCream;
    private DateTime endDateBubbleTea;
    private DateTime endDateAlpine;
    private DateTime endDateTapas;
    private DateTime endDateSpaceStreet;
    private DateTime endDateRamenStreet;
    private DateTime endDateTacoStreet;

    /// <summary>
    /// Each flag is persisted through PlayerPrefsX under a key equal to its property name and reads
    /// false until first written. A fresh install therefore starts with every flag cleared.
    /// </summary>
    public static bool refilledOnceSI1
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceSI1", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceSI1", value);
        }
    }
    public static bool refilledOnceSI2
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceSI2", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceSI2", value);
        }
    }
    public static bool refilledOnceChocolateTruffle
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceChocolateTruffle", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceChocolateTruffle", value);
        }
    }
    public static bool refilledOnceChurros
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceChurros", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceChurros", value);
        }
    }
    public static bool refilledOnceCookies
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceCookies", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceCookies", value);
        }
    }
    public static bool refilledOnceAsianPudding
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceAsianPudding", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceAsianPudding", value);
        }
    }
    public static bool refilledOnceDonuts
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceDonuts", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceDonuts", value);
        }
    }

    public static bool refilledOnceBBQ_KeyLime
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceBBQ_KeyLime", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceBBQ_KeyLime", value);
        }
    }

    public static bool refilledOnceRamen_Mochi
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceRamen_Mochi", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceRamen_Mochi", value);
        }
    }
    public static bool refilledOnceTaco_Flan
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceTaco_Flan", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceTaco_Flan", value);
        }
    }
    public static bool refilledOnceDanishPastry
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceDanishPastry", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceDanishPastry", value);
        }
    }
    public static bool refilledOnceCupcake
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceCupcake", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceCupcake", value);
        }
    }
    public static bool refilledOnceCakePop
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceCakePop", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceCakePop", value);
        }
    }
    public static bool refilledOnceFortuneCookies
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceFortuneCookies", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceFortuneCookies", value);
        }
    }

    /// <summary>
    /// This stored key has no "refilledOnce" prefix, unlike the other flags. These key strings are
    /// saved player data, so changing one makes existing saves read back as false.
    /// </summary>
    public static bool cherryBakewellTarts
    {
        get
        {
            return PlayerPrefsX.GetBool("cherryBakewellTarts", false);
        }
        set
        {
            PlayerPrefsX.SetBool("cherryBakewellTarts", value);
        }
    }
    public static bool refilledOnceBlackForestCake
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceBlackForestCake", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceBlackForestCake", value);
        }
    }
    public static bool refilledOnceTresLechesCake
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceTresLechesCake", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceTresLechesCake", value);
        }
    }

    void Awake()
    {
        // Kept disabled until OnEnter switches it on, so per-frame callbacks do not run while the
        // screen is inactive.
        enabled = false;
        stateID = StateID.UpgradeMenuState;
        // Starting grid positions are captured once here, so they reflect the scene layout rather
        // than any later scroll.
        appliancesGridPos = appliancesGrid.localPosition;
        ingredientsGridPos = ingredientsGrid.localPosition;

        // Runs on every Awake. When the first city's appliance 2 is above level 0 and the coin
        // total covers its first cost entry, that cost is taken and XP is synced. If coins fall
        // short, nothing is charged, so this step never takes TC below zero.
        if (UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[2].upgradeLevel > 0)
        {
            if (GameManager.TC >= UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[2].upgradeCostCoins[0])
            {
                GameManager.TC -= UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[2].upgradeCostCoins[0];
                PlayerExperience.IncreaseXPForSourceAndSync();
            }
        }
        // Requires MenuSystem.instance to exist and carry a LevelSelection by the time this object
        // wakes.
        levelSelectionScript = MenuSystem.instance.GetComponent<LevelSelection>();
    }

    public override void OnEnter()
    {
        // Cleared on each entry so the auto-cooker close sound can play once per visit.
        isOnceAutocookerCloseSoundPlayed = false;
        Handheld.StopActivityIndicator();
        
        enabled = true;
        SetSequence();
        CustSupport.SavePlayerLostData();
        Global.LatestPlayedCityID = Global.cityID;
        // Coming back from the store keeps the category the player had open and skips the
        // auto-cooker checks, sprite loading and scroll reset. Every other entry resets to
        // category 0.
        if (backID == StateID.StoreMenuState)
        {
            Global.invokedFromState = "StoreScreen";
            SelectCategory(categoryID);
        }
        else
        {
            if (backID == StateID.LevelSelectionState)
            {
                Global.invokedFromState = "LevelSelectionScreen";

            }

            else if (backID == StateID.ExteriorUpgradeState)
            {
                Global.invokedFromState = "ExteriorUpgradeScreen";
            }
            else if(backID == StateID.CitySelectionState)
            {
                Global.invokedFromState = "LocationStatScreen";
                Global.nextAction = "GoToKitchenUpgrades";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.location_stat_screen_shown);
                if (CitySelectionState.instance.stats.statScreen.activeSelf)
                {
                    CitySelectionState.instance.stats.statScreen.transform.parent.gameObject.SetActive(false);
                    CitySelectionState.instance.stats.statScreen.SetActive(false); 
                }
            }
            // Only cities 0, 2, 5, 6, 7, 9, 10, 12, 13, 14, 15 and 16 have an auto cooker or auto
            // oven; any other city ID skips all of these checks.
            if (Global.cityID == 0)
            {
                CheckForAutoCookerUnlocked();
            }
            if (Global.cityID == 2)
            {
                CheckForAutoCookerUnlockedTexMex();
            }
            if (Global.cityID == 5)
            {
                CheckForAutoCookerUnlockedAsian();
            }
            if (Global.cityID == 6)
            {
                CheckForAutoOvenUnlockedBBQ();
            }
            if (Global.cityID == 7)
            {
                CheckForAutoCookerUnlockedBreakFast();
            }
            if (Global.cityID == 9)
            {
                CheckForAutoCookerUnlockedIceCream();
            }
            if (Global.cityID == 10)
            {
                CheckForAutoCookerUnlockedBubbleTea();
            }
            if (Global.cityID == 12)
            {
                CheckForAutoCookerUnlockedAlpine();
            }
            if (Global.cityID == 13)
            {
                CheckForAutoCookerUnlockedTapas();
            }
            if (Global.cityID == 14)
            {
                CheckForAutoCookerUnlockedSpaceStreet();
            }
            if (Global.cityID == 15)
            {
                CheckForAutoOvenUnlockedRamenStreet();
            }
            if (Global.cityID == 16)
            {
                CheckForAutoCookerUnlockedTacoStreet();
            }

            // These come after the unlock checks so that, once the cooker is bought, hiding the
            // timer and gem cost is the last state applied.
            if (Global.cityID == 0 && Global.isAutoCookerPurchased)
            {
                timerObject.SetActive(false);
                autoCookerGemCost.SetActive(false);
            }
            if (Global.cityID == 2 && Global.isAutoCookerPurchasedForMaxicon)
            {
                autoCookerTexMex.timerObjectTexMex.SetActive(false);
                autoCookerTexMex.autoCookerGemCostTexMex.SetActive(false);
            }
            if (Global.cityID == 5 && Global.isAutoCookerPurchasedForAsian)
            {
                autoCookerAsian.timerObjectAsian.SetActive(false);
                autoCookerAsian.autoCookerGemCostAsian.SetActive(false);
            }
            if (Global.cityID == 6 && Global.isAutoOvenPurchasedForBBQ)
            {
                autoOvenBBQ.timerObjectBBQ.SetActive(false);
                autoOvenBBQ.autoOvenGemCostBBQ.SetActive(false);
            }

            if (Global.cityID == 7 && Global.isAutoCookerPurchasedForBreakFast)
            {
                autoCookerBreakFast.timerObjectBreakFast.SetActive(false);
                autoCookerBreakFast.autoCookerGemCostBreakFast.SetActive(false);
            }

            if (Global.cityID == 9 && Global.isAutoCookerPurchasedForIceCream)
            {
                autoCookerIceCream.timerObjectIceCream.SetActive(false);
                autoCookerIceCream.autoCookerGemCostIceCream.SetActive(false);
            }

            if (Global.cityID == 10 && Global.isAutoCookerPurchasedForBubbleTea)
            {
                autoCookerBubbleTea.timerObjectBubbleTea.SetActive(false);
                autoCookerBubbleTea.autoCookerGemCostBubbleTea.SetActive(false);
            }

            if (Global.cityID == 12 && Global.isAutoCookerPurchasedForAlpine)
            {
                autoCookerAlpine.timerObjectAlpine.SetActive(false);
                autoCookerAlpine.autoCookerGemCostAlpine.SetActive(false);
            }

            if (Global.cityID == 13 && Global.isAutoCookerPurchasedForTapas)
            {
                autoCookerTapas.timerObjectTapas.SetActive(false);
                autoCookerTapas.autoCookerGemCostTapas.SetActive(false);
            }

            if (Global.cityID == 14 && Global.isAutoCookerPurchasedForSpaceStreet)
            {
                autoCookerSpaceStreet.timerObjectSpaceStreet.SetActive(false);
                autoCookerSpaceStreet.autoCookerGemCostSpaceStreet.SetActive(false);
            }

            if (Global.cityID == 15 && Global.isAutoOvenPurchasedForRamen)
            {
                autoOvenRamenStreet.timerObjectRamenStreet.SetActive(false);
                autoOvenRamenStreet.autoCookerGemCostRamenStreet.SetActive(false);
            }

            if (Global.cityID == 16 && Global.isAutoCookerPurchasedForTaco)
            {
                autoCookerTacoStreet.timerObjectTaco.SetActive(false);
                autoCookerTacoStreet.autoCookerGemCostTaco.SetActive(false);
            }
            // Sprites are copied into the detail arrays before category 0 is selected and the
            // items are refreshed below.
            AssignSprites();

            ResetScrollArea();
            SelectCategory(0);
        }
        upgradeScreen.transform.parent.gameObject.SetActive(true);
        upgradeScreen.SetActive(true);
        // Lock state and the item refresh run on both entry paths, including the return from the
        // store.
        CheckLockedItems();
        UpdateUpgradeItems();
        // Challenge selection opens when this city's challenge is enabled and unlocked and Play
        // was not pressed, or when a seasonal event is running and its clicked flag equals 1.
        // Otherwise the normal level selection opens.
        if ((Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && CitySelectionState.isPlayButtonClicked == false) ||(SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
        {
            challangeLevelSelection.transform.parent.gameObject.SetActive(true);
            challangeLevelSelection.SetActive(true);
        }
        else
        {
            levelSelection.transform.parent.gameObject.SetActive(true);
            levelSelection.SetActive(true);
        }

        InvokeOnBoarding();
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        // The stored timers are loaded first because the loop below reads challangeTimer.
        Global.LoadChallangeTimer();
        for (int i = 0; i < Global.isChallangeUnlocked.Length; i++)
        {
            // A timer coroutine starts only for an unlocked entry with a non-empty stored timer,
            // and only while isChallangedtimerstarted is still false.
            if (Global.isChallangeUnlocked[i] && !CitySelectionState.instance.isChallangedtimerstarted)
            {
                if (!string.IsNullOrEmpty(Global.challangeTimer[i]))
                {
                    CitySelectionState.instance.isChallangedtimerRunning = true;
                    StartCoroutine(CitySelectionState.instance.StartChallangeTimer(Global.cityID));
                }
            }
            
        }
        // Applied last, after the level selection panels above are shown. If Play was pressed,
        // NormalLevelselection is hidden; otherwise ChallengeLevelSelection is hidden. Either
        // field may be left unset, hence the null checks.
        if(NormalLevelselection != null && CitySelectionState.isPlayButtonClicked)
        {
            NormalLevelselection.transform.parent.gameObject.SetActive(false);
            NormalLevelselection.SetActive(false);
        }
        if (ChallengeLevelSelection != null && !CitySelectionState.isPlayButtonClicked)
        {
            ChallengeLevelSelection.transform.parent.gameObject.SetActive(false);
            ChallengeLevelSelection.SetActive(false);
        }
    }
    void AssignSprites()
    {
                // Cities 0, 1 and 6 are left out, so their items keep the sprites assigned in the
                // inspector. Only the first element of each details array is filled.
                if (Global.cityID == 2 || Global.cityID == 3
            || Global.cityID == 4 || Global.cityID == 5
            || Global.cityID == 7 || Global.cityID == 8 || Global.cityID == 9 || Global.cityID == 10 || Global.cityID == 11
            || Global.cityID == 12 || Global.cityID == 13 || Global.cityID == 14 || Global.cityID == 15 || Global.cityID == 16)
        {
            // An empty sprite dictionary for the city skips all assignment.
            if (Game.spriteDict[Global.cityID].Count > 0)
            {
                for (int i = 0; i < ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length; i++)
                {
                    for (int j = 0; j < ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSpriteName.Length; j++)
                    {
                        string spriteName = ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSpriteName[j];

                        // Names missing from the dictionary leave the existing sprite in place.
                        if (Game.spriteDict[Global.cityID].ContainsKey(spriteName))
                        {
                            ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSprite[j] = Game.spriteDict[Global.cityID][spriteName];
                        }
                    }
                }
                for (int i = 0; i < productUpgradeDetails[0].upgradeDetailsForProduct.Length; i++)
                {
                    for (int j = 0; j < productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSpriteName.Length; j++)
                    {
                        string spriteName = productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSpriteName[j];

                        if (Game.spriteDict[Global.cityID].ContainsKey(spriteName))
                        {
                            productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSprite[j] = Game.spriteDict[Global.cityID][spriteName];
                        }
                    }
                }

                for (int i = 0; i < kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length; i++)
                {
                    for (int j = 0; j < kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSpriteName.Length; j++)
                    {
                        string spriteName = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSpriteName[j];

                        if (Game.spriteDict[Global.cityID].ContainsKey(spriteName))
                        {
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSprite[j] = Game.spriteDict[Global.cityID][spriteName];
                        }
                    }
                }
                // Auto-cooker art is loaded only for these cities; for example, city 3 gets item
                // sprites but no auto-cooker sprite.
                if (Global.cityID == 5 || Global.cityID == 2 || Global.cityID == 7 || Global.cityID == 9 || Global.cityID == 10 || Global.cityID == 12 || Global.cityID == 13 || Global.cityID == 14 || Global.cityID == 15 || Global.cityID == 16)
                {
                    for (int i = 0; i < autoCookerUI.Length; i++)
                    {
                        string spriteName = autoCookerUI[i].autoCookerSpriteName;
                        // This lookup has no ContainsKey check, so every autoCookerSpriteName must
                        // be present in this city's dictionary or the indexer throws
                        // KeyNotFoundException.
                        autoCookerUI[i].autoCookerUI_Image.sprite = Game.spriteDict[Global.cityID][spriteName];
                    }
                }
           }
        }
    }
    void OnEnable()
    {
    }
    /// <summary>
    /// Shows the upgrade tutorial only in city 0, and only until it is marked done.
    /// </summary>
    public void InvokeOnBoarding()
    {
        if (Global.cityID == 0)
        {
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tapHereForUpgrade);

            if (!Global.isUpgradeScreenOnBoardingDone)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.tapOnTheUpgradeBtn, 1.0f));
                // Set right away, before the delayed tutorial appears, so the starter-pack check
                // below is skipped on this same call.
                OnBoarding.instance.onBoardingPlaying = true;

				FillTutorialUpgradeDetails ();
            }
        }
        if (OnBoarding.instance.onBoardingPlaying == false)
        {
            if(PersistentStarterPackSystem.instance !=null)
                    PersistentStarterPackSystem.instance.CheckPersistentOfferTrigger();
        }
    }

	/// <summary>
	/// Fills the tutorial card for appliance 2 of the current city. It uses index 1 of the cost, XP
	/// and sprite arrays and index 0 of the text arrays.
	/// </summary>
	private void FillTutorialUpgradeDetails()
	{
		ApplianceUpgrade applianceUpgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [2];
		tutorialForUpgrade.itemImage.sprite = kitchenUpgradeDetails [0].upgradeDetailsForKitchen [2].itemSprite [1];
		tutorialForUpgrade.itemDescriptionText.text = kitchenUpgradeDetails [0].upgradeDetailsForKitchen [2].itemDescription [0];
		tutorialForUpgrade.itemInfoText.text = kitchenUpgradeDetails [0].upgradeDetailsForKitchen [2].itemInfoString [0];

		// Each price is placed according to the other one. With both coin and gold costs, coin
		// sits at x -27.3 and gold at x 43.2; with only one, it is centred at x 0. Example: coins
		// 50, gold 0 puts the coin price at (0, -90) and hides gold.
		Vector2 coinPos, goldPos;
		if (applianceUpgrade.upgradeCostCoins [1] != 0) {
			tutorialForUpgrade.coinForUpgrade.text = applianceUpgrade.upgradeCostCoins [1].ToString ();
			tutorialForUpgrade.coinForUpgrade.transform.parent.gameObject.SetActive (true);
			goldPos = new Vector2 (43.2f, -90f);
		} else {
			tutorialForUpgrade.coinForUpgrade.transform.parent.gameObject.SetActive (false);
			goldPos = new Vector2 (0f, -90f);
		}
		if (applianceUpgrade.upgradeCostGolds [1] != 0) {
			tutorialForUpgrade.goldForUpgrade.text = applianceUpgrade.upgradeCostGolds [1].ToString ();
			tutorialForUpgrade.goldForUpgrade.transform.parent.gameObject.SetActive (true);
			coinPos = new Vector2 (-27.3f, -90f);
		} else {
			tutorialForUpgrade.goldForUpgrade.transform.parent.gameObject.SetActive (false);
			coinPos = new Vector2 (0f, -90f);
		}
		tutorialForUpgrade.coinForUpgrade.transform.parent.GetComponent<RectTransform> ().localPosition = coinPos;
		tutorialForUpgrade.goldForUpgrade.transform.parent.GetComponent<RectTransform> ().localPosition = goldPos;
		if (tutorialForUpgrade.itemInfo.activeSelf) {
			// A zero cost always passes this check, so an item priced only in coins needs just
			// enough coins.
			if (applianceUpgrade.upgradeCostCoins [1] <= GameManager.TC &&
				applianceUpgrade.upgradeCostGolds [1] <= GameManager.TG) {
				if (!availabilityIndicators.indicators [0].activeSelf) {
					availabilityIndicators.indicators [0].SetActive (true);
				}
				// The second-to-last child of itemInfo is toggled with affordability, so the child
				// order under itemInfo must keep that element in that slot.
				tutorialForUpgrade.itemInfo.transform.GetChild (tutorialForUpgrade.itemInfo.transform.childCount - 2).gameObject.SetActive (true);
				if (tutorialForUpgrade.itemAnimator != null) {
					tutorialForUpgrade.itemAnimator.enabled = true;
				}
				tutorialForUpgrade.highLight.SetActive (true);
			} else {
				tutorialForUpgrade.itemInfo.transform.GetChild (tutorialForUpgrade.itemInfo.transform.childCount - 2).gameObject.SetActive (false);
				if (tutorialForUpgrade.itemAnimator != null) {
					// Rebind resets the animator to its default pose before it is disabled, so the
					// item does not freeze mid-animation.
					tutorialForUpgrade.itemAnimator.Rebind ();
					tutorialForUpgrade.itemAnimator.enabled = false;
				}
				tutorialForUpgrade.highLight.SetActive (false);
			}
		}
		// An empty description hides its whole container instead of showing a blank box.
		if (tutorialForUpgrade.itemDescriptionText.text == string.Empty) {
			tutorialForUpgrade.itemDescriptionText.transform.parent.gameObject.SetActive (false);
		} else {
			tutorialForUpgrade.itemDescriptionText.transform.parent.gameObject.SetActive (true);
		}

		tutorialForUpgrade.xpText.text = "+" + applianceUpgrade.xpRewarded [1].ToString ();
	}

    public void CheckLockedItems() // Check for unlocked/locked items and show status on item buttons accordingly.
    {
        // Each city's branch shows the items it has; cities 17 to 23, and any ID not listed, show none.
        HideAllItems();
        switch(Global.cityID)
        {
            case 0: CheckLockedItemsForPastaStreet();break;
            case 1: CheckLockedItemsForPizzaStreet();break;
            case 2: CheckLockedItemsForMexiconStreet(); break;
            case 3: CheckLockedItemsForBakersStreet(); break;
            case 4: CheckLockedItemsForSandwichStreet(); break;
            case 5: CheckLockedItemsForAsianCafe(); break;
            case 6: CheckLockedItemsForBBQStreet(); break;
            case 7: CheckLockedItemsForBreakFast(); break;
            case 8: CheckLockedItemsForWaffleStreet(); break;
            case 9: CheckLockedItemsForIceCream(); break;
            case 10: CheckLockedItemsForBubbleTea(); break;
            case 11: CheckLockedItemsForFishAndChipsStreet(); break;
            case 12: CheckLockedItemsForAlpine(); break;
            case 13: CheckLockedItemsForTapas(); break;
            case 14: CheckLockedItemsForSpaceStreet(); break;
            case 15: CheckLockedItemsForRamenStreet(); break;
            case 16: CheckLockedItemsForTacoStreet(); break;
            case 17: break;
            case 18: break;
            case 19: break;
            case 20: break;
            case 21: break;
            case 22: break;
            case 23: break;
        }
    }

    void CheckLockedItemsForPastaStreet() // Perform tasks to show unlocked/locked status for items
    {
        // These appliances, ingredients and the first product are always available in this city;
        // the rest depend on the unlock flags below.
        SetKitchenApplianceAvailabilty(0, true);
        SetKitchenApplianceAvailabilty(1, true);
		SetKitchenApplianceAvailabilty(2, true);
        SetIngredientsAvailabilty(1, true);
        SetIngredientsAvailabilty(0, true);
        SetProductAvailabilty(0, true);

        // The unlock counters are ints: 0 means locked and any other value means unlocked.
        if (Global.WhiteSaucePastaUnlocked == 0)
        {
            // Unlocking white sauce opens appliances 4 and 5 and ingredients 4 and 5 together.
            SetKitchenApplianceAvailabilty(4, false);
            SetKitchenApplianceAvailabilty(5, false);
            SetIngredientsAvailabilty(4, false);
            SetIngredientsAvailabilty(5, false);
        }

        else
        {
            SetKitchenApplianceAvailabilty(4, true);
            SetKitchenApplianceAvailabilty(5, true);
            SetIngredientsAvailabilty(4, true);
            SetIngredientsAvailabilty(5, true);
        }

        if (Global.isFoodWarmerUnlocked)
        {
            SetKitchenApplianceAvailabilty(6, true);
        }
        else
        {
            SetKitchenApplianceAvailabilty(6, false);
        }

        if (Global.Ingredient2Unlocked == 0)
        {
            SetIngredientsAvailabilty(2, false);
        }

        else
        {
			SetIngredientsAvailabilty(2, true);
        }

        if (Global.Ingredient3Unlocked == 0)
        {
            SetIngredientsAvailabilty(3, false);
        }

        else
        {
			SetIngredientsAvailabilty(3, true);
        }

        if (Global.isBasilUnlocked)
        {
            SetIngredientsAvailabilty(6, true);
        }
        else
        {
            SetIngredientsAvailabilty(6, false);
        }

        // The appetizer flag controls product 1 and appliance 3 together.
        if (Global.isAppetizerUnlocked)
        {
            SetProductAvailabilty(1, true);
			SetKitchenApplianceAvailabilty (3, true);
        }
        else
        {
            SetProductAvailabilty(1, false);
			SetKitchenApplianceAvailabilty (3, false);
        }

        if (Global.IsSpecialItem_2_Unlocked != 0)
        {
            SetProductAvailabilty(5, true);
        }
        else
        {
            SetProductAvailabilty(5, false);
        }
    }

    void CheckLockedItemsForPizzaStreet() // Perform tasks to show unlocked/locked status for items
    {
        // These appliances, ingredients 0 and 3, and products 0 and 1 are always available here.
        // Each remaining ingredient and product follows its own flag, where 0 means locked.
        SetKitchenApplianceAvailabilty(0, true);
        SetKitchenApplianceAvailabilty(1, true);
        SetKitchenApplianceAvailabilty(2, true);
        SetKitchenApplianceAvailabilty(3, true);
        SetIngredientsAvailabilty(0, true);
        SetIngredientsAvailabilty(3, true);
        SetProductAvailabilty(0, true);
        SetProductAvailabilty(1, true);


        if (Global.PizzaBaseSquareUnlocked != 0)
        {
            SetIngredientsAvailabilty(1, true);
        }

        else
            SetIngredientsAvailabilty(1, false);

        if (Global.PizzaBaseTriangleUnlocked != 0)
        {

            SetIngredientsAvailabilty(2, true);
        }

        else
            SetIngredientsAvailabilty(2, false);

        if (Global.PizzaOliveUnlocked != 0)
        {

            SetIngredientsAvailabilty(4, true);
        }

        else
            SetIngredientsAvailabilty(4, false);

        if (Global.PizzaPepperoniUnlocked != 0)
        {
            
            SetIngredientsAvailabilty(5, true);
        }
          
        else
            SetIngredientsAvailabilty(5, false);

        if (Global.PizzaJalapenoUnlocked != 0)
        {
                
            SetIngredientsAvailabilty(6, true);
        }
      
        else
            SetIngredientsAvailabilty(6, false);

        SetProductAvailabilty(0, true);
        SetProductAvailabilty(1, true);
      
        if (Global.ChocolateTruffleUnlocked != 0)
        {
                
            SetProductAvailabilty(2, true);
        }
        
        else
            SetProductAvailabilty(2, false);
    }
}
