using System;
using System.Collections;
using System.Collections.Generic;
using ArabicSupport;
using Playblazer;
using Stores;
using TopicsAndProperties;
using UnityEngine;
using UnityEngine.UI;

using Constants = TopicsAndProperties.Constants;

public partial class CitySelectionState : MenuState
{
    /// <summary>
    /// Ignored while a level-up is in progress. Otherwise it opens the store on the in-app tab
    /// picked by storeID, which the last shortfall popup in OnClickPaticipate set (0 for coins, 1
    /// for gems).
    /// </summary>
    public void OnStoreClick()
    {
        if (Global.isPlayerLevelUp)
        {
            //Store button disabled popup
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;

        }
        MenuSystem.instance.GetComponent<StoreMenuState>().OnClickStoreState();
        MainMenuState.instance.isNotEnoughCurrencyPitch = true;
        MenuSystem.instance.GetComponent<StoreMenuState>().OnClickChooseInApp(storeID);
        storeOkButton.SetActive(false);
    }


    #region TIMER
    /// <summary>
    /// The parent is toggled as well because in Unity a child only shows when its parent is active
    /// too.
    /// </summary>
    void SetFortuneWheel(bool isActive)
    {
        fortuneWheelGameObject.transform.parent.gameObject.SetActive(isActive);
        fortuneWheelGameObject.SetActive(isActive);
        cruiseRoyalShip.SetActive(isActive);
    }

