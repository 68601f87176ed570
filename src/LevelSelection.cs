using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using TopicsAndProperties;
using Playblazer;

#pragma warning disable 618
public class LevelSelection : MenuState
{

    /// <summary>
    /// Written elsewhere. It is copied into the timer text on entry and every frame, and an empty
    /// value leaves the last text in place.
    /// </summary>
    public static string challengeTimeRemaining = string.Empty;

    public GameObject go_NewsFeedPopUp;
    public GameObject spaceStreetToolTip;
    public Text txt_ToolTipInSpaceSreetDescription;

    public GameObject partyBusBanner;
    public Sprite[] cityMapTruckSprite = new Sprite[6];
    public Image partyBusRewardCameRefTruckImg;

	public GameObject[] SeasonalExtraGameObjects; 
    public Animator Light1AnimatorForEvent;
    public Animator Light2AnimatorForEvent;
    public RuntimeAnimatorController challengeAnimator;
    public RuntimeAnimatorController seasonalEventAnimator; 

    public GameObject BackButton;
    public GameObject AchievementButton;
    public LevelButtonSpriteForEvent levelButtonSpriteForEvent;
    public LevelImageForChangeColorForEvent[] levelImageForChangeColorForEvent;

    /// <summary>
    /// Applies each entry's colour to the Image on its object, so every entry needs an Image
    /// component.
    /// </summary>
    void ChangeBgColorForSeasonalEvent()
    {
        for (int i = 0; i < levelImageForChangeColorForEvent.Length; i++)
        {
            levelImageForChangeColorForEvent[i].images.GetComponent<Image>().color = levelImageForChangeColorForEvent[i].color;
        }
    }



    public LevelDetails[] levelDetails;
    public LevelDetails[] challengeLevelDetails;

    public GameObject levelSelectScreen;
    public GameObject levelSelectChallangeScreen;

    public GameObject dailyQuestSystemScreen;

    public GameObject menuHUD;
    public GameObject upgradeButton;
    public GameObject exteriorUpgradeButton;
    public Sprite disabledButtonSprite;
    public Sprite enabledButtonSprite;
    public Sprite unlockedButtonSprite;
    public static GameObject[] levelButtons;

    public static GameObject[] levelButtonsChallenge;
    public Transform levelGlow;
    public Transform smokeEffect;
    public Transform foodTruckObj;
    public Transform arrowPointer;
    public ParticleSystem teleportEffect;
    float arrowPosOffset = 65f;
    public GameObject exteriorUpgradeButtonHighlightObject;
    public Text exteriorUpgradeButtonHighlightObjectText;
    public Text tutorialExteriorUpgradeButtonHighlightObjectText;
    public GameObject exteriorChallengeUpgradeButtonHighlightObject;
    public Text exteriorChallengeUpgradeButtonHighlightObjectText;
    public ParticleSystem challengeCompletedParticle;
    public GameObject challengeRewardPopup;
	public GameObject SeasonalEventRewardPopup;
    public Text challengeRewardCoinText;
    public Text challengeRewardGemText;
    public Text seasonalEventRewardCoinText;
    public Text seasonalEventRewardGemText;
    public Transform challengeRewardCoinTarget;
    public Transform challengeRewardGemTarget;
    public GameObject productObjects;
    bool playParticleOnce;

    public RectTransform scrollGrid;
    public RectTransform challangeScrollGrid;
    public Text levelSelectChallangerTimer;
    public ScrollRect levelSelectionScrollRect;
    public FbFriendUI fbFriendUI;
    public ItemUnlockDetails itemUnlockDetails;
    public Sprite autoCookerCallOutImg;

    public bool isFriendSet;
    public Button[] iapButtons;

    private int maxFriendsToBeShownPerCity = 3;

    public GameObject locationDiscountPopUp;
    public Text locationDiscountPopUpTimer;


     public Sprite SeasonalEventCandyGrey;
    public string SeasonalEventCandyGreyName;

    public Sprite SeasonalEventCandyCol;
    public string SeasonalEventCandyColName;
    
    public ThanksGivingEvent thanksGivingEvent;
    public GameObject offerButton; 
    public GameObject offerChallengeButton;

    public GameObject gems30;
    public GameObject GiftBox;
    /// <summary>
    /// Lets Update force the first scroll position once per component lifetime.
    /// </summary>
    bool setOnce = true; 

    /// <summary>
    /// Scroll X targets per band of level numbers, used by the three SetScrollPosition methods.
    /// </summary>
    float[] scrollXPosCity14 = new float[] { 1807, 1225, 624, -22, -693, -1382, -1807 };
    float[] scrollXPos = new float[] { 2377, 1865, 1380, 1100, -50, -450, -800, -1500, -2280 };
    float[] challangeScrollXPos = new float[] { 727, 364, -171, -663 };


    List<int> textID = new List<int>();
    public static bool isQuestShownOnce;
    public static bool fromLevelResultState;

    void Awake()
    {
        // Update stays off until OnEnter, so back-key handling and the timer text run only while
        // this state is current.
        enabled = false;
        stateID = StateID.LevelSelectionState;

        SetToolTipValue();
    }

    // Use this for initialization
    void Start()
    {
        if (Global.isPlayerLevelUp)
        {
            StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
        }
    }

    /// <summary>
    /// Pays the challenge completion reward once every challenge level of the city in
    /// cityIDForEnableChallenge has at least one star. Does nothing while that id is -1.
    /// </summary>
    void CheckChallengeCompleted()
    {
        
        if (Global.cityIDForEnableChallenge != -1)
        {
            Global.LoadChallangeStarsAchievedPerLevel();
            // Challenge stars sit in one flat array, with each city owning a block of
            // totalChallengeLevelsPerCity entries. The start index multiplies the city id by that
            // city's own count, so the layout only holds if every city has the same count.
            // Example: city 2 with 15 challenge levels covers indices 30 to 44.
            int startIndex = Global.cityIDForEnableChallenge * Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge];
            int endIndex = startIndex + Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge];

