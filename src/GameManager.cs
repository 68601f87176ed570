using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Playblazer;

/// <summary>
/// Drives one level from the shared menu update. It counts down the timer, scores coins against the
/// level targets, and decides between the booster popup and the result screen. It then pays the
/// coins into TC and opens LevelResultState.
/// </summary>
public class GameManager : MonoBehaviour {

    public bool allCustDone = false;
    public GameObject[] customersObj;
    public CustomerSpriteHandler[] customerSpriteHandler;
    public LevelResultState levelResultState;
    public float levelTimeCounter = 0;
    public Image progressBar;
    public GameObject[] goldStar;
    public GameObject goldTicketDisable;
    public GameObject goldTicketEnable;
    public GameObject[] coins;
    public bool isInterruptable = true;
    public List<CustomerDetail> currentCustomerDetails;
    public Text totalCustomerRemainingLabel;
    public Text remainingTimeLabel;
    public Text currentEarnLabel;

    private bool[] isStarSoundPlayed = new bool[3];
    public static int coinsCollected;
    public static int levelNumber;
    public static int challangeLevelNumber;
    public static int seasonalEventLevelNumber;
    public static int coinsLost;
    public int totalCustomerRemaining;
    public float timeRemaining;
    private int preCoinsCollected;
    public int customersWentForShowResult;
    public int noOfGoldAchieved;
    public static bool canGoInside = true;

    /// <summary>
    /// Coin balance stored twice: shuffled in PlayerPrefs under "TC", and encrypted in
    /// AESEncryption.SGD1. While SGD1 is empty, the stored value is returned without any
    /// cross-check.
    /// </summary>
    public static int TC
    {
        get
        {
            // register hack for mod player
            if(string.IsNullOrEmpty(AESEncryption.SGD1))
                return Global.GetSecureInt ("TC", 0);
            // If both copies agree, the value is returned. Otherwise isModPlayer is set and the
            // balance reads as 0. int.Parse throws if the decrypted text is not an integer.
            int hack = Global.GetSecureInt ("TC", 0);
            int current = int.Parse(AESEncryption.DecryptString(AESEncryption.SGD1));
            if (hack == current) {
                return current;
            }
            AESEncryption.isModPlayer = true;
            return 0;
        }

        set
        {
            // The cloud-save key list is touched only when the value actually changes. Key -1 and
            // the current cityID are each added at most once.
            int current = Global.GetSecureInt ("TC", 0);
            if (current != value) {
                if (!Global.listOfKeysToBePushedtoCloud.Contains (-1)) {
                    Global.listOfKeysToBePushedtoCloud.Add (-1);
                }
                if (!Global.listOfKeysToBePushedtoCloud.Contains (Global.cityID)) {
                    Global.listOfKeysToBePushedtoCloud.Add (Global.cityID);
                }
                Global.SaveCloudSaveList ();
            }
            // Both copies are rewritten on every set, even an unchanged one, so the getter's
            // comparison matches right after a write.
            AESEncryption.SGD1 = AESEncryption.EncryptString (value.ToString ());
            PlayerPrefs.SetInt ("TC", Global.Shuffle (value));
        }
    }

    /// <summary>
    /// Same two-copy scheme as TC, using the "TG" key and AESEncryption.SGD2.
    /// </summary>
    public static int TG
    {
        get
        {
            // register hack for mod player
            if(string.IsNullOrEmpty(AESEncryption.SGD2))
                return Global.GetSecureInt ("TG", 0);
            int hack = Global.GetSecureInt ("TG", 0);
            int current = int.Parse(AESEncryption.DecryptString(AESEncryption.SGD2));
            if (hack == current) {
                return current;
            }
            AESEncryption.isModPlayer = true;
            return 0;
        }

        set
        {
            int current = Global.GetSecureInt ("TG", 0);
            if (current != value) {
                if (!Global.listOfKeysToBePushedtoCloud.Contains (-1)) {
                    Global.listOfKeysToBePushedtoCloud.Add (-1);
                }
                if (!Global.listOfKeysToBePushedtoCloud.Contains (Global.cityID)) {
                    Global.listOfKeysToBePushedtoCloud.Add (Global.cityID);
                }
                Global.SaveCloudSaveList ();
            }
            AESEncryption.SGD2 = AESEncryption.EncryptString (value.ToString ());
            PlayerPrefs.SetInt ("TG", Global.Shuffle (value));
        }
    }

	/// <summary>
	/// Same two-copy scheme as TC, using the "TB" key and AESEncryption.SGD3. A change is pushed
	/// through PBManager.instance.SaveBoosterData instead of the cloud key list.
	/// </summary>
	public static int TB
	{
		get
		{
            // register hack for mod player
            if(string.IsNullOrEmpty(AESEncryption.SGD3))
                return Global.GetSecureInt ("TB", 0);
            int hack = Global.GetSecureInt ("TB", 0);
            int current = int.Parse(AESEncryption.DecryptString(AESEncryption.SGD3));
            if (hack == current) {
                return current;
            }
            AESEncryption.isModPlayer = true;
            return 0;
		}

		set
		{
            int current = Global.GetSecureInt ("TB", 0);
            if (current != value) {
                // save booster and current set to cloud list
                PBManager.instance.SaveBoosterData (value, true);
            }
            AESEncryption.SGD3 = AESEncryption.EncryptString (value.ToString ());
			PlayerPrefs.SetInt ("TB", Global.Shuffle (value));
		}
	}