    /// <summary>
    /// Runs once a second for as long as the city's challenge stays unlocked and not completed.
    /// ChallengeTimerEnd clears isChallangeUnlocked for every city, which ends this loop on its
    /// next check.
    /// </summary>
    public IEnumerator StartChallangeTimer(int cityID)
    {
        // The countdown is 96 hours, four days. It is set again each time the coroutine starts.
        Global.challangeElapsedTime = 96;

        if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime))
        {
            while (Global.isChallangeUnlocked[cityID] && !Global.isChallangeCompleted[cityID])
            {
                // While offline, the tick skips all updates but still waits a second, so the
                // display freezes instead of guessing.
                if (MenuSystem.CheckInternetConnection())
                {
                    // This flag is what OnClickCookOffButton and settingChallengeUI check before
                    // starting another coroutine. It is set only once a tick has run online.
                    isChallangedtimerstarted = true;
                    Global.IsChallengeTimerStarted = true;
                    try
                    {
                        // Convert.ToDateTime parses with the current culture. A string it cannot
                        // parse throws on every tick, the catch below swallows it, and the loop
                        // just keeps waiting.
                        DateTime then = Convert.ToDateTime(Global.ChallengeTriggerTime);
                        TimeSpan time2 = TimeSpan.FromHours(Global.challangeElapsedTime);

                        TimeSpan time = SessionHandler.instance.currentTimeFromServer - then;
                        // This is only the hours component, 0 to 23, not total hours. 30 hours
                        // elapsed gives 6.
                        timeFromChallengeUnlockedForAnalytic = time.Hours;

                        // This is the time remaining. If 50h30m have elapsed, 96h minus that
                        // leaves 45h30m, shown as "1d:21h:30m".
                        TimeSpan difference = time2 - time;

                        int days = difference.Days;
                        int hours = difference.Hours;
                        int minutes = difference.Minutes;
                        int seconds = difference.Seconds;

                        string timer = string.Format("{0}d:{1}h:{2}m", days, hours, minutes);

                        // Days are included here. For 45h30m left this gives 86400 + 21*3600 + 30*60 =
                        // 163800, against a total of 345600, so the bar fill is about 0.47.
                        float curSec = (float)days * 86400 + (float)hours * 3600 + (float)minutes * 60 + (float)seconds;
                        float totalSec = (float)Global.challangeElapsedTime * 3600;

                        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                        {
                            stats.challangeTimer.text = timer;
                            cities[Global.cityID].TimeText.text = timer;

                            stats.challangeTimerProgressBar.fillAmount = curSec / totalSec;
                        }

                        if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState
                            || MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState)
                        {
                            LevelSelection.challengeTimeRemaining = timer;
                        }

                        int totallvlComp = 0;

                        // The flat level array is indexed on the assumption that every city has
                        // the same challenge level count. City 2 with 15 levels covers indices 30
                        // to 44.
                        int LevelID = cityID * Global.totalChallengeLevelsPerCity[cityID];
                        // Only counts consecutive levels with stars, starting from the first. A
                        // gap stops the count even if later levels have stars.
                        for (int v = LevelID; v < LevelID + Global.totalChallengeLevelsPerCity[cityID]; v++)
                        {
                            if (Global.starsAchievedPerChallangeLevel[v] > 0)
                            {
                                totallvlComp++;
                            }
                            else
                            {
                                break;
                            }
                        }

                        // Once the span is past zero, every component is zero or negative, so this
                        // catches both the exact end and an overshoot. Fifteen consecutive starred
                        // levels also ends the timer early.
                        if ((days <= 0 && hours <= 0 && minutes <= 0 && seconds <= 0) || totallvlComp >= 15)
                        {
                            isChallengeTimerEnd = true;
                            Global.IsChallengeTimerStarted = false;

                            if (totallvlComp >= 15)
                            {
                                Global.isChallangeCompleted[cityID] = true;
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_completed);
                            }
                            else
                            {
                                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                                {
                                    ChallengeTimerEnd();

                                    ChallengeOverPopUp();
                                }
                                else if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState
                                    || MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState
                                    || MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState)
                                {
                                    ChallengeOverPopUp();
                                }
                            }

                            // Saved on both paths, completion and expiry.
                            Global.SaveChallengeCityDetails();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                yield return new WaitForSeconds(1);
            }
        }
    }

    /// <summary>
    /// The reset only runs when an active challenge city is recorded. The popup below is attempted
    /// either way.
    /// </summary>
    public void ChallengeTimerEnd()
    {
        try
        {
            if (Global.cityIDForEnableChallenge != -1)
            {
                IscarnivalParticipationPopupSurfaced = false;
                timeFromChallengeUnlockedForAnalytic = 0;
                Global.IsChallengeTimerStarted = false;

                IsChallengeForCurrentWeekCompleted = false;

                Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;

                Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;

                if (cities[Global.cityIDForEnableChallenge].challangeButton.activeSelf)
                    cities[Global.cityIDForEnableChallenge].challangeButton.SetActive(false);

                Global.isChallangedtimerEnd[Global.cityIDForEnableChallenge] = true;

                Global.SaveChallangedtimerEnd(Global.cityIDForEnableChallenge);

                stats.challangestatScreen.SetActive(false);
                cities[Global.cityIDForEnableChallenge].challangeImage.SetActive(false);
                cities[Global.cityIDForEnableChallenge].totalLevelsText.transform.parent.transform.gameObject.SetActive(true);

                // The city is kept before the id is cleared so closeChallengeOverPopUp can still
                // close that city's popup.
                Global.preCityIDForEnableChallenge = Global.cityIDForEnableChallenge;
                Global.notificationDateForChallenge[Global.cityIDForEnableChallenge] = string.Empty;
                Global.cityIDForEnableChallenge = -1;
                NotificationManager.firedChallengeNotification1 = false;
                NotificationManager.firedChallengeNotification2 = false;
                // Clearing every city here, and not just the active one, is what stops any running
                // StartChallangeTimer loop.
                for (int i = 0; i < Global.isChallangeUnlocked.Length; i++)
                {
                    Global.isChallangeUnlocked[i] = false;
                    Global.isChallengeEnabled[i] = false;
                }

                Global.SaveChallangeTimer();
                Global.SaveChallengeCityDetails();
            }
            ChallengeOverPopUp();
        }
        catch (Exception)
        {
        }
    }
    #endregion

    /// <summary>
    /// Only acts on the city map or exterior upgrade screen, with city 0 selected, while the active
    /// challenge is not yet completed.
    /// </summary>
    public void ResetChallenge()
    {
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState
             || MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState)
        {
            if (Global.cityIDForEnableChallenge != -1 && Global.cityID == 0 && !Global.isChallangeCompleted[Global.cityIDForEnableChallenge])
            {
                Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
                PropertiesManager.GetInstance().SetChallengeModeActive(false);
                Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;

                cities[Global.cityIDForEnableChallenge].challangeButton.SetActive(false);

                cities[Global.cityIDForEnableChallenge].challangeModepopup.transform.parent.gameObject.SetActive(false);
                cities[Global.cityIDForEnableChallenge].challangeModepopup.SetActive(false);
                CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
                CityMapScreenCanvas.SetActive(true);

                cities[Global.cityIDForEnableChallenge].challangeModepopupProducts.SetActive(false);
                cities[Global.cityIDForEnableChallenge].challangeImage.SetActive(true);
                LocalizeChallangeText(-1);

                Global.SaveChallangedtimerEnd(Global.cityIDForEnableChallenge);

                stats.challangestatScreen.SetActive(false);
                cities[Global.cityIDForEnableChallenge].challangeImage.SetActive(false);
                cities[Global.cityIDForEnableChallenge].totalLevelsText.transform.parent.transform.gameObject.SetActive(true);

                IscarnivalParticipationPopupSurfaced = false;

                Global.cityIDForEnableChallenge = -1;
                NotificationManager.firedChallengeNotification1 = false;
                NotificationManager.firedChallengeNotification2 = false;

                Global.SaveChallangeTimer();
                Global.SaveChallengeCityDetails();
                settingChallengeUI();
            }
        }
    }

    public void OnClickCookOffButton(int cityid)
    {
        bool isCarnivalCLChallengeMultiplierGreaterThan100 = false;
        // The multiplier is a factor, so above 1 means above 100%. It switches the popup to the
        // extra-reward layout.
        if (Global.carnivalChallengeRewardMultipierInPercent > 1)
            isCarnivalCLChallengeMultiplierGreaterThan100 = true;
        obj_ExtraRewardOnChallengeParticipate.SetActive(isCarnivalCLChallengeMultiplierGreaterThan100);
        Global.cityID = cityid;
        Global.locationNoForAnalytics = cityid + 1;

        cities[cityid].challangeModepopup.transform.parent.gameObject.SetActive(true);
        cities[cityid].challangeModepopup.SetActive(true);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
        CityMapScreenCanvas.SetActive(false);

        cities[cityid].challangeModepopupProducts.SetActive(true);

        cities[cityid].coincost.text = Global.challengeCoinCost[cityid].ToString();
        cities[cityid].gemcost.text = Global.challengeGemCost[cityid].ToString();
        cities[cityid].coinreward.text = Global.challengeCoinRewarded[cityid].ToString();
        cities[cityid].gemreward.text = Global.challengeGemRewarded[cityid].ToString();

        // Example: 500 coins times a 1.25 multiplier shows 625.
        challengeCoinReward_Multiplier.text = (Global.challengeCoinRewarded[cityid] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
        challengeGemReward_Multiplier.text = (Global.challengeGemRewarded[cityid] * Global.carnivalChallengeRewardMultipierInPercent).ToString();

        cities[cityid].complete15LevelText.gameObject.SetActive(!isCarnivalCLChallengeMultiplierGreaterThan100);

        if (!isCarnivalCLChallengeMultiplierGreaterThan100)
        {
            if (Global.oldLanguageSelected == "Arabic")
            {

                cities[cityid].complete15LevelText.text = ArabicFixer.Fix(Localization.Get("complete15SpecialLvls") + " " + Localization.Get(cityNames[cityid]) +
                    " " + Localization.Get("andearn"), false, false);

                if (cities[cityid].complete15LevelText.alignment == TextAnchor.MiddleLeft)
                {
                    cities[cityid].complete15LevelText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                cities[cityid].complete15LevelText.text = Localization.Get("complete15SpecialLvls") + " " +
                Localization.Get(cityNames[cityid]) + " " + Localization.Get("andearn");
            }
            
        }
        else
        {
            // Only the part above 100 is shown. 1.25 gives 125 - 100, so
            // "+25%".
            txt_ChallengeParticipatePercentageValue.text = "+" + (Global.carnivalChallengeRewardMultipierInPercent * 100f - 100f) + "%";
        }

        int LevelID = cityid * Global.totalLevelsPerCity[cityid];
        // The count starts at 1, so the result is the next level to play. Three consecutive
        // starred levels give 4.
        levelCompleted = 1;
        for (int v = LevelID; v < LevelID + Global.totalLevelsPerCity[cityid]; v++)
        {
            if (Global.starsAchievedPerLevel[v] > 0)
            {
                levelCompleted++;
            }
            else
            {
                break;
            }
        }

        Global.latestLevelUnlocked[cityid] = levelCompleted;
        // The stored value goes through Global.Shuffle, not the raw level number, so it must be
        // read back through the matching step.
        PlayerPrefs.SetInt("latestLevelUnlocked" + cityid, Global.Shuffle(Global.latestLevelUnlocked[cityid]));

        // Strictly greater means the player has finished that many levels. With a requirement of
        // 10, latestLevelUnlocked must be at least 11.
        if (Global.latestLevelUnlocked[cityid] > Global.Lfirebase_allproductUnlockedIncity[cityid])
        {
            cities[cityid].challangeModeParticipateButtonEnabled.SetActive(true);
            cities[cityid].challangeModeParticipateButtonDisabled.SetActive(false);
        }
        else
        {
            if (Global.oldLanguageSelected == "Arabic")
            {
                cities[cityid].challangeModeParticipateButtonDisabledText.text = ArabicFixer.Fix
                    (Localization.Get("carnivalRequirementComplete") + " " + Global.Lfirebase_allproductUnlockedIncity[cityid] + " "
                    + (Localization.Get("carnivalRequirementLevelsOf") + " " + Localization.Get(cityKeys[cityid]) + " "
                      + Localization.Get("carnivalRequirementToParticipate")), false, false);

                if (cities[cityid].challangeModeParticipateButtonDisabledText.alignment == TextAnchor.MiddleLeft)
                {
                    cities[cityid].challangeModeParticipateButtonDisabledText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                cities[cityid].challangeModeParticipateButtonDisabledText.text =
                      Localization.Get("carnivalRequirementComplete") + " " + Global.Lfirebase_allproductUnlockedIncity[cityid] + " "
                      + (Localization.Get("carnivalRequirementLevelsOf") + " " + Localization.Get(cityKeys[cityid]) + " "
                      + Localization.Get("carnivalRequirementToParticipate"));
            }
            cities[cityid].challangeModeParticipateButtonEnabled.SetActive(false);
            cities[cityid].challangeModeParticipateButtonDisabled.SetActive(true);
        }

        // Guards against a second countdown coroutine for the same session.
        if (!isChallangedtimerstarted && !string.IsNullOrEmpty(Global.challangeTimer[cityid]))
        {
            isChallangedtimerRunning = true;
            StartCoroutine(StartChallangeTimer(cityid));
        }

        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    }
    public void closechallangeModepopup()
    {
        if (cities[Global.cityID].challangeModepopup.activeSelf)
        {
            cities[Global.cityID].challangeModepopup.transform.parent.gameObject.SetActive(false);
            cities[Global.cityID].challangeModepopup.SetActive(false);
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
            CityMapScreenCanvas.SetActive(true);

            cities[Global.cityID].challangeModepopupProducts.SetActive(false);

            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        }
    }


    public void OnClickPaticipate()
    {
        // These are the same level requirement the popup used to enable the button, plus both
        // currency costs.
        if (GameManager.TC >= Global.challengeCoinCost[Global.cityID] &&
            GameManager.TG >= Global.challengeGemCost[Global.cityID] &&
            Global.latestLevelUnlocked[Global.cityID] > Global.Lfirebase_allproductUnlockedIncity[Global.cityID])
        {
            Global.isChallengeEnabled[Global.cityID] = true;
            PropertiesManager.GetInstance().SetChallengeModeActive(true);
            // The day is only recorded for Friday, Saturday or Sunday. On other days an unlocked
            // challenge leaves the property untouched.
            if (Global.isChallangeUnlocked[Global.cityID])
            {
                var currentTime = SessionHandler.instance.CurrentTimeFromServer;
                if (currentTime.DayOfWeek == System.DayOfWeek.Sunday)
                {
                    PropertiesManager.GetInstance().SetChallengeModeDay(Constants.ChallengeModeDay.Sunday);
                }
                else if (currentTime.DayOfWeek == System.DayOfWeek.Saturday)
                {
                    PropertiesManager.GetInstance().SetChallengeModeDay(Constants.ChallengeModeDay.Saturday);
                }
                else if (currentTime.DayOfWeek == System.DayOfWeek.Friday)
                {
                    PropertiesManager.GetInstance().SetChallengeModeDay(Constants.ChallengeModeDay.Friday);
                }
            }
            else
            {
                PropertiesManager.GetInstance().SetChallengeModeDay(null);
            }
            cities[Global.cityID].challangeButton.SetActive(false);

            cities[Global.cityID].challangeModepopup.transform.parent.gameObject.SetActive(false);
            cities[Global.cityID].challangeModepopup.SetActive(false);
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
            CityMapScreenCanvas.SetActive(true);

            cities[Global.cityID].challangeModepopupProducts.SetActive(false);

            Global.SaveChallengeCityDetails();

            // The balance checks above keep both totals from going below zero.
            GameManager.TC -= Global.challengeCoinCost[Global.cityID];
            GameManager.TG -= Global.challengeGemCost[Global.cityID];
            PlayerExperience.IncreaseXPForSourceAndSync();
            MainMenuState.instance.UpdateTreasury();

            // These sink fields are filled before the currency_sunk event below is sent.
            Global.sinkType = "Challenge Mode Buy In";
            Global.pcSunk = Global.challengeGemCost[Global.cityID].ToString();
            Global.gcSunk = Global.challengeCoinCost[Global.cityID].ToString();
            Global.pcSunkDouble = Global.challengeGemCost[Global.cityID];
            Global.gcSunkDouble = Global.challengeCoinCost[Global.cityID];

            Global.upgradeName = string.Empty + cityNamesForAnalytics[Global.cityID];
            Global.itemCurrentUpgradeLevel = 0;
            Global.currencySunkNameForSwrve = "challenge_mode_unlock." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID);

            Global.totalChallengesBoughtin++;
            Playblazer.PBManager.instance.SavePropertiesData(true);
            PropertiesManager.GetInstance().SetPlayerTotalChallengesBoughtIn(Global.totalChallengesBoughtin);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
            Global.totalCoinsSpent += Global.challengeCoinCost[Global.cityID];
            Global.totalGemsSpent += Global.challengeGemCost[Global.cityID];

            Global.isSeasonalEventBoughtIn = false;
            // Set before challenge_bought_in is sent.
            AnalyticsManager.cityIdForChallengeBoughtIn = Global.cityID;

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_bought_in);

            CheckAchievement();
            TopicsManager.GetInstance().SubscribeToTopic("challenge_mode_engagers");
            TopicsManager.GetInstance().SubscribeToTopic("challenge_mode_slackers");
            TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "challenge_mode_avoiders" });
            if (!String.IsNullOrEmpty(Global.ChallengeTriggerTime))
            {
                DateTime startTime = Convert.ToDateTime(Global.ChallengeTriggerTime);
                if (Global.cityIDForEnableChallenge != -1 && startTime.Year != 1 && MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.ServerTime))
                {
                    DateTime currentTime2 = Convert.ToDateTime(Global.ServerTime);
                    TimeSpan t1 = currentTime2 - startTime;
                    if (t1.TotalDays >= 0 && (int)t1.TotalDays == 3)
                    {
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("challenge_mode_last_day_slackers");
                    }
                }
            }
            SetStatScreen(Global.cityID);
            CheckCities();
            CheckRamenStreetAbTest();
            CheckTacoStreetAbTest();
        }
        else
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            // When the level requirement is not met, only the disabled sound plays. No store popup
            // is shown.
            if (Global.latestLevelUnlocked[Global.cityID] <= Global.Lfirebase_allproductUnlockedIncity[Global.cityID])
            {
                return;
            }
            else
            {
                string text;

                // A gem shortfall gets its own message only when coins are sufficient. If both are
                // short, the coin message wins.
                if ((GameManager.TC >= Global.challengeCoinCost[Global.cityID]) &&
                (GameManager.TG < Global.challengeGemCost[Global.cityID]))
                {
                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        text = ArabicFixer.Fix(Localization.Get("notEnoughGems"), false, false);
                    }
                    else
                    {
                        text = Localization.Get("notEnoughGems");
                    }
                    // OnStoreClick uses this to open the matching store tab.
                    storeID = 1;
                    MainMenuState.instance.xForLooping = 0;
                    MainMenuState.instance.DisplayTextPopUp(true, text, true);
                }
                else if (GameManager.TC <= Global.challengeCoinCost[Global.cityID])
                {
                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        text = ArabicFixer.Fix(Localization.Get("notEnoughCoins"), false, false);
                    }
                    else
                    {
                        text = Localization.Get("notEnoughCoins");
                    }
                    storeID = 0;
                    MainMenuState.instance.xForLooping = 0;
                    MainMenuState.instance.DisplayTextPopUp(true, text, true);
                }
                storeOkButton.SetActive(true);
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

            }
        }
    }

    void CheckAchievement()
    {
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend50Gems);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
    }

    #region Challenge Mode
    /// <summary>
    /// Kept in PlayerPrefs so it survives restarts. It defaults to false.
    /// </summary>
    public static bool IsChallengeForCurrentWeekCompleted
    {
        get { return PlayerPrefsX.GetBool("IsChallengeForCurrentWeekCompleted", false); }
        set { PlayerPrefsX.SetBool("IsChallengeForCurrentWeekCompleted", value); }
    }

    /// <summary>
    /// Throws away a stored date once the finish popup is pending for an expired, uncompleted
    /// challenge. It then rebuilds it as "month/date/year time" only when empty, so an existing
    /// date is never overwritten.
    /// </summary>
    public void CalculateChallengeEnableDate()
    {
        if (Global.cityIDForEnableChallenge != -1)
        {
            if (Global.SettingChallengeFnshPopup && !Global.isChallangeCompleted[Global.cityID] &&
                        Global.isChallangedtimerEnd[Global.cityID] && !string.IsNullOrEmpty(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge]))
            {
                Global.notificationDateForChallenge[Global.cityIDForEnableChallenge] = string.Empty;
            }
            if (string.IsNullOrEmpty(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge]))
            {
                Global.isChallangedtimerEnd[Global.cityIDForEnableChallenge] = false;
                Global.notificationDateForChallenge[Global.cityIDForEnableChallenge] = string.Concat(Global.challangeStartMonth, "/",
                  Global.challangeStartDate, "/", Global.challangeStartYear, " ", Global.challangeStartTime).ToString();
                Global.SavenotificationDateForChallenge(Global.cityIDForEnableChallenge);
                Global.SettingChallengeFnshPopup = false;
            }
        }
    }

    /// <summary>
    /// Seconds until the stored challenge date. The result is negative once that date has passed.
    /// </summary>
    public static void CalculateTimeForEnableCookOffButton()
    {
        if (Global.cityIDForEnableChallenge != -1)
        {
            if (!string.IsNullOrEmpty(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge]))
            {
                DateTime currentTime;
                DateTime challangeTriggertime = Convert.ToDateTime(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge]);
                TimeSpan diff;
                if (MenuSystem.CheckInternetConnection())
                {
                    // Uses server time online and falls back to the device clock offline, which
                    // the player can change.
                    currentTime = Convert.ToDateTime(Global.ServerTime);
                    diff = challangeTriggertime - currentTime;
                }
                else
                {
                    currentTime = DateTime.Now;
                    diff = challangeTriggertime - currentTime;
                }
                // Whole seconds of the span. 1d 2h 3m 4s gives 86400 + 7200 + 180 + 4 = 93784.
                Global.challangeRemaingTimeForNotifiInSec[Global.cityIDForEnableChallenge] = diff.Days * 86400 + diff.Hours * 3600 + diff.Minutes * 60 + diff.Seconds;
            }
        }
    }

    public void ChallengeOverPopUp()
    {
        // When a seasonal event conflicts with the challenge, the popup also needs SessionHandler
        // to have flagged expiry.
        if (!SeasonalEventManager.isConflictsWithChallenge)
        {
            if (!ChallangeModeFineshPopup.activeSelf && !isChallengeOverPopUpShown)
            {
                ChallangeModeFineshPopup.transform.parent.gameObject.SetActive(true);
                ChallangeModeFineshPopup.SetActive(true);
                CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
                CityMapScreenCanvas.SetActive(false);
            }
        }
        else
        {
            if (!ChallangeModeFineshPopup.activeSelf && SessionHandler.isChallengeExpired && !isChallengeOverPopUpShown)
            {
                ChallangeModeFineshPopup.transform.parent.gameObject.SetActive(true);
                ChallangeModeFineshPopup.SetActive(true);
                CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
                CityMapScreenCanvas.SetActive(false);
            }
        }
        // The expiry flag is cleared on every call, shown or not, so one expiry can trigger the
        // popup at most once.
        SessionHandler.isChallengeExpired = false;
    }

    public void closeChallengeOverPopUp()
    {
        // Set first so ChallengeOverPopUp will not reopen the popup during the rest of the
        // session.
        isChallengeOverPopUpShown = true;
        ChallangeModeFineshPopup.transform.parent.gameObject.SetActive(false);
        ChallangeModeFineshPopup.SetActive(false);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        CityMapScreenCanvas.SetActive(true);
        if (Global.preCityIDForEnableChallenge != -1)
        {
            cities[Global.preCityIDForEnableChallenge].challangeModepopup.transform.parent.gameObject.SetActive(false);
            cities[Global.preCityIDForEnableChallenge].challangeModepopup.SetActive(false);
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
            CityMapScreenCanvas.SetActive(true);
        }

        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            // A pending limited-offer expiry message is shown once, and both offer flags are then
            // cleared.
            if (!PitchSystem.IsStarterPackTimerEnded || PitchSystem.IsOfferAvailable)
            {
                if (PitchSystem.isOfferTimerEnded)
                {
                    MainMenuState.instance.xForLooping = 0;
                    MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("limitedOfferExpired") + "\n" + Localization.Get("whenNextOfferAvailable"), true, 2);

                    PitchSystem.IsOfferAvailable = false;
                    PitchSystem.IsStarterPackTimerEnded = true;
                }
            }
            CheckChallengeTrigger();
            settingChallengeUI();
        }
        else if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState || MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState)
        {
            // On level or upgrade screens the popup closes by transitioning to state 0 instead of
            // refreshing the map.
            MenuSystem.instance.CloudStateTransition(0);
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    }
    /// <summary>
    /// Shows the Cook Off button during the four-day window and restarts the countdown and daily
    /// bonus timers. Any exception aborts the rest silently.
    /// </summary>
    public void settingChallengeUI()
    {
        try
        {
			if (Global.cityIDForEnableChallenge != -1)
			{
				DateTime currentDate;
				TimeSpan diff;
				var date = default(DateTime);
				// ChallengeTriggerTime is used first, and the city's stored timer only when it is
				// missing.
				if (String.IsNullOrEmpty(Global.ChallengeTriggerTime) && !string.IsNullOrEmpty(Global.challangeTimer[Global.cityIDForEnableChallenge]))
				{
					date = Convert.ToDateTime(Global.challangeTimer[Global.cityIDForEnableChallenge]);
				}
				else if (!String.IsNullOrEmpty(Global.ChallengeTriggerTime))
				{
					date = Convert.ToDateTime(Global.ChallengeTriggerTime);
				}

				// Year 1 is default(DateTime), meaning neither source gave a date.
				if (date.Year != 1)
				{
					if (MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.ServerTime))
					{
						currentDate = Convert.ToDateTime(Global.ServerTime);
						diff = currentDate - date;
					}
					else
					{
						currentDate = DateTime.Now;
						diff = currentDate - date;
					}
					// The window is 0 up to 4 days, matching the 96-hour countdown. The button
					// appears only while the challenge is unlocked and not yet bought into.
					if (diff.TotalDays >= 0 && diff.TotalDays < 4 && Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] && !Global.isChallengeEnabled[Global.cityIDForEnableChallenge])
					{
                        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                        {

                            cities[Global.cityIDForEnableChallenge].challangeButton.SetActive(true);
                            IsChallengeForCurrentWeekCompleted = false;
                        }
                        resettingChallengeDate();
                    }
				}

				for (int v = 0; v < Global.citiesUnlocked.Length; v++)
				{
					if (!isDailyBonustimerstarted[v] && !string.IsNullOrEmpty(Global.dailyBonusTimer[v]) && !isPlayButtonClicked && Global.latestLevelUnlocked[v] > 1)
					{
						// Only one daily-bonus coroutine handle is kept. Starting a new one stops
						// the previous one first.
						if (dailyBonusCoroutine != null)
							StopCoroutine(dailyBonusCoroutine);
						dailyBonusCoroutine = null;

						dailyBonusCoroutine = StartDailyBonusTimer(Global.cityIDForEnableChallenge);
						isDailyBonustimerRunning[v] = true;
						StartCoroutine(dailyBonusCoroutine);

					}
				}
			}

			for (int v = 0; v < Global.isChallangeUnlocked.Length; v++)
            {
                if (Global.isChallangeUnlocked[v])
                {

                    if (string.IsNullOrEmpty(Global.challangeTimer[v]))
                    {
                        Global.challangeTimer[v] = string.Concat(Global.challangeStartMonth, "/",
                        Global.challangeStartDate, "/", Global.challangeStartYear, " ", Global.challangeStartTime).ToString();
                        Global.SaveChallangeTimer(v);
                    }

                    if (!isChallangedtimerstarted && !string.IsNullOrEmpty(Global.challangeTimer[v]))
                    {
                        isChallangedtimerRunning = true;
                        StartCoroutine(StartChallangeTimer(v));
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }
    #endregion
}