            int starAchievedCount = 0;
            for (int i = startIndex; i < endIndex; i++)
            {
                if (Global.starsAchievedPerChallangeLevel[i] > 0)
                {
                    starAchievedCount++;
                }
            }
            if (starAchievedCount == Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge])
            {
                // The amount paid is base × multiplier, truncated by the int cast. For example, a
                // base of 500 coins with a multiplier of 1.5 adds 750. The analytics strings below
                // use the unrounded product.
                GameManager.TC = GameManager.TC + (int)(Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
                GameManager.TG = GameManager.TG + (int)(Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
                PlayerExperience.IncreaseXPForSourceAndSync();
                Global.challengeCountForAnalytics++;
                PropertiesManager.GetInstance().SetPlayerTotalChallengesCleared(Global.challengeCountForAnalytics);
                PBManager.instance.SavePropertiesData(true);

                Global.sourceType = "Challenge Mode Reward";
                // These Global fields are the payload of the currency_sourced event.
                // SendAnalyticsEvent receives only the event name, so all of them must be set
                // before that call.
                Global.gcSourced = (Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
                Global.pcSourced = (Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
                Global.gcSourcedDouble = Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent;
                Global.pcSourcedDouble = Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent;
                Global.monetizedGCCollection = Global.monetizedGCCollection + (int)(Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
                Global.monetizedPCCollection = Global.monetizedPCCollection + (int)(Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
                Global.sourceName = "" + CitySelectionState.cityNamesForAnalytics[Global.cityIDForEnableChallenge] + "";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "" + Global.challengeCountForAnalytics + "";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

                MainMenuState.instance.UpdateTreasury();
                challengeRewardPopup.transform.parent.gameObject.SetActive(true);
                challengeRewardPopup.SetActive(true);
                challengeRewardPopup.GetComponent<Canvas>().sortingOrder = 53;
                productObjects.SetActive(true);
                challengeRewardCoinText.text = (Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
                challengeRewardGemText.text = (Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent).ToString();

                Global.isChallangeCompleted[Global.cityIDForEnableChallenge] = true;
                Global.IsChallengeTimerStarted = false;

                Global.levelGamedata = null;
                Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
                Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;
                CitySelectionState.IsChallengeForCurrentWeekCompleted = true;
                Global.isChallangeRewardClaimed[Global.cityIDForEnableChallenge] = true;
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_completed);

                // Setting this back to -1 is what stops the reward being granted again, because
                // the outer check skips everything while it is -1. The saves that follow persist
                // the cleared flags together with it.
                Global.cityIDForEnableChallenge = -1;
                Global.SaveChallangeTimer();
                Global.SaveCityDetails();
                Global.SaveChallengeCityDetails();
            }

        }

    }


    // Update is called once per frame
    void Update()
    {
        // In Unity, Escape is the Android back key. It is ignored while SwrveManager reports
        // IsIamEnabled.
        if (Input.GetKeyDown(KeyCode.Escape) && !SwrveManager.GetInstance().IsIamEnabled)
        {
            OnBack();
        }

        // Jumps the city 0 map to its first scroll position while onboarding object 263 is active,
        // once only.
        if (Global.cityID == 0 && setOnce && OnBoarding.instance.inGameOnBoardingObjs[ 263].activeSelf)
        {
            scrollGrid.GetComponent<RectTransform>().localPosition = new Vector2(scrollXPos[0], scrollGrid.GetComponent<RectTransform>().localPosition.y);
            setOnce = false;
        }

        if (!string.IsNullOrEmpty(challengeTimeRemaining))
        {
            levelSelectChallangerTimer.text = challengeTimeRemaining;
        }
    }

    /// <summary>
    /// Shows the party bus banner once, after the coin-to-gem converter's end time has passed on
    /// the server clock. A default start time means the converter never started, and the banner is
    /// hidden.
    /// </summary>
    public void CheckForConverterTimerEnd()
    {
        if (CoinToGemConverter.ConverterTimerStaredTime != default(DateTime))
        {
            if (CoinToGemConverter.ConverterTimerEndTime < SessionHandler.instance.currentTimeFromServer && !CoinToGemConverter.SeenBanner)
            {
                // The banner's AudioSource mute follows the SFX setting. PlayOneShot honours mute,
                // so the sound is silent when SFX are off.
                if (Global.isSfxOn)
                {
                    partyBusBanner.GetComponent<AudioSource>().mute = false;
                }
                else
                {
                    partyBusBanner.GetComponent<AudioSource>().mute = true;
                }

                // cityMapTruckSprite has six slots, so partyBusLevel must be 0 to 5.
                partyBusRewardCameRefTruckImg.sprite = cityMapTruckSprite[Global.partyBusLevel];

                partyBusBanner.SetActive(true);

                // SeenBanner is set here, so later entries to this screen hide the banner instead
                // of showing it again.
                CoinToGemConverter.SeenBanner = true;

                partyBusBanner.GetComponent<AudioSource>().PlayOneShot(partyBusBanner.GetComponent<AudioSource>().clip);
            }
            else
            {
                partyBusBanner.SetActive(false);
            }
        }
        else
        {
            partyBusBanner.SetActive(false);
        }
    }

    /// <summary>
    /// Runs each time this map becomes the current state. It picks the challenge, seasonal or
    /// regular map, then runs the onboarding, quest and offer checks. Order matters in several
    /// places, noted below.
    /// </summary>
    public override void OnEnter()
    {
        DailyQuestManager.Instance.SetQuestDataOnGameStart();
        // Paired with the removal in OnExit and OnDestroy. Without that removal, each entry would
        // add the handler again and it would fire more than once.
        DailyQuestManager.showQuestUIOnRefresh += ShowQuestUIOnRefresh;
        if (DailyQuestManager.isShowDailyQuestUIOnRefresh && MenuSystem.CheckInternetConnection())
        {
            Invoke("ShowQuestUIOnRefresh", 0.25f);
        }
        
        // if from level res screen, sent another load time event for FTUE, otherwise no required
        if (fromLevelResultState)
        {
            Global.loadTimeScenario =  "level_complete_to_level_map";
            // loadTime holds a start timestamp taken elsewhere and is overwritten here with the
            // elapsed time. For example, a start of 12.0 s and a current 13.5 s reports 1.5 s.
            Global.loadTime = Time.realtimeSinceStartup - Global.loadTime;
            Global.loadTimeNetworkType =  AndroidNative.instance.GetNetworkType();
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.load_time_measurement);
        }
        // Cleared on every entry, so the load-time event goes out only for the first entry after a
        // level result.
        fromLevelResultState = false;

        SetToolTipValue();

        CheckForConverterTimerEnd();

        EnableOfferButton();
        InGameState.isPlayerPlaying = false;

		if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1) {
			for (int i = 0; i < SeasonalExtraGameObjects.Length; i++) {
				SeasonalExtraGameObjects [i].SetActive (true);
			}
		}

        CloudLoadingTextScript.isBackPressedForLoading = false;
        PlayerExperience.CalculatePlayerExperience();

        if (!string.IsNullOrEmpty(challengeTimeRemaining))
        {
            levelSelectChallangerTimer.text = challengeTimeRemaining;
        }

        Handheld.StopActivityIndicator();
        Global.LatestPlayedCityID = Global.cityID;
        SetExteriorUpgradeButtonIndicator();
        CustSupport.SavePlayerLostData();

        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.playFor1HourStraight);
        // Turns Update on, which drives back-key handling and the challenge timer text. OnExit
        // turns it off again.
        enabled = true;
        menuHUD.transform.parent.gameObject.SetActive(true);
        menuHUD.SetActive(true);
        // Runs before the map is chosen below. When the enabled challenge city has every level
        // starred, it sets isChallengeEnabled and isChallangeUnlocked to false for that city. If
        // that city is Global.cityID, the condition that follows is then false and the regular map
        // is shown. Calling this after the map choice would open the finished challenge map
        // instead.
        CheckChallengeCompleted();
        if (dailyQuestSystemScreen)
        {
            dailyQuestSystemScreen.SetActive(true);
        }

        // The challenge map is used when the city's challenge is unlocked and enabled and
        // isPlayButtonClicked is false. The seasonal map is used when an event is running and
        // IsSeasonalEventClicked is 1. When both hold, the seasonal branch is taken.
        if ((Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
        {
            if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
            {
                if (Light1AnimatorForEvent != null || Light2AnimatorForEvent != null)
                {
                    Light1AnimatorForEvent.runtimeAnimatorController = seasonalEventAnimator;
                    Light2AnimatorForEvent.runtimeAnimatorController = seasonalEventAnimator;
                }
                // Star and position data must be loaded before the progression pass, which reads
                // them.
                Global.LoadEventStarsAchievedPerLevel();
                Global.LoadEventCurrentLevelOfCities();

                levelSelectChallangeScreen.transform.parent.gameObject.SetActive(true);
                levelSelectChallangeScreen.SetActive(true);
                CheckSeasonalEventLevelProgression();
                // playParticleOnce is set by the particle coroutine once it fires, and nothing in
                // this class clears it. The completion fireworks therefore start at most once per
                // component lifetime.
                if (!playParticleOnce)
                {
                    StartCoroutine(EnableSeasonalEventCompletedParticle());
                }
            }
            else
            {
                Global.LoadChallangeStarsAchievedPerLevel();
                Global.LoadChallangeCurrentLevelOfCities();

                levelSelectChallangeScreen.transform.parent.gameObject.SetActive(true);
                levelSelectChallangeScreen.SetActive(true);
                CheckChallengeLevelProgression();
                if (Light1AnimatorForEvent != null || Light2AnimatorForEvent != null)
                {
                    Light1AnimatorForEvent.runtimeAnimatorController = challengeAnimator;
                    Light2AnimatorForEvent.runtimeAnimatorController = challengeAnimator;
                }
                if (!playParticleOnce)
                {
                    StartCoroutine(EnableChallengeCompletedParticle());
                }
            }
        }
        else
        {
            Global.LoadStarsAchievedPerLevel();
            Global.LoadCurrentLevelOfCities();

            levelSelectScreen.transform.parent.gameObject.SetActive(true);
            levelSelectScreen.SetActive(true);
            CheckLevelProgression();
        }

        // The friend UI is set up on the first online entry only; later online entries refresh the
        // pictures instead.
        if (MenuSystem.CheckInternetConnection())
        {
            if (!isFriendSet)
            {
                SetFriendUI();
                isFriendSet = true;
            }
            else
            {
                SetFriendPictures();
            }
        }

        GetComponent<UpgradeMenuState>().CheckLockedItems();
        GetComponent<UpgradeMenuState>().UpdateUpgradeItems();

        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);

        // Every achievement still locked is checked, then the set is saved once after the loop.
        for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
        {
            if (!CustomAchievementsManager.customAchievements[i].isUnlocked)
            {
                CustomAchievementsManager.instance.CheckAchievements((CustomAchievementsIDs)i);
            }
        }

        CustomAchievementsManager.instance.SaveCustomAchievements();

        GetComponent<AchievementsState>().UpdateUI();

        CheckForOnBoarding();

        // Both upgrade buttons stay hidden until the upgrade onboarding is done.
        if (Global.isUpgradeScreenOnBoardingDone)
        {
            upgradeButton.SetActive(true);
            exteriorUpgradeButton.SetActive(true);
        }
        else
        {
            upgradeButton.SetActive(false);
            exteriorUpgradeButton.SetActive(false);
        }
        #region challenge_timer
        // For each unlocked city with a stored timer string, starts the challenge timer coroutine
        // unless CitySelectionState already marks a timer as started.
        Global.LoadChallangeTimer();
        for (int i = 0; i < Global.isChallangeUnlocked.Length; i++)
        {
            if (Global.isChallangeUnlocked[i] && !CitySelectionState.instance.isChallangedtimerstarted)
            {
                if (!String.IsNullOrEmpty(Global.challangeTimer[i]))
                {
                    CitySelectionState.instance.isChallangedtimerRunning = true;
                    StartCoroutine(CitySelectionState.instance.StartChallangeTimer(Global.cityID));
                }
            }
        }
        #endregion

        // The starter pack becomes eligible once level 2 of city 0 is unlocked and either level 19
        // is reached there or the player has played at least one day. It never becomes eligible
        // while onboarding plays.
        if (!OnBoarding.instance.onBoardingPlaying && Global.latestLevelUnlocked[0] > 1)
        {
            if (Global.latestLevelUnlocked[0] >= 19 || Global.noOfDaysPlayerPlayed >= 1)
            {
                PitchSystem.canShowStarterPack = true;
            }
        }

        // Location index 6 is the one whose discount popup is offered from this screen.
        ShowLocationDiscountPopUp(6);

        // The quest popup opens automatically at most once per session, since isQuestShownOnce is
        // static. It also waits until both quest onboarding steps are done.
        if (CustomQuestManager.isEligibleForQuest && Global.autoEnableQuestPopup && !isQuestShownOnce && Global.IsQuestActivatedOnBoardingDone &&
            Global.IsQuestClaimedOnBoardingDone && MenuSystem.instance.CurrentStateID != StateID.AchievementState && !AchievementsState.isQuestOpenedOnce)
        {
            isQuestShownOnce = true;
            OnClickLevelSelectionEvents(4);
        }
        // For returning players, a player level above 1 marks the welcome onboarding done. A star
        // on the second level of city 0 (flat index 1) marks the level-2 onboarding done, so those
        // hints are not shown again.
        if (PlayerExperience.PL > 1)
        {
            Global.isWelcomingOnBoardingDone = true;
        }
        if (Global.starsAchievedPerLevel[1] > 0)
        {
            Global.isLetsStartCookingOnBoardingDone = true;
        }
        // Setting isPlayButtonClicked makes the challenge conditions false, which keeps the
        // regular map during the first hint.
        if (!Global.isWelcomingOnBoardingDone && Global.cityID == 0)
        {
            
            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.LevelSelectionTapLevel1);
            OnBoarding.instance.onBoardingPlaying = true;
            CitySelectionState.isPlayButtonClicked = true;
        }
        if (DailyQuestUIHandler.Instance && !DailyQuestUIHandler.Instance.isUIActive)
        {
            // Deferred by 0.1 s, and only scheduled when the daily quest UI is closed at this
            // moment.
            Invoke("CheckForLevel2OnBoarding", 0.1f);
        }

        if (Global.cityID != 0 && CustomQuestManager.isEligibleForQuest && !Global.IsQuestActivatedOnBoardingDone)
        {
            OnBoarding.instance.onBoardingPlaying = true;
            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.YouWillGet3QuestsEveryday);
        }

        // Event offer popups never open over an onboarding hint.
        if (!OnBoarding.instance.onBoardingPlaying)
        {
            // Thanksgiving Event
            thanksGivingEvent.AutoEnableThanksgivingOfferPopUp();
            thanksGivingEvent.AutoEnableThanksgivingOfferPopUpAfter24Hours();
            thanksGivingEvent.AutoEnableThanksgivingOfferPopUpAfter48Hours();
            thanksGivingEvent.AutoEnableThanksgivingOfferPopUpAfter72Hours();
            thanksGivingEvent.AutoEnableCyberMondayOfferPopUp();
        }

        if (! OnBoarding.instance.onBoardingPlaying)
        {
            // Christmas
            int val = ChristmasOffer.instance.GetOfferDay();
            // new year
            val = ChineseNewYearEvent.instance.GetOfferDay();
        }


        if (Global.IsSpaceStreetAllLevelsCompleted && GiftBox != null)
        {
            GiftBox.SetActive(false);
        }

        if (!OnBoarding.instance.onBoardingPlaying && DailyQuestUIHandler.Instance)
        {
            DailyQuestUIHandler.Instance.EnableDailyQuest();
        }
        // When the daily quest UI is open, both maps are hidden so they do not show behind it.
        // This must stay last, after the map was enabled above.
        if (DailyQuestUIHandler.Instance.isUIActive)
        {
            levelSelectScreen.SetActive(false);
            levelSelectChallangeScreen.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the "tap level 2" hint in city 0 when level 1 has stars, level 2 has none, the
    /// achievement onboarding is done and no other hint is playing. Otherwise the persistent
    /// starter pack gets its chance.
    /// </summary>
    public void CheckForLevel2OnBoarding()
    {
        if (!OnBoarding.instance.onBoardingPlaying && Global.cityID == 0 && !Global.isLetsStartCookingOnBoardingDone
            && Global.starsAchievedPerLevel[0] > 0 && Global.starsAchievedPerLevel[1] <= 0 && Global.isAchievementOnBoardingDone)
        {
            // Scrolls to the start so level 2 is on screen under the hint.
            SetScrollPosition(0);
            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.LevelSelectionTapLevel2);
            OnBoarding.instance.onBoardingPlaying = true;
            CitySelectionState.isPlayButtonClicked = true;
        }
        else
        {
            if (PersistentStarterPackSystem.instance != null)
                PersistentStarterPackSystem.instance.CheckPersistentOfferTrigger();
        }
    }

    /// <summary>
    /// Shows at most one hint per entry, in this priority order: achievements, missions, appliance
    /// upgrade, exterior upgrade, then daily quest onboarding. Nothing is shown while a level-up is
    /// pending.
    /// </summary>
    public void CheckForOnBoarding()
    {
        if (!Global.isPlayerLevelUp)
        {
            if (Global.cityID == 0 && !Global.isAchievementOnBoardingDone && CustomAchievementsManager.customAchievements[0].isUnlocked)
            {
                OnBoarding.instance.onBoardingPlaying = true;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.achievementTapOnMissionBtn);

                if (!DailyQuestUIHandler.Instance.go_DailyQuestSystem.activeInHierarchy)
                    DailyQuestUIHandler.Instance.go_DailyQuestSystem.SetActive(true);
            }
            else if (Global.cityID == 0 && !Global.isMissionOnBoardingDone && Global.showOnBoardingForMissions && Global.isLetsStartCookingOnBoardingDone)
            {
                OnBoarding.instance.onBoardingPlaying = true;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg1);
            }
            else if (Global.cityID == 0 && !Global.isUpgradeScreenOnBoardingDone && Global.latestLevelUnlocked[Global.cityID] > 2
                     && GameManager.TC >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeCostCoins[1])
            {
                OnBoarding.instance.onBoardingPlaying = true;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapHereForUpgrade);
            }
            else if (Global.cityID == 0 & !Global.isExteriorUpgradeOnBoardingDone && Global.latestLevelUnlocked[Global.cityID] > 4)
            {
                OnBoarding.instance.onBoardingPlaying = true;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapHereForExteriorUpgrade);
            }
            else if (DailyQuestUIHandler.Instance)
            {
                DailyQuestUIHandler.Instance.ShowOnBoardingForDailyQuest();
            }
        }
    }

    /// <summary>
    /// Rebind resets the tooltip animator, so the animation restarts from its first frame.
    /// </summary>
    public void ShowToolTip()
    {
        if (spaceStreetToolTip != null)
        {
            if (!Global.IsSpaceStreetAllLevelsCompleted)
            {
                spaceStreetToolTip.transform.GetChild(0).gameObject.GetComponent<Animator>().Rebind();
                spaceStreetToolTip.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = true;
                SetToolTipValue();
            }
                
        }
    }

    public void CloseSpaceStreetNewsFeed()
    {
        go_NewsFeedPopUp.SetActive(false);
    }

    /// <summary>
    /// Sums the stars earned across city 14 and writes "earned/90". 90 is 30 levels × 3 stars,
    /// matching the 30 levels counted for that city elsewhere. At 90 or more the tooltip is hidden.
    /// Awake calls this too, so the text is set before the first OnEnter.
    /// </summary>
    void SetToolTipValue()
    {
        if(txt_ToolTipInSpaceSreetDescription == null)
            return;

        // City 14's block in the flat array starts at 14 × its level count; for example, 560 to
        // 599 with 40 levels per city.
        int startLevel = 14 * Global.totalLevelsPerCity[14];
        int endLevel = startLevel + Global.totalLevelsPerCity[14];
        int starAchieved = 0;
        for (int i = startLevel; i < endLevel; i++)
        {
            if (Global.starsAchievedPerLevel[i] > 0)
            {
                starAchieved = starAchieved + Global.starsAchievedPerLevel[i];
            }
        }
        if (starAchieved >= 90)
        {
            spaceStreetToolTip.SetActive(false);
        }
        txt_ToolTipInSpaceSreetDescription.text = "" + starAchieved + "/90";

    }

    /// <summary>
    /// Shown once (tracked by IsLocationDiscountShownNew) and only from city 0. It also requires
    /// the location to be locked, the player level to meet its unlock level, and a discount to be
    /// available. The start time is stored as a local time string for the 8-hour countdown.
    /// </summary>
    void ShowLocationDiscountPopUp(int locationIndex)
    {
        if (!Global.citiesUnlocked[locationIndex] && PlayerExperience.PL >= Global.unlockCityExperienceLevel[locationIndex] && !Global.IsLocationDiscountShownNew && Global.cityID == 0 && Global.isDiscountAvailableForCity)
        {
            Global.LocationDiscountStartTimeNew = System.DateTime.Now.ToString();
            StartCoroutine(LocationDiscountTimer());
            locationDiscountPopUp.transform.parent.gameObject.SetActive(true);
            locationDiscountPopUp.SetActive(true);
            Global.IsLocationDiscountShownNew = true;
        }

    }

    public void DisableLocationDiscountPopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (locationDiscountPopUp.activeSelf)
        {
            locationDiscountPopUp.transform.parent.gameObject.SetActive(false);
            locationDiscountPopUp.SetActive(false);
        }
    }
    void CheckLevelProgression()
    {
        
        // levelButtons is indexed by level offset. The objects carrying this tag must therefore
        // come back in level order, and there must be at least levelDetails.Length of them.
        // SetItemUnlockUI reads this static array too.
        levelButtons = GameObject.FindGameObjectsWithTag("Level Button City 1");
        int startLevel = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
        // i indexes the flat per-city star array, and i - startLevel indexes levelDetails and
        // levelButtons. startLevel = cityID × that city's level count; for example, city 3 with 40
        // levels per city starts at 120. The loop length comes from levelDetails, so it must match
        // totalLevelsPerCity for the last-level check to fire.
        for (int i = startLevel; i < levelDetails.Length + startLevel; i++)
        {
            levelDetails[i - startLevel].truckObj.SetActive(false);

            for (int s = 0; s < 3; s++)
            {
                levelDetails[i - startLevel].starsAchieved[s].SetActive(false);
            }

            int starAchieved = Global.starsAchievedPerLevel[i];

            for (int s = 0; s < starAchieved; s++)
            {
                levelDetails[i - startLevel].starsAchieved[s].SetActive(true);
            }

            // A level is unlocked when the previous level has at least one star; the first level
            // of the city is always unlocked. Each button gets one of three sprites. Enabled means
            // the level has stars. Unlocked marks the next level to play, which also takes the
            // glow and records nextLevelNo. Disabled covers the rest.
            if (i - startLevel != 0)
            {
                int minStarsAchieved = 0;

                if (Global.starsAchievedPerLevel[i - 1] > minStarsAchieved)
                {

                    if (levelButtons[i - startLevel] != null)
                    {
                        if (Global.starsAchievedPerLevel[i] > minStarsAchieved)
                        {
                            levelButtons[i - startLevel].GetComponent<Image>().sprite = enabledButtonSprite;
                            
                            // This is the flat index of the city's last level; for example,
                            // startLevel 80 with 40 levels gives 119. City 14 counts only 30
                            // levels as its full set, here, in the completion check below, and in
                            // OnExit.
                            int totalLevel = (startLevel + Global.totalLevelsPerCity[Global.cityID]) - 1;
                            if (Global.cityID == 14)
                                totalLevel = (startLevel + 30) - 1;
                            
                            if (i == totalLevel)
                            {
                                SetScrollPosition(i - startLevel);
                                levelGlow.gameObject.SetActive(false);
                                smokeEffect.gameObject.SetActive(false);
                                levelDetails[i - startLevel].truckObj.SetActive(false);
                            }

                        }
                        else
                        {
                            levelButtons[i - startLevel].GetComponent<Image>().sprite = unlockedButtonSprite;
                            Global.nextLevelNo[Global.cityID] = i - startLevel;
                            Vector2 tempPos = Vector2.zero;
                            tempPos = new Vector2(levelGlow.localPosition.x, levelGlow.localPosition.y);
                            // Assigning Transform.parent keeps the world position, which would
                            // change the glow's local offset. Saving the old localPosition and
                            // writing it back keeps the same offset under the new parent.
                            // SetAsFirstSibling draws the glow first, so it sits behind the button
                            // that shares that parent.
                            levelGlow.parent = levelButtons[i - startLevel].transform.parent;
                            levelGlow.SetAsFirstSibling();
                            levelGlow.localPosition = tempPos;
                            levelGlow.gameObject.SetActive(true);
                            SetScrollPosition(i - startLevel);
                        }

                    }
                    levelDetails[i - startLevel].disabledStars.SetActive(true);
                }
                else
                {

                    if (Global.cityID == 14)
                    {
                        if (i < 30)
                        {
                            if (levelButtons[i - startLevel] != null)
                            {
                                levelButtons[i - startLevel].GetComponent<Image>().sprite = disabledButtonSprite;
                            }
                            
                        }
                    }
                    else
                    {
                        if (levelButtons[i - startLevel] != null)
                        {
                            levelButtons[i - startLevel].GetComponent<Image>().sprite = disabledButtonSprite;
                        }
                    }

                    levelDetails[i - startLevel].disabledStars.SetActive(false);
                    levelDetails[i - startLevel].truckObj.SetActive(false);
                }

            }
            else
            {
                int minStarsAchieved = 0;

                if (levelButtons[i - startLevel] != null)
                {
                    if (Global.starsAchievedPerLevel[i] > minStarsAchieved)
                    {
                        levelButtons[i - startLevel].GetComponent<Image>().sprite = enabledButtonSprite;
                        levelDetails[i - startLevel].truckObj.SetActive(false);
                    }
                    else
                    {
                        levelButtons[i - startLevel].GetComponent<Image>().sprite = unlockedButtonSprite;
                        Global.nextLevelNo[Global.cityID] = Global.currentLevelNo[Global.cityID] = 0;
                        if (!OnBoarding.instance.onBoardingPlaying)
                        {
                            Vector2 tempPos = Vector2.zero;
                            tempPos = new Vector2(levelGlow.localPosition.x, levelGlow.localPosition.y);
                            levelGlow.parent = levelButtons[i - startLevel].transform.parent;
                            levelGlow.SetAsFirstSibling();
                            levelGlow.localPosition = tempPos;
                            levelGlow.gameObject.SetActive(true);
                        }
                        SetScrollPosition(0);
                    }
                }
                levelDetails[i - startLevel].disabledStars.SetActive(true);

            }

        }

        // levelCompleted equal to the level count means every level is done. The truck, smoke and
        // teleport effect are hidden, and both current and next level numbers are pinned to that
        // count.
        int totalLevels = Global.totalLevelsPerCity[Global.cityID];
        if (Global.cityID == 14)
            totalLevels = 30;
        
        if (CitySelectionState.levelCompleted != totalLevels)
        {
            if (Global.currentLevelNo[Global.cityID] != totalLevels)
            {

                // The truck is placed one level behind the next playable level, so the teleport
                // has a start and an end point. Example: nextLevelNo 5 with currentLevelNo 3 sets
                // currentLevelNo to 4. The truck appears at 4 and TruckTeleportEffect then moves
                // it to 5. While nextLevelNo is 0 the truck stays where it is.
                if ((Global.currentLevelNo[Global.cityID] != Global.nextLevelNo[Global.cityID]) && (Global.nextLevelNo[Global.cityID] > 0))
                {
                    Global.currentLevelNo[Global.cityID] = Global.nextLevelNo[Global.cityID] - 1;
                }

                Vector2 tempPos = Vector2.zero;
                tempPos = new Vector2(smokeEffect.localPosition.x, smokeEffect.localPosition.y);
                smokeEffect.parent = levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform;
                smokeEffect.localPosition = tempPos;

                levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.SetActive(true);

                        
                teleportEffect.transform.parent = levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.parent;

                // City 9 draws its truck on a child image named "HotAir_Ballon_A". Its teleport
                // effect sits 130 units above the truck instead of 26, and its smoke is turned
                // off.
                if (Global.cityID == 9)
                {
                    levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.Find("HotAir_Ballon_A").GetComponent<Image>().sprite = levelDetails[Global.currentLevelNo[Global.cityID]].truckImage;
                    tempPos = new Vector2(levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 130f);
                    smokeEffect.gameObject.SetActive(false);
                }
                else
                {
                    levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.GetComponent<Image>().sprite = levelDetails[Global.currentLevelNo[Global.cityID]].truckImage;
                    tempPos = new Vector2(levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
                    smokeEffect.gameObject.SetActive(true);
                }

                teleportEffect.transform.localPosition = tempPos;
                tempPos = new Vector2(0, arrowPosOffset);

                // The teleport only runs when the truck still has a level to move to. When current
                // equals next, the truck simply stays.
                if (Global.currentLevelNo[Global.cityID] != Global.nextLevelNo[Global.cityID])
                {
                    StartCoroutine(TruckTeleportEffect());
                }
            }
            else
            {
                smokeEffect.gameObject.SetActive(false);
                // currentLevelNo is pinned to the level count here, one past the last level.
                levelDetails[totalLevels - 1].truckObj.SetActive(false);
                teleportEffect.gameObject.SetActive(false);
            }
        }
        else
        {
            smokeEffect.gameObject.SetActive(false);
            levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.SetActive(false);
            teleportEffect.gameObject.SetActive(false);
            Global.currentLevelNo[Global.cityID] = totalLevels;
            Global.nextLevelNo[Global.cityID] = totalLevels;
        }


        SetItemUnlockUI(Global.cityID);
    }
    /// <summary>
    /// The seasonal map always has 15 levels starting at flat index 0, whatever the city. One star
    /// slot is used, and its candy icon switches between the grey and coloured sprites by name.
    /// Those names and the button sprite names must all exist in BundleScript.spriteDictForEvent.
    /// </summary>
    void CheckSeasonalEventLevelProgression()
    {
        
        levelButtonsChallenge = GameObject.FindGameObjectsWithTag("Challange Level Button City 1");
        int startLevel = 0;
        for (int i = startLevel; i < 15; i++)
        {
            challengeLevelDetails[i - startLevel].truckObj.SetActive(false);
            challengeLevelDetails[i - startLevel].disabledStars.transform.GetChild(1).GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[SeasonalEventCandyGreyName];
            challengeLevelDetails[i - startLevel].starsAchieved[0].SetActive(false);
            if (Global.starsAchievedPerSeasonalEvent[i] > 0)
            {
                challengeLevelDetails[i - startLevel].disabledStars.transform.GetChild(1).GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[SeasonalEventCandyColName];
            }

            if (i - startLevel != 0)
            {
                int minStarsAchieved = 0;

                if (Global.starsAchievedPerSeasonalEvent[i - 1] > minStarsAchieved)
                {

                    if (levelButtonsChallenge[i - startLevel] != null)
                    {
                        if (Global.starsAchievedPerSeasonalEvent[i] > minStarsAchieved)
                        {
                            levelButtonsChallenge[i - startLevel].GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[levelButtonSpriteForEvent.enableButtonName];

                            if (i == 14)
                            {
                                SetScrollPositionForChallangeLevel(i - startLevel);
                                levelGlow.gameObject.SetActive(false);
                                smokeEffect.gameObject.SetActive(false);
                                challengeLevelDetails[i - startLevel].truckObj.SetActive(false);
                            }

                        }
                        else
                        {
                            levelButtonsChallenge[i - startLevel].GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[levelButtonSpriteForEvent.unlockButtonName];
                            Global.seasonalEventNextLevelNo = i - startLevel;
                            Vector2 tempPos = Vector2.zero;
                            tempPos = new Vector2(levelGlow.localPosition.x, levelGlow.localPosition.y);
                            levelGlow.parent = levelButtonsChallenge[i - startLevel].transform.parent;
                            levelGlow.SetAsFirstSibling();
                            levelGlow.localPosition = tempPos;
                            levelGlow.gameObject.SetActive(true);
                            SetScrollPositionForChallangeLevel(i - startLevel);
                        }

                    }
                    challengeLevelDetails[i - startLevel].disabledStars.SetActive(true);
                }
                else
                {
                    if (levelButtonsChallenge[i - startLevel] != null)
                    {
                        levelButtonsChallenge[i - startLevel].GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[levelButtonSpriteForEvent.disableButtonName];
                    }

                    challengeLevelDetails[i - startLevel].disabledStars.SetActive(false);
                    challengeLevelDetails[i - startLevel].truckObj.SetActive(false);
                }

            }
            else
            {
                int minStarsAchieved = 0;

                if (levelButtonsChallenge[i - startLevel] != null)
                {
                    if (Global.starsAchievedPerSeasonalEvent[i] > minStarsAchieved)
                    {

                        levelButtonsChallenge[i - startLevel].GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[levelButtonSpriteForEvent.enableButtonName];
                        challengeLevelDetails[i - startLevel].truckObj.SetActive(false);
                    }
                    else
                    {

                        levelButtonsChallenge[i - startLevel].GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[levelButtonSpriteForEvent.unlockButtonName];
                        Global.seasonalEventCurrentLevelNo = Global.seasonalEventNextLevelNo = 0;
                        if (!OnBoarding.instance.onBoardingPlaying)
                        {
                            Vector2 tempPos = Vector2.zero;
                            tempPos = new Vector2(levelGlow.localPosition.x, levelGlow.localPosition.y);
                            levelGlow.parent = levelButtonsChallenge[i - startLevel].transform.parent;
                            levelGlow.SetAsFirstSibling();
                            levelGlow.localPosition = tempPos;
                            levelGlow.gameObject.SetActive(true);
                        }
                        SetScrollPositionForChallangeLevel(0);
                    }
                }

                challengeLevelDetails[i - startLevel].disabledStars.SetActive(true);
                
            }

        }
        // 15 means every event level is done, so the truck and effects are hidden.
        if (Global.seasonalEventCurrentLevelNo != 15)
        {
           

            if ((Global.seasonalEventCurrentLevelNo != Global.seasonalEventNextLevelNo) && (Global.seasonalEventNextLevelNo > 0))
            {
                Global.seasonalEventCurrentLevelNo = Global.seasonalEventNextLevelNo - 1;
            }

            Vector2 tempPos = Vector2.zero;
            tempPos = new Vector2(smokeEffect.localPosition.x, smokeEffect.localPosition.y);
            smokeEffect.parent = challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform;
            smokeEffect.localPosition = tempPos;

            

            challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.SetActive(true);

            tempPos = new Vector2(challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.x, challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.y + 26f);

            teleportEffect.transform.parent = challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.parent;

            if (Global.cityID == 9)
            {
                tempPos = new Vector2(challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.x, challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.y + 130f);
                smokeEffect.gameObject.SetActive(false);
            }
            else
            {
                smokeEffect.gameObject.SetActive(true);
            }

            teleportEffect.transform.localPosition = tempPos;
            
            
            tempPos = new Vector2(0, arrowPosOffset);

            if (Global.seasonalEventCurrentLevelNo != Global.seasonalEventNextLevelNo)
            {
                StartCoroutine(SeasonalEventTruckTeleportEffect());
            }
        }
        else
        {
            smokeEffect.gameObject.SetActive(false);
            challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.SetActive(false);
            teleportEffect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The challenge map uses the same unlock rules as the regular map, with a single star slot per
    /// level and the flat challenge star array.
    /// </summary>
    void CheckChallengeLevelProgression()
    {
        levelButtonsChallenge = GameObject.FindGameObjectsWithTag("Challange Level Button City 1");
        int startLevel = Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID];
        for (int i = startLevel; i < challengeLevelDetails.Length + startLevel; i++)
        {
            challengeLevelDetails[i - startLevel].truckObj.SetActive(false);
            challengeLevelDetails[i - startLevel].starsAchieved[0].SetActive(false);
            if (Global.starsAchievedPerChallangeLevel[i] > 0)
            {
                challengeLevelDetails[i - startLevel].starsAchieved[0].SetActive(true);
            }

            if (i - startLevel != 0)
            {
                int minStarsAchieved = 0;

                if (Global.starsAchievedPerChallangeLevel[i - 1] > minStarsAchieved)
                {

                    if (levelButtonsChallenge[i - startLevel] != null)
                    {
                        if (Global.starsAchievedPerChallangeLevel[i] > minStarsAchieved)
                        {
                            levelButtonsChallenge[i - startLevel].GetComponent<Image>().sprite = enabledButtonSprite;
                            if (i == startLevel + Global.totalChallengeLevelsPerCity[Global.cityID] - 1)
                            {
                                SetScrollPositionForChallangeLevel(i - startLevel);
                                levelGlow.gameObject.SetActive(false);
                                smokeEffect.gameObject.SetActive(false);
                                challengeLevelDetails[i - startLevel].truckObj.SetActive(false);
                            }

                        }
                        else
                        {
                            levelButtonsChallenge[i - startLevel].GetComponent<Image>().sprite = unlockedButtonSprite;
                            Global.challangeNextLevelNo[Global.cityID] = i - startLevel;
                            Vector2 tempPos = Vector2.zero;
                            tempPos = new Vector2(levelGlow.localPosition.x, levelGlow.localPosition.y);
                            levelGlow.parent = levelButtonsChallenge[i - startLevel].transform.parent;
                            levelGlow.SetAsFirstSibling();
                            levelGlow.localPosition = tempPos;
                            levelGlow.gameObject.SetActive(true);
                            SetScrollPositionForChallangeLevel(i - startLevel);
                        }

                    }
                    challengeLevelDetails[i - startLevel].disabledStars.SetActive(true);
                }
                else
                {
                    if (levelButtonsChallenge[i - startLevel] != null)
                    {
                        levelButtonsChallenge[i - startLevel].GetComponent<Image>().sprite = disabledButtonSprite;
                    }

                    challengeLevelDetails[i - startLevel].disabledStars.SetActive(false);
                    challengeLevelDetails[i - startLevel].truckObj.SetActive(false);
                }

            }
            else
            {
                int minStarsAchieved = 0;

                if (levelButtonsChallenge[i - startLevel] != null)
                {
                    if (Global.starsAchievedPerChallangeLevel[i] > minStarsAchieved)
                    {

                        levelButtonsChallenge[i - startLevel].GetComponent<Image>().sprite = enabledButtonSprite;
                        challengeLevelDetails[i - startLevel].truckObj.SetActive(false);
                    }
                    else
                    {

                        levelButtonsChallenge[i - startLevel].GetComponent<Image>().sprite = unlockedButtonSprite;
                        Global.challangeNextLevelNo[Global.cityID] = Global.challangeCurrentLevelNo[Global.cityID] = 0;
                        if (!OnBoarding.instance.onBoardingPlaying)
                        {
                            Vector2 tempPos = Vector2.zero;
                            tempPos = new Vector2(levelGlow.localPosition.x, levelGlow.localPosition.y);
                            levelGlow.parent = levelButtonsChallenge[i - startLevel].transform.parent;
                            levelGlow.SetAsFirstSibling();
                            levelGlow.localPosition = tempPos;
                            levelGlow.gameObject.SetActive(true);
                        }
                        SetScrollPositionForChallangeLevel(0);
                    }
                }

                challengeLevelDetails[i - startLevel].disabledStars.SetActive(true);
            }

        }
        // A current level equal to the city's challenge count means every challenge level is done.
        if (Global.challangeCurrentLevelNo[Global.cityID] != Global.totalChallengeLevelsPerCity[Global.cityID])
        {

            if ((Global.challangeCurrentLevelNo[Global.cityID] != Global.challangeNextLevelNo[Global.cityID]) && (Global.challangeNextLevelNo[Global.cityID] > 0))
            {
                Global.challangeCurrentLevelNo[Global.cityID] = Global.challangeNextLevelNo[Global.cityID] - 1;
            }

            Vector2 tempPos = Vector2.zero;
            tempPos = new Vector2(smokeEffect.localPosition.x, smokeEffect.localPosition.y);
            smokeEffect.parent = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform;
            smokeEffect.localPosition = tempPos;

            challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.SetActive(true);

            if (Global.cityID == 9)
            {
                challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.Find("HotAir_Ballon_A").GetComponent<Image>().sprite = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckImage;
                smokeEffect.gameObject.SetActive(false);
            }
            else
            {
                challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.GetComponent<Image>().sprite = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckImage;
               
                smokeEffect.gameObject.SetActive(true);
            }

            tempPos = new Vector2(challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
            teleportEffect.transform.parent = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.parent;

            if (Global.cityID == 9)
            {
                tempPos = new Vector2(challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 130f);
            }

            teleportEffect.transform.localPosition = tempPos;
            tempPos = new Vector2(0, arrowPosOffset);
            if (Global.challangeCurrentLevelNo[Global.cityID] != Global.challangeNextLevelNo[Global.cityID])
            {
                StartCoroutine(ChallangeTruckTeleportEffect());
            }
        }
        else
        {
            smokeEffect.gameObject.SetActive(false);
            challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID] - 1].truckObj.SetActive(false);
            teleportEffect.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Moves the truck from currentLevelNo to nextLevelNo. The timeline is:
    /// </summary>
    IEnumerator TruckTeleportEffect()
    {
        yield return new WaitForSeconds(0.5f);
        if (!OnBoarding.instance.onBoardingPlaying)
        {

            // Skipped during onboarding, so the truck still moves while a hint has back input
            // disabled.
            yield return new WaitUntil(() => !MenuSystem.isBackDisabled);
        }
        yield return new WaitForSeconds(0.2f);
        teleportEffect.gameObject.SetActive(true);
        teleportEffect.Play();
        // The poof sound plays only if this map is still the current state, no level-up is pending
        // and back input is enabled. A state change during the waits therefore leaves no stray
        // sound.
        if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && !Global.isPlayerLevelUp && !MenuSystem.isBackDisabled) {
            SoundManager.instance.PlaySFX (SoundState.SFX_TRUCK_POOF);
        }
        levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.SetActive(false);
        yield return new WaitForSeconds(1.2f);
        // The index is updated before the effects finish. From here on, currentLevelNo already
        // points at the destination level.
        Global.currentLevelNo[Global.cityID] = Global.nextLevelNo[Global.cityID];

        Vector2 tempPos = Vector2.zero;
        tempPos = new Vector2(levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
        teleportEffect.transform.parent = levelDetails[Global.nextLevelNo[Global.cityID]].truckObj.transform.parent;

        if (Global.cityID == 9)
        {
            tempPos = new Vector2(levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 130f);
        }

        teleportEffect.transform.localPosition = tempPos;

        teleportEffect.gameObject.SetActive(true);
        // Calling Stop before Play restarts the particle system from its first frame instead of
        // continuing the earlier burst.
        teleportEffect.Stop();
        teleportEffect.Play();
        if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && !Global.isPlayerLevelUp && !MenuSystem.isBackDisabled) {
            SoundManager.instance.PlaySFX (SoundState.SFX_TRUCK_POOF);
        }
        yield return new WaitForSeconds(0.1f);
        tempPos = new Vector2(smokeEffect.localPosition.x, smokeEffect.localPosition.y);
        smokeEffect.parent = levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform;
        smokeEffect.localPosition = tempPos;

        tempPos = new Vector2(0, arrowPosOffset);
        levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.SetActive(true);

        if (Global.cityID == 9)
        {
            levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.Find("HotAir_Ballon_A").GetComponent<Image>().sprite = levelDetails[Global.currentLevelNo[Global.cityID]].truckImage;
            smokeEffect.gameObject.SetActive(false);
        }
        else
        {
            levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.GetComponent<Image>().sprite = levelDetails[Global.currentLevelNo[Global.cityID]].truckImage;
            smokeEffect.gameObject.SetActive(true);
        }

        // Waits one full particle cycle before the effect is hidden.
        yield return new WaitForSeconds(teleportEffect.main.duration);
        teleportEffect.Stop();
        teleportEffect.gameObject.SetActive(false);
        // At most one stray truck is expected. The loop hides the first visible truck that is not
        // at currentLevelNo, then stops.
        for (int i = 0; i < levelDetails.Length; i++)
        {
            if (levelDetails[i].truckObj.activeSelf)
            {
                if (i != Global.currentLevelNo[Global.cityID])
                {
                    levelDetails[i].truckObj.SetActive(false);
                    break;
                }
            }

        }
        // Saving here makes the next OnEnter find current equal to next, so the teleport does not
        // play again.
        Global.SaveCurrentLevelOfCities();
    }
    /// <summary>
    /// Same timeline as TruckTeleportEffect, but for the seasonal map. It waits for back input even
    /// during onboarding and saves through SaveEventCurrentLevelOfCities.
    /// </summary>
    IEnumerator SeasonalEventTruckTeleportEffect()
    {
        yield return new WaitForSeconds(0.5f);
        yield return new WaitUntil(() => !MenuSystem.isBackDisabled);
        yield return new WaitForSeconds(0.2f);
        teleportEffect.gameObject.SetActive(true);
        teleportEffect.Play();
        if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && !Global.isPlayerLevelUp && !MenuSystem.isBackDisabled)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
        }
        challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.SetActive(false);
        yield return new WaitForSeconds(1.2f);
        Global.seasonalEventCurrentLevelNo = Global.seasonalEventNextLevelNo;

        Vector2 tempPos = Vector2.zero;
        tempPos = new Vector2(challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.x, levelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.y + 26f);
        teleportEffect.transform.parent = challengeLevelDetails[Global.seasonalEventNextLevelNo].truckObj.transform.parent;

        if (Global.cityID == 9)
        {
            tempPos = new Vector2(challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.x, challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.y - 26f);
        }

        teleportEffect.transform.localPosition = tempPos;

        teleportEffect.gameObject.SetActive(true);
        teleportEffect.Stop();
        teleportEffect.Play();
        if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && !Global.isPlayerLevelUp && !MenuSystem.isBackDisabled)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
        }
        yield return new WaitForSeconds(0.1f);
        tempPos = new Vector2(smokeEffect.localPosition.x, smokeEffect.localPosition.y);
        smokeEffect.parent = challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform;
        smokeEffect.localPosition = tempPos;

        if (Global.cityID == 9)
        {
           
            smokeEffect.gameObject.SetActive(false);
        }
        else
        {
         
            smokeEffect.gameObject.SetActive(true);
        }
        tempPos = new Vector2(0, arrowPosOffset);
        challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.SetActive(true);

        yield return new WaitForSeconds(teleportEffect.main.duration);
        teleportEffect.Stop();
        teleportEffect.gameObject.SetActive(false);
        for (int i = 0; i < challengeLevelDetails.Length; i++)
        {
            if (challengeLevelDetails[i].truckObj.activeSelf)
            {
                if (i != Global.seasonalEventCurrentLevelNo)
                {
                    challengeLevelDetails[i].truckObj.SetActive(false);
                    break;
                }
            }

        }
        Global.SaveEventCurrentLevelOfCities();
    }
    /// <summary>
    /// Same timeline as TruckTeleportEffect, but for the challenge map. It waits for back input
    /// even during onboarding and saves through SaveChallangeCurrentLevelOfCities.
    /// </summary>
    IEnumerator ChallangeTruckTeleportEffect()
    {
        yield return new WaitForSeconds(0.5f);
        yield return new WaitUntil(() => !MenuSystem.isBackDisabled);
        yield return new WaitForSeconds(0.2f);
        teleportEffect.gameObject.SetActive(true);
        teleportEffect.Play();
        if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && !Global.isPlayerLevelUp && !MenuSystem.isBackDisabled)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
        }
        challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.SetActive(false);
        yield return new WaitForSeconds(1.2f);
        Global.challangeCurrentLevelNo[Global.cityID] = Global.challangeNextLevelNo[Global.cityID];

        Vector2 tempPos = Vector2.zero;
        tempPos = new Vector2(challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
        teleportEffect.transform.parent = challengeLevelDetails[Global.challangeNextLevelNo[Global.cityID]].truckObj.transform.parent;

        if (Global.cityID == 9)
        {
            tempPos = new Vector2(challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.x, challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.y + 130f);
        }

        teleportEffect.transform.localPosition = tempPos;

        teleportEffect.gameObject.SetActive(true);
        teleportEffect.Stop();
        teleportEffect.Play();
        if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && !Global.isPlayerLevelUp && !MenuSystem.isBackDisabled)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
        }
        yield return new WaitForSeconds(0.1f);
        tempPos = new Vector2(smokeEffect.localPosition.x, smokeEffect.localPosition.y);
        smokeEffect.parent = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform;
        smokeEffect.localPosition = tempPos;


        tempPos = new Vector2(0, arrowPosOffset);
        challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.SetActive(true);

        if (Global.cityID == 9)
        {
            challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.Find("HotAir_Ballon_A").GetComponent<Image>().sprite = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckImage;
            smokeEffect.gameObject.SetActive(false);
        }
        else
        {
            challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.GetComponent<Image>().sprite = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckImage;
            smokeEffect.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(teleportEffect.main.duration);
        teleportEffect.Stop();
        teleportEffect.gameObject.SetActive(false);
        for (int i = 0; i < challengeLevelDetails.Length; i++)
        {
            if (challengeLevelDetails[i].truckObj.activeSelf)
            {
                if (i != Global.challangeCurrentLevelNo[Global.cityID])
                {
                    challengeLevelDetails[i].truckObj.SetActive(false);
                    break;
                }
            }

        }
        Global.SaveChallangeCurrentLevelOfCities();
    }

    /// <summary>
    /// Queues the "let's start cooking" hint 1 s later, but only while onboarding is playing and
    /// that step is not done.
    /// </summary>
    public void InvokeOnBoarding()
    {
        if (!Global.isLetsStartCookingOnBoardingDone)
        {
            if (OnBoarding.instance.onBoardingPlaying)
            {
                StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.letsStartCooking, 1f));
            }
        }
    }

    /// <summary>
    /// levelID is zero-based, so +1 turns it into the level number. The bands are 1–4, 5–10, 11–14,
    /// 15–18, 19–24, 25–27 and 28 up. Example: levelID 17 is level 18, in the 15–18 band, and
    /// scrolls to -22. Only X changes.
    /// </summary>
    void SetScrollPositionFor14(int levelID)
    {
        Vector2 pos = Vector2.zero;

        if (levelID + 1 >= 28)
        {
            pos = new Vector2(scrollXPosCity14[6], scrollGrid.GetComponent<RectTransform>().localPosition.y);
        }
        else if (levelID + 1 >= 25)
        {
            pos = new Vector2(scrollXPosCity14[5], scrollGrid.GetComponent<RectTransform>().localPosition.y);
        }
        else if (levelID + 1 >= 19)
        {
            pos = new Vector2(scrollXPosCity14[4], scrollGrid.GetComponent<RectTransform>().localPosition.y);
        }
        else if (levelID + 1 >= 15)
        {
            pos = new Vector2(scrollXPosCity14[3], scrollGrid.GetComponent<RectTransform>().localPosition.y);
        }
        else if (levelID + 1 >= 11)
        {
            pos = new Vector2(scrollXPosCity14[2], scrollGrid.GetComponent<RectTransform>().localPosition.y);
        }
        else if (levelID + 1 >= 5)
        {
            pos = new Vector2(scrollXPosCity14[1], scrollGrid.GetComponent<RectTransform>().localPosition.y);
        }
        else
        {
            pos = new Vector2(scrollXPosCity14[0], scrollGrid.GetComponent<RectTransform>().localPosition.y);
        }
        
        scrollGrid.GetComponent<RectTransform>().localPosition = pos;
    }
    /// <summary>
    /// Same banding over scrollXPos for the other cities, with some bands using literal X values.
    /// Example: levelID 33 is level 34, in the 33–34 band, giving -2280 + 150 = -2130.
    /// </summary>
    void SetScrollPosition(int levelID)
    {
        if (Global.cityID == 14)
        {
            SetScrollPositionFor14(levelID);
        }
        else
        {
            Vector2 pos = Vector2.zero;
            if (levelID + 1 >= 38)
            {
                pos = new Vector2(-2400, scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 35)
            {
                pos = new Vector2(scrollXPos[8] + 100, scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 33)
            {
                pos = new Vector2(scrollXPos[8] + 150, scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 30)
            {
                pos = new Vector2(scrollXPos[7], scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 29)
            {
                pos = new Vector2(scrollXPos[7] + 100, scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 26)
            {
                pos = new Vector2(scrollXPos[6], scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 24)
            {
                pos = new Vector2(scrollXPos[5], scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 19)
            {
                pos = new Vector2(scrollXPos[4], scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 18)
            {
                pos = new Vector2(198f, scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 15)
            {
                pos = new Vector2(650f, scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 13)
            {
                pos = new Vector2(scrollXPos[3], scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 11)
            {
                pos = new Vector2(scrollXPos[2], scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else if (levelID + 1 >= 5)
            {
                pos = new Vector2(scrollXPos[1], scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }
            else
            {
                pos = new Vector2(scrollXPos[0], scrollGrid.GetComponent<RectTransform>().localPosition.y);
            }

            scrollGrid.GetComponent<RectTransform>().localPosition = pos;
        }
    }

    /// <summary>
    /// Here levelID is used as is, without +1. The bands are 0–2, 3–7, 8–12 and 13 up; for example,
    /// levelID 9 scrolls to -171.
    /// </summary>
    void SetScrollPositionForChallangeLevel(int levelID)
    {
        Vector2 pos = Vector2.zero;
        if (levelID >= 13)
        {
            pos = new Vector2(challangeScrollXPos[3], challangeScrollGrid.GetComponent<RectTransform>().localPosition.y);
        }
        else if (levelID >= 8)
        {
            pos = new Vector2(challangeScrollXPos[2], challangeScrollGrid.GetComponent<RectTransform>().localPosition.y);
        }
        else if (levelID >= 3)
        {
            pos = new Vector2(challangeScrollXPos[1], challangeScrollGrid.GetComponent<RectTransform>().localPosition.y);
        }
        else
        {
            pos = new Vector2(challangeScrollXPos[0], challangeScrollGrid.GetComponent<RectTransform>().localPosition.y);
        }

        challangeScrollGrid.GetComponent<RectTransform>().localPosition = pos;
    }

    /// <summary>
    /// Leaves the teleport effect over the current truck, hides both maps and turns Update off.
    /// </summary>
    public override void OnExit()
    {
        DailyQuestManager.showQuestUIOnRefresh -= ShowQuestUIOnRefresh;
        partyBusBanner.SetActive(false);
        enabled = false;


        if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
        {
            teleportEffect.transform.localPosition = new Vector2(challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
            if (Global.cityID == 9)
            {
                teleportEffect.transform.localPosition = new Vector2(challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.x, challengeLevelDetails[Global.seasonalEventCurrentLevelNo].truckObj.transform.localPosition.y + 130f);
            }
        }
        else
        {
            int totalLevels = Global.totalLevelsPerCity[Global.cityID];
            if (Global.cityID == 14)
                totalLevels = 30;
            
            if (CitySelectionState.levelCompleted != totalLevels && Global.currentLevelNo[Global.cityID] != totalLevels)
            {

                teleportEffect.transform.localPosition = new Vector2(levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);

                if (Global.cityID == 9)
                {
                    teleportEffect.transform.localPosition = new Vector2(levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 130f);
                }
            }
        }

        levelSelectScreen.transform.parent.gameObject.SetActive(false);
        levelSelectScreen.SetActive(false);

        levelSelectChallangeScreen.transform.parent.gameObject.SetActive(false);
        levelSelectChallangeScreen.SetActive(false);
        // The daily quest screen is left visible when stateID is InGameState.
        if (dailyQuestSystemScreen && stateID != StateID.InGameState)
        {
            dailyQuestSystemScreen.SetActive(false);
        }
    }

    /// <summary>
    /// Each press closes one thing, in priority order. The news feed, the capped ad popup and the
    /// location discount popup are checked before isBackDisabled, so they still close while back
    /// input is otherwise disabled. Everything after that check is ignored while it is set. The
    /// daily quest animation and the reset-sync popup block the press entirely.
    /// </summary>
    public override void OnBack()
    {
        if(DailyQuestUIHandler.isDailyQuestAnimationPlaying)
            return;
        if (MenuSystem.instance && MenuSystem.instance.resetSyncPopUp.activeInHierarchy)
        {
            return;
        }
        CloudLoadingTextScript.isBackPressedForLoading = true;

        if (CitySelectionState.instance.ChallangeModeFineshPopup.activeSelf)
        {
            CitySelectionState.instance.closeChallengeOverPopUp();
        }
        else
        {
            if (go_NewsFeedPopUp && go_NewsFeedPopUp.activeInHierarchy)
            {
                CloseSpaceStreetNewsFeed();
            }
            else if (AdManager.instance != null && AdManager.instance.cappedTVObjects.NextAdAvailablePopup != null && AdManager.instance.cappedTVObjects.NextAdAvailablePopup.activeSelf)
            {
                AdManager.instance.DisableCapTVAdPopup();
            }
            else
            if (Global.cityID == 0 && locationDiscountPopUp.activeSelf)
            {
                DisableLocationDiscountPopUp();
            }
            else
            {

                if (MenuSystem.isBackDisabled)
                {
                    return;
                }

                if (ChristmasOffer.instance.christmasOfferPopUp.activeSelf)
                {
                    if (MainMenuState.instance.notificationPopUp.activeSelf)
                    {
                        MainMenuState.instance.DisableNotificationPopUp();
                    }
                    else
                    {
                        ChristmasOffer.instance.DisableChristmasOfferPopUp();
                    }
                }
                else
                if (ChineseNewYearEvent.instance.chineseOfferPopUp.activeSelf)
                {
                    if (MainMenuState.instance.notificationPopUp.activeSelf)
                    {
                        MainMenuState.instance.DisableNotificationPopUp();
                    }
                    else
                    {
                        ChineseNewYearEvent.instance.DisableChineseOfferPopUp(false);
                    }
                }
                else if (MiniStoreScript.instance != null && MainMenuState.instance.notificationPopUp.activeSelf)
                {
                    MainMenuState.instance.DisableNotificationPopUp();
                }
                else if (MiniStoreScript.instance != null && MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    MiniStoreScript.instance.DisableMiniStore(false);
                }
                else if (PersistentStarterPackSystem.instance != null && PersistentStarterPackSystem.instance.starterPack.activeSelf)
                {
                    PersistentStarterPackSystem.instance.CloseOfferPopup();
                }
                else if (CitySelectionState.instance.customerSupportPopup.activeSelf)
                {
                    CitySelectionState.instance.DisableCustomerSupportPopup();
                }
                else if (ChineseNewYearEvent.instance.chineseOfferEventEndPopup.activeSelf)
                {
                    ChineseNewYearEvent.instance.DisableEventOverPopUp();
                }
                else if (ChristmasOffer.instance.christmasOfferEventEndPopup.activeSelf)
                {
                    ChristmasOffer.instance.DisableEventOverPopUp();
                }
                else if (challengeRewardPopup.activeSelf)
                {
                    ClaimChallangeReward();
                }
                else if (((Global.cityID == 0 && SeasonalEventRewardPopup.activeSelf) || (Global.cityID == 1 && SeasonalEventRewardPopup.activeSelf)))
                {
                    ClaimSeasonalReward();
                }
                else if (OnBoarding.instance.onBoardingPlaying)
                {
                    // During onboarding, back is passed on as a tap through Global.isTapped
                    // instead of closing anything.
                    Global.isTapped = true;
                }
                else if (thanksGivingEvent.thanksGivingOfferPopUp.activeSelf)
                {
                    thanksGivingEvent.DisableThanksGivingPopUp();
                }
                else if (thanksGivingEvent.cyberMondayOfferPopUp.activeSelf)
                {
                    thanksGivingEvent.DisableCyberMondayPopUp();
                }


                else if (MenuSystem.instance.starterPack.activeSelf)
                {
                    MenuSystem.instance.DisableStarterPack();
                }
                else if (MainMenuState.instance.notificationPopUp.activeSelf)
                {
                    MainMenuState.instance.DisableNotificationPopUp();
                }
                else if (!OnBoarding.instance.onBoardingPlaying)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    

                    if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
                    {
                        MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();
                    }
                    else
                    {
                        if(DailyQuestUIHandler.Instance.go_UnClaimedQuestUI.activeInHierarchy)
                        {
                            DailyQuestUIHandler.Instance.CloseUnlockedQuestUI();
                            // Returns so that the press which closes the unclaimed quest view does
                            // not also leave the map.
                            return;
                        }
                        if(DailyQuestUIHandler.Instance.isUIActive)
                        {
                            DailyQuestUIHandler.Instance.OnBack();
                        }
                        else
                        {
                        MenuSystem.instance.CloudStateTransition(0);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// levelNo is the zero-based position within the city. The challenge and seasonal maps need a
    /// connection; offline, only a notification is shown. Global level numbers are one-based, while
    /// GameManager level numbers index the flat star arrays.
    /// </summary>
    public void SelectLevel(int levelNo)
    {

        if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
        {
            if (!MenuSystem.CheckInternetConnection())
            {
                CitySelectionState.challengeOfflinePopupActive = true;
                MainMenuState.instance.DisplayNotificationPopUp(true,Localization.Get("oops"),Localization.Get("onlineToParticipateInChallenge"));
                return;
            }
        }
        if (!ServerDataHandler.OpenDemoLevel)
        {
            // Taps are ignored while back input is disabled or for a negative level. Onboarding
            // and ServerDataHandler.OpenDemoLevel let them through.
            if (MenuSystem.isBackDisabled || levelNo < 0)
            {
                if (!OnBoarding.instance.onBoardingPlaying)
                { 
                    return;
                }
            }
        }
        MenuSystem.isLevelClicked = true;
        if (!Global.isPlayerLevelUp)
        {
            Global.noOfCustomersServedInCurrentLevel = 0;
            Global.tipEarnedInCurrentLevel = 0;
            GetComponent<InGameState>().bgOverlay.SetActive(true);

            if (Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
            {
                Global.challangeLevelNumber = levelNo + 1;
                GameManager.challangeLevelNumber = levelNo + Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID];
            }
            else if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
            {
                Global.seasonalEventLevelNo = levelNo + 1;
                // Seasonal levels are not offset by city. The check below therefore reads
                // starsAchievedPerSeasonalEvent at levelNo - 1 directly.
                GameManager.seasonalEventLevelNumber = levelNo;
            }
            else
            {
                Global.levelNumber = levelNo + 1;
                Global.levelNoForAnalytics = levelNo + 1;
                // This is the flat index of the chosen level. For example, city 3 with 40 levels
                // per city and levelNo 4 gives 124. The star check below reads index 123, the
                // level before it, so a level starts only if its predecessor has a star.
                GameManager.levelNumber = levelNo + Global.cityID * Global.totalLevelsPerCity[Global.cityID];
            }

            // Level 0 is always playable. For every other level, the previous level's stars
            // decide; a refused tap plays the disabled-tap sound.
            if (levelNo != 0)
            {
                if (levelNo == 1)
                {
                    if (!OnBoarding.instance.onBoardingPlaying || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.LevelSelectionTapLevel2)
                    {
                        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                        if(OnBoarding.instance.currentBoardingID == InGameBoardingIDs.LevelSelectionTapLevel2)
                        {
                            levelSelectionScrollRect.enabled = true;
                            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.LevelSelectionTapLevel2);
                            Global.isLetsStartCookingOnBoardingDone = true;
                            OnBoarding.instance.onBoardingPlaying = false;
                        }
                    }
                }
                if ((Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
                {
                    if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
                    {
                        if (Global.starsAchievedPerSeasonalEvent[GameManager.seasonalEventLevelNumber - 1] > 0)
                        {
                            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                            Global.isGamePlayState = true;
                            MenuSystem.instance.CloudStateTransition(0);
                            StartCoroutine(SoundManager.instance.GraduallyReduceBGVol());
                            Global.loadDelay = Time.realtimeSinceStartup;
                            PropertiesManager.GetInstance().SetLastLocationPlayed(Global.cityID + 1);
                            PropertiesManager.GetInstance().SetLastLevelPlayed(levelNo + 1);
                        }
                        else
                        {
                            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                        }
                    }
                    else if (Global.starsAchievedPerChallangeLevel[GameManager.challangeLevelNumber - 1] > 0)
                    {
                        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                        Global.isGamePlayState = true;
                        MenuSystem.instance.CloudStateTransition(0);
                        StartCoroutine(SoundManager.instance.GraduallyReduceBGVol());
                        Global.loadDelay = Time.realtimeSinceStartup;
                        PropertiesManager.GetInstance().SetLastLocationPlayed(Global.cityID + 1);
                        PropertiesManager.GetInstance().SetLastLevelPlayed(levelNo + 1);
                    }
                    else
                    {
                        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                    }
                }
                else
                {
                    int minStarsAchieved = 0;

                    if (Global.starsAchievedPerLevel[GameManager.levelNumber - 1] > minStarsAchieved)
                    {
                        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                        Global.isGamePlayState = true;
                        MenuSystem.instance.CloudStateTransition(0);
                        StartCoroutine(SoundManager.instance.GraduallyReduceBGVol());
                        Global.loadDelay = Time.realtimeSinceStartup;
                        PropertiesManager.GetInstance().SetLastLocationPlayed(Global.cityID + 1);
                        PropertiesManager.GetInstance().SetLastLevelPlayed(levelNo + 1);
                    }
                    else
                    {
                        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                    }
                }
            }
            else
            {
                if (!OnBoarding.instance.onBoardingPlaying || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.LevelSelectionTapLevel1Again)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    if(OnBoarding.instance.currentBoardingID == InGameBoardingIDs.LevelSelectionTapLevel1Again)
                    {
                        levelSelectionScrollRect.enabled = true;
                        OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.LevelSelectionTapLevel1Again);
                        Global.isWelcomingOnBoardingDone = true;
                        OnBoarding.instance.onBoardingPlaying = false;
                    }

                    Global.isGamePlayState = true;
                    if (!ServerDataHandler.OpenDemoLevel)
                    {
                        MenuSystem.instance.CloudStateTransition(0);
                        StartCoroutine(SoundManager.instance.GraduallyReduceBGVol());
                        PropertiesManager.GetInstance().SetLastLocationPlayed(Global.cityID + 1);
                        PropertiesManager.GetInstance().SetLastLevelPlayed(levelNo + 1);
                    }
                    Global.loadDelay = Time.realtimeSinceStartup;
                }
            }
        }
        else
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        }
    }

    /// <summary>
    /// Button indices: 0 settings, 1 upgrade menu, 2 no action, 3 city selection, 4 achievements
    /// and quests, 5 exterior upgrade. While an onboarding hint is playing, only the hint steps
    /// listed below let a click through.
    /// </summary>
    public void OnClickLevelSelectionEvents(int buttonIndex)
    {
        
        if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg1)
        {
            
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            
        }
        CloudLoadingTextScript.isBackPressedForLoading = true;
        // While back input is disabled, the only thing that gets through is the automatic quest
        // popup. It clears autoEnableQuestPopup, so this happens once.
        if (MenuSystem.isBackDisabled)
        {
            
            if (Global.autoEnableQuestPopup)
            {
                Global.autoEnableQuestPopup = false;
                MenuSystem.instance.changeState(StateID.AchievementState, true);
            }
            return;
        }

        if (FacebookFriendDisplaySorter.instance != null && FacebookFriendDisplaySorter.instance.isSort)
        {
            if(MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
            {
                FacebookFriendDisplaySorter.instance.ReSet(FacebookFriendDisplaySorter.instance.currentIndex);
            }
        }

        if (!OnBoarding.instance.onBoardingPlaying || (OnBoarding.instance.onBoardingPlaying &&
                ((OnBoarding.instance.currentBoardingID == InGameBoardingIDs.achievementTapOnMissionBtn && !Global.isAchievementOnBoardingDone)
                        || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg1
                        || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForUpgrade
                        || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForExteriorUpgrade
                       || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.TapOnTheTrohpyToSeeYourQuests
                       || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.TapOnTheTrophyToClaimYour1stQuest)))
        {
            if (!Global.isPlayerLevelUp)
            {
                if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
                {
                    MainMenuState.instance.notificationPopUp.SetActive(false);
                    MainMenuState.instance.notificationText.text = "";
                    MainMenuState.instance.notificationTitleText.text = "";
                }
                if (MainMenuState.instance.textPopUp.activeInHierarchy)
                {
                    MainMenuState.instance.textPopUp.SetActive(false);
                    MainMenuState.instance.popupText.text = "";
                }
                if (!OnBoarding.instance.onBoardingPlaying)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                }
                switch (buttonIndex)
                {
                    case 0:
                        MenuSystem.instance.GetComponent<SettingScript>().enabled = true;
                        break;

                    case 1:
                        MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
                        break;
                    case 2:
                        break;
                    case 3:
                        Global.loadCitySelectionState = true;
                        MenuSystem.instance.CloudStateTransition(0);
                        break;

                    case 4:
                        if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
                        {
                            AchievementsState.comefromLevelSelection = true;

                            if (Global.shouldActivateQuestForPlayer && Global.IsQuestActivatedOnBoardingDone &&
                                Global.IsQuestClaimedOnBoardingDone)
                            {
                                Global.questSourceScreen = "Level_Selection";
                                Global.questFTUE = false;
                                Global.questNotification = false;
                            }
                        }
                        else
                        {
                            AchievementsState.comefromLevelSelection = false;

                            if (Global.shouldActivateQuestForPlayer && MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.activeSelf)
                            {
                                Global.questSourceScreen = "Level_Result";
                                Global.questFTUE = false;
                                Global.questNotification = false;
                            }
                        }
                        // The achievement hint keeps onBoardingPlaying true across the state
                        // change, so the claim-button hint further down can follow it.
                        if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.achievementTapOnMissionBtn && !Global.isAchievementOnBoardingDone)
                        { OnBoarding.instance.onBoardingPlaying = true; }
                        MenuSystem.instance.changeState(StateID.AchievementState, true);
                        if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.TapOnTheTrohpyToSeeYourQuests)
                        {
                            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.TapOnTheTrohpyToSeeYourQuests);

                            Global.IsQuestActivatedOnBoardingDone = true;
                            OnBoarding.instance.onBoardingPlaying = false;

                            if (Global.shouldActivateQuestForPlayer)
                            {
                                Global.questSourceScreen = "Level_Selection";
                                Global.questFTUE = true;
                                Global.questNotification = false;
                            }
                            if (MenuSystem.CheckInternetConnection() && AchievementsState.comefromLevelSelection)
                            {
                                OnBoarding.instance.onBoardingPlaying = true;
                                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.EachQuestBarShows);
                                
                            }
                            else if (!MenuSystem.CheckInternetConnection() && AchievementsState.comefromLevelSelection)
                            {
                                OnBoarding.instance.onBoardingPlaying = true;
                                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.EachQuestBarShowsOffline);
                            }

                        }

                        if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.TapOnTheTrophyToClaimYour1stQuest)
                        {
                            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.TapOnTheTrophyToClaimYour1stQuest);
                            Global.IsQuestClaimedOnBoardingDone = true;
                            OnBoarding.instance.onBoardingPlaying = false;
                            OnBoarding.instance.currentBoardingID = InGameBoardingIDs.defaultID;

                            if (Global.shouldActivateQuestForPlayer)
                            {
                                Global.questSourceScreen = "Level_Selection";
                                Global.questFTUE = true;
                                Global.questNotification = false;
                            }
                        }
                        if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.achievementTapOnMissionBtn &&
                           !Global.isAchievementOnBoardingDone)
                        {
                            MenuSystem.instance.GetComponent<AchievementsState>().OnClickAchievementCategoryType(1);
                            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.achievementTapOnMissionBtn);
                            // Claim buttons are switched off while the achievement hint runs. The
                            // claim-button hint is queued 1 s later.
                            for (int i = 0; i < MenuSystem.instance.GetComponent<AchievementsState>().achievementUI.Length; i++)
                            {
                                MenuSystem.instance.GetComponent<AchievementsState>().achievementUI[i].claimButtonObject.transform.GetChild(0).GetComponent<Button>().enabled = false;
                            }
                            Global.m_bIsAchievementOnBoarding = true;
                            StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.achievementClaimBtn, 1f));
                        }
                        break;

                    case 5:
                        if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForExteriorUpgrade && OnBoarding.instance.onBoardingPlaying)
                        {
                            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tapHereForExteriorUpgrade);
                        }
                        MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
                        break;
                }
            }
            else
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            }
        }
    }

    /// <summary>
    /// Latest-unlocked values are one-based level numbers. Subtracting 1 gives the zero-based
    /// position SelectLevel expects.
    /// </summary>
    public void OnClickTruck()
    {
        if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
        {
            SelectLevel(Global.latestChallangeLevelUnlocked[Global.cityID] - 1);
        }
        else if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
        {
            SelectLevel(Global.LatestSeasonalEventLevelUnlocked - 1);
        }
        else
        {
            SelectLevel(Global.latestLevelUnlocked[Global.cityID] - 1);
        }
    }

    /// <summary>
    /// Lights the "!" markers when at least one exterior item's next level is affordable in both
    /// coins and gems, stopping at the first match. Cost lists are read at upgradeLevel + 1, so
    /// they need maxUpgradeLevel + 1 entries.
    /// </summary>
    public void SetExteriorUpgradeButtonIndicator()
    {
        int noOfUpgradeAvailable = 0;
        for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
        {
            InteriorUpgrade interiorUpgrades = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
            int upgradeLevel = interiorUpgrades.upgradeLevel;
            int maxUpgradeLevel = interiorUpgrades.maxUpgradeLevel;

            if (upgradeLevel < maxUpgradeLevel)
            {
                if (interiorUpgrades.upgradeCostCoins[upgradeLevel + 1] <= GameManager.TC && interiorUpgrades.upgradeCostGolds[upgradeLevel + 1] <= GameManager.TG)
                {
                    noOfUpgradeAvailable++;
                    break;
                }
            }
        }

        if (noOfUpgradeAvailable == 0)
        {
            exteriorUpgradeButtonHighlightObject.SetActive(false);
            exteriorChallengeUpgradeButtonHighlightObject.SetActive(false);
        }
        else
        {
            exteriorUpgradeButtonHighlightObject.SetActive(true);
            if (Global.cityID == 0)
            {
                tutorialExteriorUpgradeButtonHighlightObjectText.text = "!";
            }
            exteriorUpgradeButtonHighlightObjectText.text = "!";

            exteriorChallengeUpgradeButtonHighlightObject.SetActive(true);
            exteriorChallengeUpgradeButtonHighlightObjectText.text = "!";
        }
    }

    /// <summary>
    /// Both reward popups close by going to city selection with loadCitySelectionStateFromIngame
    /// set.
    /// </summary>
    public void DisableChallangeRewardPopup()
    {
        challengeRewardPopup.transform.parent.gameObject.SetActive(false);
        challengeRewardPopup.SetActive(false);
        Global.loadCitySelectionStateFromIngame = true;
        MenuSystem.instance.CloudStateTransition(0);
    }
    public void DisableSeasonalRewardPopup()
    {
        SeasonalEventRewardPopup.transform.parent.gameObject.SetActive(false);
        SeasonalEventRewardPopup.SetActive(false);
        Global.loadCitySelectionStateFromIngame = true;
        MenuSystem.instance.CloudStateTransition(0);
    }
    public void EnableSeasonalEventRewardPopup()
    {
        if (Global.isSeasonalEventCompleted)
        {
            SeasonalEventRewardPopup.transform.parent.gameObject.SetActive(true);
            SeasonalEventRewardPopup.SetActive(true);
            SeasonalEventRewardPopup.GetComponent<Canvas>().sortingOrder = 53;
            productObjects.SetActive(true);
            seasonalEventRewardCoinText.text = Global.seasonalEventCoinRewarded.ToString();
            seasonalEventRewardGemText.text = Global.seasonalEventGemRewarded.ToString();
        }
    }
    /// <summary>
    /// Sorting order 53 draws the popup above canvases with a lower order.
    /// </summary>
    public void EnableChallangeRewardPopup()
    {
        if (Global.isChallangeCompleted[Global.cityID])
        {
            challengeRewardPopup.transform.parent.gameObject.SetActive(true);
            challengeRewardPopup.SetActive(true);
            challengeRewardPopup.GetComponent<Canvas>().sortingOrder = 53;
            productObjects.SetActive(true);
            challengeRewardCoinText.text = (Global.challengeCoinRewarded[Global.cityID] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
            challengeRewardGemText.text = (Global.challengeGemRewarded[Global.cityID] * Global.carnivalChallengeRewardMultipierInPercent).ToString();

        }
    }

    /// <summary>
    /// Clearing IsSeasonalEventClicked makes the next OnEnter show the regular map. The popup
    /// closes 0.5 s later through Invoke, which also switches to city selection.
    /// </summary>
    public void ClaimSeasonalReward()
    {
		try {
			if (Global.isSeasonalEventCompleted) {
                SeasonalEventManager.IsSeasonalEventClicked = 0;
				SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

				if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
					CitySelectionState.instance.stats.challangestatScreen.SetActive (false);
					FacebookManager.instance.SetCityFriendsUI ();
				}
					
				Global.IsChallengeTimerStarted = false;

				Invoke ("DisableSeasonalRewardPopup", 0.5f);

			}
		} catch (Exception) {
		}
    }
    public void ClaimChallangeReward()
    {
        try
        {
            if (Global.isChallangeCompleted[Global.cityID])
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                // The player leaves the challenge-mode push topics once the reward is claimed.
                TopicsManager.GetInstance().UnsubscribeToTopic(new[] { "challenge_mode_engagers", "challenge_mode_slackers", "challenge_mode_avoiders", "challenge_mode_last_day_engagers", "challenge_mode_last_day_slackers" });

                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    CitySelectionState.instance.stats.challangestatScreen.SetActive(false);
                    CitySelectionState.instance.cities[Global.cityID].challangeImage.SetActive(false);
                   

                    FacebookManager.instance.SetCityFriendsUI();
                    CitySelectionState.instance.cities[Global.cityID].totalLevelsText.transform.parent.transform.gameObject.SetActive(true);
                }
                Global.IsChallengeTimerStarted = false;

                Invoke("DisableChallangeRewardPopup", 0.5f);

           
            }
        }
        catch (Exception)
        {
        }
    }

    public void CallChallengeParticleCoroutine()
    {
        StartCoroutine(EnableChallengeCompletedParticle());
    }
    public void CallSeasonalEventParticleCoroutine()
    {
        StartCoroutine(EnableSeasonalEventCompletedParticle());
    }

    /// <summary>
    /// Waits 0.5 s, plays 3 s of fireworks, then opens the reward popup. Setting playParticleOnce
    /// stops OnEnter from starting it again.
    /// </summary>
    IEnumerator EnableSeasonalEventCompletedParticle()
    {
        yield return new WaitForSeconds(0.5f);
        if (Global.isSeasonalEventCompleted)
        {
            challengeCompletedParticle.transform.parent.gameObject.SetActive(true);
            challengeCompletedParticle.gameObject.SetActive(true);
            challengeCompletedParticle.Play();
            playParticleOnce = true;
            SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
            yield return new WaitForSeconds(3f);
            challengeCompletedParticle.Stop();
            challengeCompletedParticle.transform.parent.gameObject.SetActive(false);
            challengeCompletedParticle.gameObject.SetActive(false);
            EnableSeasonalEventRewardPopup();
        }
        
    }
    
     IEnumerator EnableChallengeCompletedParticle()
    {
        yield return new WaitForSeconds(0.5f);
        if (Global.isChallangeCompleted[Global.cityID])
        {
            challengeCompletedParticle.transform.parent.gameObject.SetActive(true);
            challengeCompletedParticle.gameObject.SetActive(true);
            SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
            challengeCompletedParticle.Play();
            playParticleOnce = true;

            yield return new WaitForSeconds(3f);

            challengeCompletedParticle.Stop();
            challengeCompletedParticle.transform.parent.gameObject.SetActive(false);
            challengeCompletedParticle.gameObject.SetActive(false);
            EnableChallangeRewardPopup();
            
        }
    }

    void SetFriendPictures()
    {
    }

    /// <summary>
    /// Random.Range with ints never returns max. textID is cleared once it holds max values.
    /// </summary>
    int GetRandomNo(int min, int max)
    {
        int val = UnityEngine.Random.Range(min, max);
        if (!textID.Contains(val))
        {
            textID.Add(val);
        }
        else
        {
            if (textID.Count == max)
            {
                textID.Clear();
            }
            GetRandomNo(0, max);
        }
        return val;
    }

    void SetFriendUI()
    {
    }

    /// <summary>
    /// friendIndexInLevel 2 moves index down by 2, and 0 moves it up by 2, so those two positions
    /// swap while 1 stays. For example, index 6 with 0 becomes 8, and index 8 with 2 becomes 6. WWW
    /// is obsolete; warning 618 is disabled at the top of the file for it.
    /// </summary>
    public IEnumerator ConverUrlToTexture(string url, int index, int levelReached, int friendIndexInLevel, string name)
    {
        WWW www = new WWW(url);
        yield return www;

        if (friendIndexInLevel == 2)
        {
            index = index - 2;
        }
        else if (friendIndexInLevel == 0)
        {
            index = index + 2;
        }

        fbFriendUI.name[index].text = name;
        fbFriendUI.profilePics[index].transform.parent.gameObject.SetActive(true);
        fbFriendUI.profilePics[index].gameObject.SetActive(true);
        fbFriendUI.profilePics[index].texture = www.texture;
    }

    /// <summary>
    /// Places a call-out with the item's sprite on each level where an item unlocks and that level
    /// is still ahead of the player.
    /// </summary>
    public void SetItemUnlockUI(int cityID)
    {
        // This counts levels cleared, since any star count from 1 to 3 adds one.
        int noOfStarsEarned = 0;
        int index = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
        for (int i = index; i < index + Global.totalLevelsPerCity[Global.cityID]; i++)
        {
            switch (Global.starsAchievedPerLevel[i])
            {
                case 3:
                case 2:
                case 1:
                    noOfStarsEarned++;
                    break;

                default:
                    break;
            }
        }
        int[] levelArray = new int[6];

        // Each case sets the level numbers where that city's items unlock. It then loads their
        // sprites by name from this city's Game.spriteDict when present; a missing name keeps the
        // sprite already in itemSprites. The per-index scale and rotation values are layout values
        // for that city's images. Cases 0 and 1 load no sprites, and case 6 copies itemSprites
        // straight into the images.
        switch (cityID)
        {
            case 0:
                levelArray = new int[] { 4, 8, 11, 12, 18,22};
                itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1.4f, 1f);
                itemUnlockDetails.itemUnlockImage[0].rectTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
                break;

            case 1:
                levelArray = new int[] { 5, 9, 13, 15, 20,23};
                break;

            case 2:
                levelArray = new int[] { 6, 9, 16, 22, 23,25};
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        if (i == 0)
                        {
                            itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1f, 1f);
                            itemUnlockDetails.itemUnlockImage[0].rectTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                }
                break;

            case 3:
                levelArray = new int[] { 4, 7, 12, 18, 24,25, 29 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        if (i == 0)
                        {
                            itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1.4f, 1f);
                            itemUnlockDetails.itemUnlockImage[0].rectTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        if (i == 6)
                        {
                            itemUnlockDetails.itemUnlockImage[6].rectTransform.localScale = new Vector3(1f, 1f, 1f);
                            itemUnlockDetails.itemUnlockImage[6].rectTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                }
                break;

            case 4:
                levelArray = new int[] { 4, 7, 11, 16, 21,37 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        if (i == 0)
                        {
                            itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1f, 1f);
                            itemUnlockDetails.itemUnlockImage[0].rectTransform.localEulerAngles = new Vector3(0f, 0f, -26f);
                        }
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                }
                break;

            case 5:
                levelArray = new int[] { 5, 8, 18, 26, 31,34 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        if (i == 0)
                        {
                            itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1f, 1f, 1f);
                        }
                        else if (i == 5)
                        {
                            itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(0.65f, 1f, 1f);
                        }
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                }
                break;

            case 6:
                levelArray = new int[] { 3, 5, 7, 9, 11, 15, 17, 20, 22, 27,30 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (i == 0)
                    {
                        itemUnlockDetails.itemUnlockImage[i].transform.localScale = new Vector3(1f, 1f, 1f);
                    }
                    if (i == 5)
                    {
                        itemUnlockDetails.itemUnlockImage[i].transform.localScale = new Vector3(1f, .7f, 1f);
                    }
                    itemUnlockDetails.itemUnlockImage[i].sprite = itemUnlockDetails.itemSprites[i];
                }
                break;

            case 7:
                levelArray = new int[] { 4, 6, 16, 26, 28,30 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        if (i == 0)
                        {
                            itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1f, 1f);
                            itemUnlockDetails.itemUnlockImage[0].rectTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        }
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                }
                break;

            case 8:
                levelArray = new int[] { 3, 5, 7, 10, 15, 18, 22, 25, 34 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (i == 0)
                    {
                        itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1f, 1f);
                    }
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                }
                break;

            case 9:
                levelArray = new int[] { 3, 5, 7, 12, 17, 20, 23, 27, 28, 35 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                    if (i == 0 || i == 3 || i==7)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1f, 1f, 1f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -17f);
                    }
                    if (i == 5)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1f, 1f, 1f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -45f);
                    }
                }
                break;

            case 10:
                levelArray = new int[] { 3, 5, 7, 10, 13, 15, 18, 20, 23, 27, 28, 30 };
                itemUnlockDetails.itemUnlockImage[10].rectTransform.localScale = new Vector3(1.34f, 1.34f, 1.34f);
                itemUnlockDetails.itemUnlockImage[10].rectTransform.localEulerAngles = new Vector3(0f, -7f, -17.5f);
                itemUnlockDetails.itemUnlockImage[5].rectTransform.localEulerAngles = new Vector3(0f, 0f, -30f);
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = Vector3.one;
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                }
                break;

            case 11:
                levelArray = new int[] { 3, 6, 8, 9, 13,  18 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = Vector3.one;

                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                    if (i == 1)
                    {
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -7.43f);
                    }
                    if (i == 2)
                    {
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, 12f);
                    }
                    if (i == 3)
                    {
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(26f, -15f, -1f);
                    }
                    if (i == 4)
                    {
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -20.5f);
                    }
                    if (i == 5)
                    {
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -26.61f);
                    }
                }
                break;

            case 12:
                levelArray = new int[] { 3, 5, 7, 12,19, 25, 28,30 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                    if (i == 0)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.12f, 1.12f, 1.12f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -15.026f);
                    }
                    if (i == 1)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.08f, 1.08f, 1.08f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, 4.629f);
                    }
                    if (i == 2)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.26f, 1.26f, 1.26f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, 10f);
                    }
                    if (i == 3)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.28f, 1.28f, 1.28f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -2f);
                    }
                    if (i == 4)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.08f, 1.08f, 1.08f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -4.629f);
                    }
                    if (i == 5)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -32f);
                    }
                    if (i == 6)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
                    }
                    if (i == 7)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.16f, 1.16f, 1.16f);
                    }
                }
                break;

            case 13:
                levelArray = new int[] { 3, 7, 10, 13, 17, 20, 24, 28,30 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                    if (i == 1)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -14f);
                    }
                    if (i == 2)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    }
                    if (i == 3)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -13f);
                    }
                    if (i == 4)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.12f, 1.12f, 1.12f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, -13f);
                    }
                    if (i == 5)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.18f, 1.18f, 1.18f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, 0f);
                    }
                    if (i == 6)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(0.92f, 0.92f, 0.92f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, 0f);
                    }
                    if (i == 7)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(0, 0, 0f);
                    }
                    if (i == 8)
                    {
                        itemUnlockDetails.itemUnlockImage[i].rectTransform.localScale = new Vector3(-1.12f, 1.15f, 1f);
                        itemUnlockDetails.itemUnlockImage[i].transform.localRotation = Quaternion.Euler(20f, -38f, -1.2f);
                    }
                }
                break;

            case 14:
                levelArray = new int[] { 6, 9, 12, 15, 16, 18 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                }
                break;
            case 15:
                levelArray = new int[] { 3, 5, 9, 11, 15, 18, 20, 27, 30 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                }
                break;
            case 16:
                levelArray = new int[] { 3, 7, 10, 14, 18, 22, 27 };
                for (int i = 0; i < itemUnlockDetails.itemSpritesName.Length; i++)
                {
                    if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[i]))
                    {
                        itemUnlockDetails.itemSprites[i] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[i]];
                    }
                }
                break;
        }


        // A marker shows above a level while noOfStarsEarned + 1 is less than that level number.
        // noOfStarsEarned counts levels with at least one star, not stars. Example: 7 cleared
        // levels make level 8 the next to play. Markers at level 9 and above stay; a marker at
        // level 8 is hidden.
        for (int i = 0; i < levelArray.Length; i++)
        {
            if (noOfStarsEarned + 1 < levelArray[i])
            {
                itemUnlockDetails.itemUnlockParent[i].gameObject.SetActive(true);

                // levelArray holds one-based level numbers, so levelArray[i] - 1 is the offset
                // into levelButtons. itemUnlockParent, itemUnlockImage and itemSprites need at
                // least levelArray.Length entries. The zero z scale flattens only depth.
                itemUnlockDetails.itemUnlockParent[i].SetParent(levelButtons[levelArray[i] - 1].transform);
                itemUnlockDetails.itemUnlockParent[i].localPosition = new Vector3(40f, 50f, itemUnlockDetails.itemUnlockParent[i].localPosition.z);
                itemUnlockDetails.itemUnlockParent[i].localScale = new Vector3(1f, 1f, 0f);
                itemUnlockDetails.itemUnlockImage[i].sprite = itemUnlockDetails.itemSprites[i];
                itemUnlockDetails.itemUnlockImage[i].preserveAspect = true;
            }
            else
            {
                itemUnlockDetails.itemUnlockParent[i].gameObject.SetActive(false);
            }
        }

        // After the generic pass, some cities swap one marker's background to the auto-cooker
        // call-out. They also hide the marker of an item already unlocked (a non-zero flag). That
        // marker is counted from the end of levelArray; for example, city 3's Length - 2 is the
        // sixth of seven entries, level 25.
        if(cityID == 0)
        {
            Image callOut = itemUnlockDetails.itemUnlockParent[4].GetComponent<Image>();
            callOut.sprite = autoCookerCallOutImg;
            if (Global.IsSpecialItem_2_Unlocked != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length-1].gameObject.SetActive(false);
            }
        }

        if (cityID == 1)
        {
            if (Global.ChocolateTruffleUnlocked != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 3].gameObject.SetActive(false);
            }
        }

        if (cityID == 2)
        {
            Image callOut = itemUnlockDetails.itemUnlockParent[3].GetComponent<Image>();
            callOut.sprite = autoCookerCallOutImg;
            if (Global.ChurrosUnlocked != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }

        if (cityID == 3)
        {
            if (Global.DonutUnlocked != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 2].gameObject.SetActive(false);
            }
        }

        if (cityID == 4)
        {
            if (Global.CookiesUnlocked != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }
        if (cityID == 5)
        {
            Image callOut = itemUnlockDetails.itemUnlockParent[4].GetComponent<Image>();
            callOut.sprite = autoCookerCallOutImg;
            if (Global.AsianPuddingUnlocked != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }

        if (cityID == 6)
        {
            if (Global.BBQKeyLimePieUnlock != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }

        if (cityID == 7)
        {
            Image callOut = itemUnlockDetails.itemUnlockParent[4].GetComponent<Image>();
            callOut.sprite = autoCookerCallOutImg;
            if (Global.BreakfastDanishPastryUnlock != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }
        if (cityID == 8)
        {
            if (Global.CupCakeUnlocked != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }

        if (cityID == 9)
        {
            Image callOut = itemUnlockDetails.itemUnlockParent[8].GetComponent<Image>();
            callOut.sprite = autoCookerCallOutImg;
            if (Global.CakePopUnlock != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
            itemUnlockDetails.itemUnlockParent[8].GetComponent<RectTransform>().sizeDelta = new Vector2(72f, 60f);
            itemUnlockDetails.itemUnlockParent[5].localPosition = new Vector3(57f, 27f, 0f);
        }

        if (cityID == 10)
        {
            Image callOut = itemUnlockDetails.itemUnlockParent[10].GetComponent<Image>();
            callOut.sprite = autoCookerCallOutImg;
            if (Global.BubbleTeaFortuneCookiesUnlock != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
            itemUnlockDetails.itemUnlockParent[3].localPosition = new Vector3(55f, 25f, 0f);
            itemUnlockDetails.itemUnlockParent[7].localPosition = new Vector3(55f, 25f, 0f);
        }

        if (cityID == 11)
        {
            if (Global.FishAndChipsCherryTratUnlock != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }

        if (cityID == 12)
        {
            if (Global.AlpineBlackForestCakeUnlocked != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }
        if (cityID == 13)
        {
            Image callOut = itemUnlockDetails.itemUnlockParent[8].GetComponent<Image>();
            callOut.sprite = autoCookerCallOutImg;
            if ((Global.isAutoCookerUnlockedForTapas))
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }

        if (cityID == 14)
        {
            Image callOut = itemUnlockDetails.itemUnlockParent[4].GetComponent<Image>();
            callOut.sprite = autoCookerCallOutImg;
            if (Global.TessaractChurrosUnlocked != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }

        if (cityID == 15)
        {
            Image callOut = itemUnlockDetails.itemUnlockParent[5].GetComponent<Image>();
            callOut.sprite = autoCookerCallOutImg;
            if (Global.RamenMochiUnlock != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }
        if (cityID == 16)
        {
            if (Global.TacoFlanUnlocked != 0)
            {
                itemUnlockDetails.itemUnlockParent[levelArray.Length - 1].gameObject.SetActive(false);
            }
        }
        SetUnlockImagePosition();
    }

    void SetUnlockImagePosition()
    {
        for (int i = 0; i < itemUnlockDetails.itemUnlockImageXYPos.Length; i++)
        {
            itemUnlockDetails.itemUnlockImage[i].GetComponent<RectTransform>().localPosition = new Vector2(itemUnlockDetails.itemUnlockImageXYPos[i].x, itemUnlockDetails.itemUnlockImageXYPos[i].y);
            itemUnlockDetails.itemUnlockImage[i].GetComponent<RectTransform>().sizeDelta = new Vector2(itemUnlockDetails.itemUnlockImageHeightWidth[i].x, itemUnlockDetails.itemUnlockImageHeightWidth[i].y);
        }
    }

    /// <summary>
    /// Accepts only levels 0 to 39 and adds a player to a level's list at most once.
    /// </summary>
    void SortPlayerListAccordingToLevelReached(int levelReached, PlayerFbData playerFBData)
    {
        if (levelReached >= 0 && levelReached < 40 && !CareerState.levelPlayerList[levelReached].Contains(playerFBData))
        {
            CareerState.levelPlayerList[levelReached].Add(playerFBData);
        }
    }
    /// <summary>
    /// Ticks every 0.1 s and counts down 8 hours from the stored start time, writing days, hours
    /// and minutes. For example, 7 h 59 m left shows "0d:7h:59m". Clearing the start string ends
    /// the loop.
    /// </summary>
    IEnumerator LocationDiscountTimer()
    {
        while (!String.IsNullOrEmpty(Global.LocationDiscountStartTimeNew))
        {
            yield return new WaitForSeconds(0.1f);
            DateTime expiryTime = Convert.ToDateTime(Global.LocationDiscountStartTimeNew).AddHours(8f);
            TimeSpan remaingTime = expiryTime - DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            String timeRemaining = day + "d:" + hour + "h:" + min + "m";
            locationDiscountPopUpTimer.text = timeRemaining;
            if (hour <= 0 && min <= 0 && sec <= 0)
            {
                Global.LocationDiscountStartTimeNew = "";
            }
        }
    }

   
    /// <summary>
    /// Only hides offer buttons; the challenge one is used when the challenge map is active.
    /// Nothing here shows them.
    /// </summary>
    public void EnableOfferButton()
    {
        if (!SessionHandler.instance.IsOfferAvailable() || !MenuSystem.CheckInternetConnection())
        {
            if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
            {
                offerChallengeButton.SetActive(false);
            }
            else
            {
                offerButton.SetActive(false);
            }
        }
    }
    public void OnTap30LevelToolTip()
    {
        gems30.SetActive(true);
        gems30.GetComponent<Animator>().Rebind();
    }

    /// <summary>
    /// Removes the handler if the component is destroyed while still subscribed.
    /// </summary>
    public void OnDestroy()
    {
        DailyQuestManager.showQuestUIOnRefresh -= ShowQuestUIOnRefresh;
    }

    /// <summary>
    /// Clears the refresh flag first, so a later OnEnter does not schedule this again. It opens the
    /// quest UI only while it is closed and the general quest onboarding is done.
    /// </summary>
    public void ShowQuestUIOnRefresh()
    {
        DailyQuestManager.isShowDailyQuestUIOnRefresh = false;
        
        if(DailyQuestUIHandler.Instance && !DailyQuestUIHandler.Instance.isUIActive && Global.isDailyQuestGeneralOnBoardingDone)
            DailyQuestUIHandler.Instance.OnClickShowUIButton();
    }
}