    private static GameManager _instance;
    /// <summary>
    /// Found lazily in the scene if Awake has not run yet. Awake keeps the first instance and never
    /// replaces it.
    /// </summary>
    public static GameManager instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<GameManager>();
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null)
            _instance = this;
    }

    /// <summary>
    /// Needs a GameManager in the scene, since instance would otherwise be null.
    /// </summary>
    public static void UpdateTextOnLevelLoad()
    {
        instance.totalCustomerRemainingLabel.text = LevelData.maxCustomer.ToString();
    }

    void OnEnable()
    {
        // Ticks from MenuSystem.OnUpdate rather than Unity's Update, and is unsubscribed on
        // disable so a disabled manager stops ticking.
        MenuSystem.OnUpdate += GameManagerUpdate;
    }

    void OnDisable()
    {
        MenuSystem.OnUpdate -= GameManagerUpdate;
    }

    // Use this for initialization
    void Start()
    {
        // The static fields outlive scene loads, so coinsCollected and canGoInside have to be
        // reset for each new level.
        ResetCoinLabel();
        coinsCollected = 0;
        canGoInside = true;
        isInterruptable = true;

        currentCustomerDetails = new List<CustomerDetail>();

        // customerSpriteHandler needs at least as many entries as customersObj. Inactive children
        // are included so hidden sprites get re-layered too.
        for (int i = 0; i < customersObj.Length; i++)
        {
            SpriteRenderer[] allSprites = customersObj[i].GetComponentsInChildren<SpriteRenderer>(true);
            customerSpriteHandler[i].sprites = allSprites;
        }

        for (int i = 0; i < isStarSoundPlayed.Length; i++)
        {
            isStarSoundPlayed[i] = false;
        }

        SetBoosterStatusOnStart ();

        if(DailyQuestManager.Instance)
            DailyQuestManager.Instance.ClearContinuousLevelArray(levelNumber);
    }

    /// <summary>
    /// Runs every frame while subscribed. The level counter uses unscaled time, so it keeps running
    /// when timeScale is 0, except on the result screen.
    /// </summary>
    void GameManagerUpdate()
    {
        if (MenuSystem.instance.CurrentStateID != StateID.LevelResultState)
        {
            levelTimeCounter += Time.unscaledDeltaTime;
        }
        if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
        {
            if (canGoInside)
            {
                // timeRemaining freezes once canGoInside is cleared. The label shows only
                // non-negative values; for example, 125.7 s becomes 125, shown as "02:05".
                timeRemaining = LevelData.levelTimer - CustomerHandler.instance.time;
                if (timeRemaining >= 0)
                {
                    int minutes = ((int)timeRemaining) / 60;
                    int secs = ((int)timeRemaining) % 60;
                    remainingTimeLabel.text = string.Format("{0:00}:{1:00}", minutes, secs);
                }
            }
            // On the demo level, once time is out and all customers are done, the result hand hint
            // is shown. The onBoardingPlaying flag keeps it from being shown again every frame.
            if (ServerDataHandler.OpenDemoLevel && timeRemaining < 0 && allCustDone && !OnBoarding.instance.onBoardingPlaying)
            {
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.LevelResultHandOnBoarding);
                OnBoarding.instance.onBoardingPlaying = true;
            }

            if (canGoInside)
            {
                // A null result keeps the previous list.
                if (CustomerHandler.instance.GetCustomerToBeCome() != null)
                {
                    currentCustomerDetails = CustomerHandler.instance.GetCustomerToBeCome();
                }
            }

            // A customer counts as finished when it has paid, timed out or been served. If it
            // ordered a special item, that item must also have been served or timed out.
            int customerRemained = 0;
            totalCustomerRemaining = LevelData.maxCustomer;

            for (int i = 0; i < CustomerHandler.instance.customerDetailsForTotal.Count; i++)
            {
                CustomerDetail detail = CustomerHandler.instance.customerDetails[i];

                if (detail.IsSpawned)
                    totalCustomerRemaining--;

                if (detail.IsCoinCollected || detail.IsWaitingTimeOver || detail.IsServed)
                {
                    if (!detail.IsOrderedSpecialItem || (detail.IsOrderedSpecialItem && (detail.IsServedSpecialItem || detail.IsWaitingTimeOverForSpecialItem)))
                        customerRemained++;
                }
            }

            totalCustomerRemainingLabel.text = totalCustomerRemaining.ToString();

            // Lost coins are applied once and then cleared. Both totals are floored at 0; for
            // example, 30 collected with 10 in tips and 15 lost gives 15 and 0.
            if (coinsLost > 0)
            {
                Global.tipEarnedInCurrentLevel -= coinsLost;
                coinsCollected -= coinsLost;
                coinsLost = 0;
                if (coinsCollected < 0)
                {
                    coinsCollected = 0;
                }
                if (Global.tipEarnedInCurrentLevel < 0)
                {
                    Global.tipEarnedInCurrentLevel = 0;
                }
            }

            // preCoinsCollected is updated only when the progress bar reaches its target. So this
            // branch keeps running each frame until the fill animation finishes, not just once per
            // change.
            if (preCoinsCollected != coinsCollected)
            {
                // && binds tighter than ||, so this means (challenge unlocked, enabled and the
                // play button not clicked) or (seasonal event running and clicked). The same test
                // chooses the result path in ShowResultSreen.
                if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked || SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
                {
                    UpdateChallengeCoins(coinsCollected);
                }
                else
                {
                    UpdateCoins(coinsCollected);
                }
			}
        
            currentEarnLabel.text = coinsCollected.ToString();

            currentEarnLabel.text = coinsCollected.ToString();
            customersWentForShowResult = customerRemained;
			// The level ends when every customer is finished or the timer goes negative. Both
			// branches clear canGoInside (ShowResultSreen does so except on the demo level), so
			// payout starts only once.
			if (customerRemained == CustomerHandler.instance.customerDetails.Count || (timeRemaining < 0)) 
			{
                if (canGoInside)
                {
                    // Coins owed by served customers who have not paid yet are counted, so the
                    // booster is not offered when the pending coins already reach the gold target.
                    int remainingCoin = CustomerHandler.instance.CoinAmountForServedCustomerWhoDidNotPaid();
                    int levelEarning = coinsCollected + remainingCoin;
                    int target = 0; // 0 = gold 1 = platinum
                    // The booster is offered only when the timer ran out, not when every customer
                    // left early.
                    if ((Global.isBoosterEnabledForUser) && timeRemaining <= 0 && levelEarning < LevelData.levelTarget[target] && !ServerDataHandler.OpenDemoLevel)
                    {
                        // time is 0 and earning is less then target
                        // enable booster pop up
                        canGoInside = false;
                        BoostUIHandler.instance.EnableBoostPopUp();
                    }
                    else
                    {
                        ShowResultSreen(customerRemained);
                    }
                }
			}
        }
    }

	/// <summary>
	/// When not every customer has finished, each active customer who is still waiting is sent to
	/// its leaving target. Pending special items are destroyed. Then the normal or challenge payout
	/// is started.
	/// </summary>
	public void ShowResultSreen(int customersWent)
	{
		if (customersWent != CustomerHandler.instance.customerDetails.Count) 
		{
			for (int i = 0; i < CustomerHandler.instance.Customers.Length; i++) 
			{
                MoveCustomer moveCustomerScript = CustomerHandler.instance.Customers [i].GetComponent<MoveCustomer>();

                if (CustomerHandler.instance.Customers[i].GetComponent<MoveCustomer>().enabled)
                {
                    if (moveCustomerScript.customerDetail[0].IsOrdered && moveCustomerScript.customerDetail[0].IsSpawned && !moveCustomerScript.customerDetail[0].IsServed && !moveCustomerScript.customerDetail[0].IsWaitingTimeOver)
                    {
                        // The sprites are reset to the default layer for this customer number
                        // before it walks out.
                        for (int x = 0; x < customerSpriteHandler[moveCustomerScript.customerNumber].sprites.Length; x++)
                        {
                            customerSpriteHandler[moveCustomerScript.customerNumber].sprites[x].sortingLayerName = Global.defaultCharacterLayer[moveCustomerScript.customerNumber];
                        }
                        moveCustomerScript.isGoing = true;
                        moveCustomerScript.target = moveCustomerScript.customerGoingTarget[1];

                        int id = moveCustomerScript.customerDetail[0].Id;

                        // The same id indexes both lists. The full waiting time minus the time
                        // left gives the delay; for example, 20 minus 5 gives 15. Items served is
                        // the original count minus the count still open, so 3 ordered with 1 open
                        // gives 2. Each leaving customer overwrites these globals, so only the
                        // last one remains.
                        Global.delayInDelivery = CustomerHandler.instance.customerDetailsForTotal[id].WaitingTime - CustomerHandler.instance.customerDetails[id].WaitingTime;
                        Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[id].NumberOfItemOrdered;
                        Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal[id].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[id].NumberOfItemOrdered;
                    }
                    else if (moveCustomerScript.customerDetail[0].IsOrdered && moveCustomerScript.customerDetail[0].IsSpawned && moveCustomerScript.customerDetail[0].IsServed && moveCustomerScript.customerDetail[0].IsOrderedSpecialItem && !moveCustomerScript.customerDetail[0].IsServedSpecialItem)
                    {
                        moveCustomerScript.DestroySpecialItem();
                    }
                    else if (moveCustomerScript.customerDetail[0].IsSpawned && moveCustomerScript.customerDetail[0].IsOrderedSpecialItem && !moveCustomerScript.customerDetail[0].IsServedSpecialItem)
                    {
                        moveCustomerScript.DestroySpecialItem();
                    }
                }
			}
		}

        // On the demo level canGoInside stays true, so the update loop keeps running for the
        // onboarding hint.
        if (!ServerDataHandler.OpenDemoLevel)
        {
            canGoInside = false;
        }

        if (Global.cityID == (int)CityIDs.maxicon_city)
        {
            MissionSystemManager.instance.CheckMissions();            
        }

        if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked || SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
        {
            StartCoroutine(EnableChallangeResultScreen());
        }else if (ServerDataHandler.OpenDemoLevel)
        {
            // The demo level pays nothing; it only marks all customers as done.
            allCustDone = true;
        }
        else
        {
            StartCoroutine(EnableResultScreen());
        }
    }

    void SetBoosterStatusOnStart()
    {
        if (Global.isBoosterDataAvailableInPB)
        {
            Global.isBoosterEnabledForUser = true;
        }
        else
        {
            Global.isBoosterEnabledForUser = false;
        }
    }

    /// <summary>
    /// Pays out a normal level. It waits one second, collects any coins left on the counters, works
    /// out the progression bonus, adds everything to TC, sends analytics and achievements, and
    /// opens the result state three seconds later.
    /// </summary>
    IEnumerator EnableResultScreen()
    {
        yield return new WaitForSeconds(1.0f);

        if (Global.cityID == (int)CityIDs.sandwich_city)
        {
            MissionSystemManager.instance.CheckMissionForEmptyGrill();
        }

        bool playCoinCollectSound = false;
        // if any on them still collected update the amount
        for (int i = 0; i < coins.Length; i++)
        {
            // Each uncollected coin is added along with its XP. It is then zeroed, given placeID
            // -1 and hidden, so it cannot be counted twice.
            if (coins[i].activeSelf)
            {
                playCoinCollectSound = true;
                coinsCollected += coins[i].GetComponent<CoinValue>().amount;
                PlayerExperience.PX += coins[i].GetComponent<CoinValue>().XP;
                Global.totalXPEarned += coins[i].GetComponent<CoinValue>().XP;
                UpdateCoins(coinsCollected);
                coins[i].GetComponent<CoinValue>().amount = 0;
                coins[i].GetComponent<CoinValue>().XP = 0;
                coins[i].GetComponent<CoinValue>().placeID = -1;
                coins[i].SetActive(false);
                if (coins[i].transform.parent != null)
                {
                    coins[i].transform.parent.gameObject.SetActive(false);
                }
            }
        }
        // The pick-up sound plays once, however many coins were swept up.
        if (playCoinCollectSound)
        {
            playCoinCollectSound = false;
            SoundManager.instance.PlaySFX(SoundState.SFX_COIN_PICK);
        }

        switch (Global.cityID)
        {
            case (int)CityIDs.burger_city:
                KitchenManager.instance.DisableAllParticles();
                break;
            case (int)CityIDs.pizza_city:
                PizzaKitchenManager.instance.DisableAllParticles();
                break;
            case (int)CityIDs.sandwich_city:
                SandwichKitchenManager.instance.ResetItemBack();
                break;
        }

        currentEarnLabel.text = coinsCollected.ToString();

        // Start of this city's slice of starsAchievedPerLevel; for example, city 2 with 45 levels
        // per city starts at index 90.
        int levelStartIndex = (Global.cityID) * (Global.totalLevelsPerCity[(int)Global.cityID]);
        int levelIndex = 0;

        // The bonus index is rebuilt from scratch. Walking the starred levels in order, it
        // advances each time a level number equals the next Global.bonusLevel entry, which assumes
        // those entries are in ascending order.
        Global.bonusLevelIndexPerCity[Global.cityID] = 0;

        int starIndex = 0;
        int bonusLevelIndexAdjuster = 0;

        for (int i = levelStartIndex; i < levelStartIndex + Global.totalLevelsPerCity[(int)Global.cityID]; i++)
        {
            levelIndex += 1;

            if (Global.starsAchievedPerLevel[i] > starIndex)
            {
                for (int j = 0; j < Global.bonusLevel.Length - bonusLevelIndexAdjuster; j++)
                {
                    if (Global.bonusLevel[Global.bonusLevelIndexPerCity[Global.cityID]] == levelIndex)
                    {
                        Global.bonusLevelIndexPerCity[Global.cityID]++;
                        break;
                    }
                }
            }
        }

        int bonusAmount = 0;
        int index = Global.bonusLevelIndexPerCity[Global.cityID];

        // An index at or past 9 (7 for space_city) means every bonus level is already earned.
        // Below that, Global.bonusLevel[index] must exist and is shown as the next bonus level.
        int indexToCheckBonusLevelComplete = 9;
        if (Global.cityID == (int)CityIDs.space_city)
        {
            indexToCheckBonusLevelComplete = 7;
        }

        if (index < indexToCheckBonusLevelComplete)
        {
            // Arabic text is reshaped by ArabicFixer, and left-aligned labels are flipped to the
            // right.
            if (Global.oldLanguageSelected == "Arabic")
            {
                levelResultState.bonusStatusLabel.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completedLvl") + " " + Global.bonusLevel[index], false, false);
                levelResultState.bonusInfoPopupLabel.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("earnRewardEvery5lvls"), false, false);

                if (levelResultState.bonusStatusLabel.alignment == TextAnchor.MiddleLeft)
                    levelResultState.bonusStatusLabel.alignment = TextAnchor.MiddleRight;
                if (levelResultState.bonusInfoPopupLabel.alignment == TextAnchor.MiddleLeft)
                    levelResultState.bonusInfoPopupLabel.alignment = TextAnchor.MiddleRight;
            }
            else
            {
                levelResultState.bonusStatusLabel.text = Localization.Get("completedLvl") + " " + Global.bonusLevel[index];
                levelResultState.bonusInfoPopupLabel.text = Localization.Get("earnRewardEvery5lvls");
            }
        }
        else
        {
            if (Global.oldLanguageSelected == "Arabic")
            {
                levelResultState.bonusStatusLabel.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
                levelResultState.bonusInfoPopupLabel.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("earnedAllBonus"), false, false);
                if (levelResultState.bonusStatusLabel.alignment == TextAnchor.MiddleLeft)
                    levelResultState.bonusStatusLabel.alignment = TextAnchor.MiddleRight;
                if (levelResultState.bonusInfoPopupLabel.alignment == TextAnchor.MiddleLeft)
                    levelResultState.bonusInfoPopupLabel.alignment = TextAnchor.MiddleRight;
            }
            else
            {
                levelResultState.bonusStatusLabel.text = Localization.Get("completed");
                levelResultState.bonusInfoPopupLabel.text = Localization.Get("earnedAllBonus");
            }
        }

        // The bonus is paid only when the first star is lit in this run and the level had no stars
        // before, so replays never pay it again. The bonus index is advanced and saved right away.
        if (goldStar[starIndex].activeSelf && Global.starsAchievedPerLevel[levelNumber] <= starIndex)
        {
            int checkLevelNumber = Global.levelNumber;
            for (int i = 0; i < Global.bonusLevel.Length; i++)
            {
                if (checkLevelNumber == Global.bonusLevel[i])
                {
                    bonusAmount = Global.bonusLevelCoinAmount[Global.cityID, i];
                    Global.bonusLevelIndexPerCity[Global.cityID]++;
                    Global.SaveLevelBonusIndex();
                    break;
                }
            }
        }

        // add or minus the Coins according to bonus amount
        TC += (coinsCollected + bonusAmount);

        #region AnalyticsEvent_method1
        // SendAnalyticsEvent reads these shared Global fields, so every field must be set before
        // each send. The bonus event below overwrites them. The amount reported here already
        // includes the bonus, which is then reported a second time on its own.
        Global.sourceType = "Level Complete Reward";
        Global.gcSourced = (coinsCollected + bonusAmount).ToString();
        Global.pcSourced = "0";
        Global.gcSourcedDouble = coinsCollected + bonusAmount;
        Global.pcSourcedDouble = 0;
        Global.monetizedGCCollection += (coinsCollected + bonusAmount);
        Global.monetizedPCCollection = Global.monetizedPCCollection;
        Global.sourceName = "" + CitySelectionState.cityNamesForAnalytics[(int)Global.cityID];
        Global.offerID = "null";
        Global.pitchResult = "null";
        Global.pitchID = "" + Global.levelNumber;
        Global.earnedStars = noOfGoldAchieved;

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

        if (noOfGoldAchieved > 0)
        {
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_Level_Won);
        }
        else
        {
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_Level_Failed);
        }

        if (bonusAmount > 0)
        {
            Global.sourceType = "Progression Bonus";
            Global.gcSourced = bonusAmount.ToString();
            Global.pcSourced = "0";
            Global.gcSourcedDouble = bonusAmount;
            Global.pcSourcedDouble = 0;
            Global.monetizedGCCollection += bonusAmount;
            Global.monetizedPCCollection = Global.monetizedPCCollection;
            Global.sourceName = "" + CitySelectionState.cityNamesForAnalytics[(int)Global.cityID];
            Global.offerID = "null";
            Global.pitchResult = "null";
            Global.pitchID = "" + Global.levelNumber;

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
        }
        #endregion

        Global.totalCoinsEarnedThroughoutTheGame += (coinsCollected + bonusAmount);

        // Read back through the TC getter, so the display shows 0 when the two stored copies
        // disagree.
        MainMenuState.instance.menuHudTotalCoins.text = TC.ToString();

        if (levelResultState.bonusAmountLabel != null)
        {
            if (bonusAmount != 0)
            {
                levelResultState.bonusAmountLabel.gameObject.SetActive(true);
                levelResultState.bonusLockImage.gameObject.SetActive(false);
            }
            else
            {
                levelResultState.bonusAmountLabel.gameObject.SetActive(false);
                levelResultState.bonusLockImage.gameObject.SetActive(true);
            }
            levelResultState.bonusAmountLabel.text = bonusAmount.ToString();
        }
        levelResultState.totalBalanceLabel.text = (coinsCollected + bonusAmount).ToString();

        // From here on the level can no longer be interrupted.
        isInterruptable = false;
        PlayerExperience.CalculatePlayerExperience();

        MenuSystem.instance.GetComponent<InGameState>().pauseBtn.GetComponent<Button>().interactable = false;
        MenuSystem.instance.GetComponent<InGameState>().missionButton.transform.GetChild(0).GetComponent<Button>().interactable = false;
        // Celebration and achievement checks run only when the first star is lit.
        if (goldStar[starIndex].activeSelf)
        {
            MenuSystem.instance.GetComponent<LevelResultState>().levelSuccessParticle.transform.parent.gameObject.gameObject.SetActive(true);
            MenuSystem.instance.GetComponent<LevelResultState>().levelSuccessParticle.gameObject.SetActive(true);
            MenuSystem.instance.GetComponent<LevelResultState>().levelSuccessParticle.Play();
            SoundManager.instance.PlaySFX(SoundState.SFX_CROWD_CHEER);

            // check s7 GP achievement
            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.completeWithoutMakingAnyOfMainDish);
            // reset the variable
            Global.isMainDishMadeInKitchen = false;

            // custom achievement - Earn 200+ coins than the target
            int diff = coinsCollected - LevelData.levelTarget[starIndex];
            // For example, 650 collected against a target of 400 gives 250, which counts.
            if (diff >= 200)
            {
                Global.isEarningDifferenceFromTargetIs200 = true;
                CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.earn200MoreCoinsThanTheTargetScore);
            }

            // custom achievement - Complete 20 levels in a day
            Global.noOfLevelCompletedInADay += 1;
            CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.complete20LevelsInADay);

            // custom achievement - Complete 200 levels
            CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.Complete200Levels);
        }

        // Lets the celebration play before the state change.
        yield return new WaitForSeconds(3);

        if (goldStar[starIndex].activeSelf)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_STARS_FALL);
        }

        // Back is disabled before the result state opens, not after.
        MenuSystem.isBackDisabled = true;

        if (OnBoarding.instance.onBoardingPlaying)
        {
            OnBoarding.instance.onBoardingPlaying = false;
        }

        MenuSystem.instance.changeState(StateID.LevelResultState, false);
    }

	/// <summary>
	/// Challenge or seasonal payout. Same flow as EnableResultScreen, but there is no progression
	/// bonus, the ticket replaces the stars, and there is no 200-level achievement check.
	/// </summary>
	IEnumerator EnableChallangeResultScreen()
	{
		yield return new WaitForSeconds (1.0f);

		// if any on them still collected update the amount
		for (int i = 0; i < coins.Length; i++)
		{
			if (coins [i].activeSelf) 
			{
				coinsCollected += coins [i].GetComponent<CoinValue> ().amount;
                PlayerExperience.PX += coins[i].GetComponent<CoinValue>().XP;
                Global.totalXPEarned += coins[i].GetComponent<CoinValue>().XP;
                // Challenge UI and the per-location totals are updated only while a challenge city
                // is set; -1 means none is.
                if (Global.cityIDForEnableChallenge != -1)
                {
                    UpdateChallengeCoins(coinsCollected);
                }
                coins [i].GetComponent<CoinValue> ().amount = 0;
                coins [i].GetComponent<CoinValue> ().XP = 0;
                coins [i].GetComponent<CoinValue> ().placeID = -1;
				coins [i].SetActive (false);
				if (coins [i].transform.parent != null) 
				{
					coins [i].transform.parent.gameObject.SetActive (false);
				}
			}
		}

		// Only burger and pizza particles are cleared here. The sandwich reset done in the normal
		// payout is not repeated.
		switch (Global.cityID)
		{
		case (int)CityIDs.burger_city:
			KitchenManager.instance.DisableAllParticles ();
			break;
		case (int)CityIDs.pizza_city:
			PizzaKitchenManager.instance.DisableAllParticles ();
			break;
		}

		currentEarnLabel.text = coinsCollected.ToString ();

		TC += coinsCollected;
        
        #region AnalyticsEvent_method1
        Global.sourceType = "Challenge Level Complete Reward";
        Global.gcSourced = (coinsCollected).ToString();
        Global.pcSourced = "0";
        Global.gcSourcedDouble = coinsCollected;
        Global.pcSourcedDouble = 0;
        Global.monetizedGCCollection += (coinsCollected);
        Global.monetizedPCCollection = Global.monetizedPCCollection;
        Global.sourceName = "" + (CitySelectionState.cityNamesForAnalytics[(int)Global.cityID]);
        Global.offerID = "null";
        Global.pitchResult = "null";
        // The challenge level number is reported, not the regular one.
        Global.pitchID = "" + Global.challangeLevelNumber;
        Global.earnedStars = noOfGoldAchieved;

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

        if (noOfGoldAchieved > 0)
        {
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_Level_Won);
        }
        else
        {
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_Level_Failed);
        }
        #endregion

        Global.totalCoinsEarnedThroughoutTheGame += coinsCollected;

        MainMenuState.instance.menuHudTotalCoins.text = TC.ToString();

        isInterruptable = false;

        levelResultState.totalBalanceLabel.text = (coinsCollected).ToString();
        if (Global.cityIDForEnableChallenge != -1)
        {
            Global.totalCoinsEarnedPerChallengeLocation[Global.cityID] += coinsCollected;
            Global.SaveChallTotCoins(Global.cityID);
        }

        PlayerExperience.CalculatePlayerExperience();
        MenuSystem.instance.GetComponent<InGameState>().pauseBtn.GetComponent<Button>().interactable = false;
        MenuSystem.instance.GetComponent<InGameState>().missionButton.transform.GetChild(0).GetComponent<Button>().interactable = false;
        if (goldTicketEnable.activeSelf)
        {
            MenuSystem.instance.GetComponent<LevelResultState>().levelSuccessParticle.transform.parent.gameObject.gameObject.SetActive(true);
            MenuSystem.instance.GetComponent<LevelResultState>().levelSuccessParticle.gameObject.SetActive(true);
            MenuSystem.instance.GetComponent<LevelResultState>().levelSuccessParticle.Play();
            SoundManager.instance.PlaySFX(SoundState.SFX_CROWD_CHEER);

            // check s7 GP achievement
            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.completeWithoutMakingAnyOfMainDish);
            // reset the variable
            Global.isMainDishMadeInKitchen = false;

            // custom achievement - Earn 200+ coins than the target
            int diff = coinsCollected - LevelData.levelTarget[0];
            if (diff >= 200)
            {
                Global.isEarningDifferenceFromTargetIs200 = true;
                CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.earn200MoreCoinsThanTheTargetScore);
            }

            // custom achievement - Complete 20 levels in a day
            Global.noOfLevelCompletedInADay += 1;
            CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.complete20LevelsInADay);
        }

        yield return new WaitForSeconds(3);

        if (goldTicketEnable.activeSelf)
        {
                SoundManager.instance.PlaySFX(SoundState.SFX_STARS_FALL);
        }

        MenuSystem.isBackDisabled = true;

        MenuSystem.instance.changeState(StateID.LevelResultState, false);
    }

    /// <summary>
    /// Clears the ticket on both this manager and InGameState, which keep separate ticket objects.
    /// </summary>
    public void ResetCoinLabel()
    {
        currentEarnLabel.text = "0";
        progressBar.fillAmount = 0;

        for (int i = 0; i < goldStar.Length; i++)
        {
            goldStar[i].SetActive(false);
        }
        goldTicketEnable.SetActive(false);
        InGameState.instance.goldTicketEnable.SetActive(false);

        totalCustomerRemainingLabel.text = string.Empty;
        remainingTimeLabel.text = string.Empty;
    }

    public void GoToMenu()
    {
        // Resets the kitchen of the current city before leaving. A city not listed has nothing
        // reset.
        switch (Global.cityID)
        {
            case (int)CityIDs.burger_city:
                KitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.pizza_city:
                PizzaKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.maxicon_city:
                MaxiconKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.bakery_city:
                BakeryKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.sandwich_city:
                SandwichKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.bbq_city:
                BBQKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.breakfast_city:
                BreakfastKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.waffle_city:
                WaffleKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.icecream_city:
                IcecreamKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.bubble_tea_city:
                BubbleTeaKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.fish_and_chips_city:
                FishAndChipsKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.alpine_city:
                AlpineKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.tapas_city:
                TapasKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.space_city:
                SpaceStreetKitchenManager.instance.ResetProgress();
                break;
            case (int)CityIDs.ramen_city:
                RamenStreetKitchenManager.instance.ResetProgress();
                break;
            default:
                break;
        }

        currentCustomerDetails.Clear();
        // previousSceneName is cleared before the menu scene loads.
        Global.previousSceneName = "";
        SceneManager.LoadScene("MainMenu");
    }

	/// <summary>
	/// Updates the in-level score, the progress bar and the stars for the given total.
	/// </summary>
	void UpdateCoins(int coinsAmount)
	{
        int levelResultEarnings = coinsAmount;

        // The score label excludes tips; for example, 120 coins with 20 in tips shows "100". A
        // total of 0 or less shows "0".
        if (levelResultEarnings <= 0)
        {
            levelResultState.scoreLabel.text = "0";
        }
        else
        {
            levelResultState.scoreLabel.text = (levelResultEarnings - Global.tipEarnedInCurrentLevel).ToString();
        }

        // Called with the tip-free earnings even when the label shows "0".
        AdManager.instance.GetRewardAmountForLevelEarningBooster(levelResultEarnings - Global.tipEarnedInCurrentLevel);

        int platinumTarget = 0;
        platinumTarget = LevelData.levelTarget[2];

        // The demo level fills the bar against 29 coins. For space_city the platinum target is
        // read again, so it is never replaced there.
        if (ServerDataHandler.OpenDemoLevel)
            platinumTarget = 29;

        if (Global.cityID == (int)CityIDs.space_city)
        {
            platinumTarget = LevelData.levelTarget[2];
        }

        float totalProgress = 100.0f;
        // The bar is scaled to the platinum target and capped at 100; for example, 150 of 300
        // gives 50, a fill of 0.5. The division is in float, so a zero target gives infinity or
        // NaN instead of an exception.
        float coins = (float)(coinsAmount * totalProgress / platinumTarget);
        if (coins > totalProgress)
        {
            coins = totalProgress;
        }

        // The bar grows by 0.005 per call and snaps only once it reaches its target; a fill from 0
        // to 0.5 takes 100 calls. A drop snaps down at once.
        if (progressBar.fillAmount < (coins / 100))
        {
            progressBar.fillAmount += (0.005f);
        }
        else
        {
            progressBar.fillAmount = (coins / 100);
            preCoinsCollected = coinsCollected;
        }

        // change bar and enable the gold star was passed
        if (coinsAmount >= LevelData.levelTarget[2])
        {
            bool wasInactive = false;
            if (!goldStar[2].activeSelf)
            {
                wasInactive = true;
            }
            goldStar[0].SetActive(true);
            goldStar[1].SetActive(true);
            goldStar[2].SetActive(true);
            if (wasInactive)
            {
                goldStar[2].transform.GetChild(0).GetComponent<ParticleSystem>().Stop(true);
                goldStar[2].transform.GetChild(0).GetComponent<ParticleSystem>().Play(true);
            }

            noOfGoldAchieved = 3;
        }
        else if (coinsAmount >= LevelData.levelTarget[1])
        {
            bool wasInactive = false;
            if (!goldStar[1].activeSelf)
            {
                wasInactive = true;
            }
            goldStar[0].SetActive(true);
            goldStar[1].SetActive(true);
            if (wasInactive)
            {
                goldStar[1].transform.GetChild(0).GetComponent<ParticleSystem>().Stop(true);
                goldStar[1].transform.GetChild(0).GetComponent<ParticleSystem>().Play(true);
            }

            noOfGoldAchieved = 2;
        }
        else if (coinsAmount >= LevelData.levelTarget[0])
        {
            bool wasInactive = false;
            if (!goldStar[0].activeSelf)
            {
                wasInactive = true;
            }
            goldStar[0].SetActive(true);
            if (wasInactive)
            {
                goldStar[0].transform.GetChild(0).GetComponent<ParticleSystem>().Stop(true);
                goldStar[0].transform.GetChild(0).GetComponent<ParticleSystem>().Play(true);
            }

            noOfGoldAchieved = 1;
        }

        // disable all the gold star if top score not reached
        if (coinsAmount < LevelData.levelTarget[0])
        {
            goldStar[0].SetActive(false);
            goldStar[1].SetActive(false);
            goldStar[2].SetActive(false);

            noOfGoldAchieved = 0;
            for (int i = 0; i < isStarSoundPlayed.Length; i++)
            {
                isStarSoundPlayed[i] = false;
            }
        }
        else if (coinsAmount < LevelData.levelTarget[1])
        {
            goldStar[1].SetActive(false);
            goldStar[2].SetActive(false);
            noOfGoldAchieved = 1;

            isStarSoundPlayed[1] = false;
            isStarSoundPlayed[2] = false;
        }
        else if (coinsAmount < LevelData.levelTarget[2])
        {
            goldStar[2].SetActive(false);
            noOfGoldAchieved = 2;

            isStarSoundPlayed[2] = false;
        }

        // Each tier's sound plays once per time it is gained.
        switch (noOfGoldAchieved)
        {
            case 1:
                if (isStarSoundPlayed[0] == false)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_STAR_IN_GAME_1);
                    isStarSoundPlayed[0] = true;
                }
                break;
            case 2:
                if (isStarSoundPlayed[1] == false)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_STAR_IN_GAME_2);
                    isStarSoundPlayed[1] = true;
                }
                break;
            case 3:
                if (isStarSoundPlayed[2] == false)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_STAR_IN_GAME_3);
                    isStarSoundPlayed[2] = true;
                }
                break;
            default:
                break;
        }
    }

    public bool RandomBoolean()
    {
        // Random.value covers 0 to 1, so this is true about half the time.
        if (Random.value >= 0.5f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Challenge version of UpdateCoins. The bar is scaled to the gold target, and a single ticket
    /// replaces the three stars.
    /// </summary>
    void UpdateChallengeCoins(int coinsAmount)
	{
        int levelResultEarnings = coinsAmount;

        if (levelResultEarnings <= 0)
        {
            levelResultState.scoreLabel.text = "0";
        }
        else
        {
            levelResultState.scoreLabel.text = (levelResultEarnings - Global.tipEarnedInCurrentLevel).ToString();
        }

        AdManager.instance.GetRewardAmountForLevelEarningBooster(levelResultEarnings - Global.tipEarnedInCurrentLevel);

        int goldTarget = LevelData.levelTarget[0];

        float totalProgress = 100.0f;
        // For example, 200 coins against a gold target of 400 gives 50, a fill of 0.5.
        float coins = (float)(coinsAmount * totalProgress / goldTarget);
        if (coins > totalProgress)
        {
            coins = totalProgress;
        }

        if (progressBar.fillAmount < (coins / 100))
        {
            progressBar.fillAmount += (0.005f);
        }
        else
        {
            progressBar.fillAmount = (coins / 100);
            preCoinsCollected = coinsCollected;
        }

        // change bar and enable the gold ticket when the target was passed
        if (coinsAmount >= LevelData.levelTarget[0])
        {
            bool wasInactive = false;
            if (!goldTicketEnable.activeSelf)
            {
                wasInactive = true;
            }
            goldTicketEnable.SetActive(true);
            InGameState.instance.goldTicketEnable.SetActive(true);
            if (wasInactive)
            {
                goldTicketEnable.transform.GetChild(0).GetComponent<ParticleSystem>().Stop(true);
                goldTicketEnable.transform.GetChild(0).GetComponent<ParticleSystem>().Play(true);
            }

            noOfGoldAchieved = 1;
        }

        // disable the gold ticket if the target is not reached
        if (coinsAmount < LevelData.levelTarget[0])
        {
            goldTicketEnable.SetActive(false);
            InGameState.instance.goldTicketEnable.SetActive(false);
            noOfGoldAchieved = 0;
            // The ticket shares the third star's sound flag and sound.
            isStarSoundPlayed[2] = false;
        }

        switch (noOfGoldAchieved)
        {
            case 1:
                if (isStarSoundPlayed[2] == false)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_STAR_IN_GAME_3);
                    isStarSoundPlayed[2] = true;
                }
                break;
            default:
                break;
        }
    }
}
