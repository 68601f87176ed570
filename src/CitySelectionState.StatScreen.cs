using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class CitySelectionState : MenuState
{
    //-------------------------------------
    //    Stat Screen Script STarts Here
    //-------------------------------------

    public void HideStatScreen()
    {
        if (stats != null && stats.statScreen != null && stats.statScreen.transform.parent != null)
        {
            stats.statScreen.transform.parent.gameObject.SetActive(false);
        }

        if (stats != null && stats.statScreen != null)
        {
            stats.statScreen.SetActive(false);
        }

        // The parent is activated as well, since an active canvas under an inactive parent is not
        // shown.
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        CityMapScreenCanvas.SetActive(true);
        // Stops the countdown from updating widgets on the hidden screen.
        if (dailyBonusCoroutine != null)
            StopCoroutine(dailyBonusCoroutine);
        Global.invokedFromState = "CitySelectionScreen";
        Global.nextAction = "GoBackToCitySelection";

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.location_stat_screen_shown);
    }

    public void OnClickHideStatButton()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        // During onboarding the screen stays open; the flow only advances when allLevelComplete is
        // set, and that flag is cleared so it runs once.
        if (!OnBoarding.instance.onBoardingPlaying)
        {
            HideStatScreen();
        }
        else
        {
            if (Global.allLevelComplete)
            {
                // do On boarding populartion
                Global.allLevelComplete = false;
                ShowCruiseRoyaleOnBoarding();

            }
        }


    }
    
    // Claim The Daily Bonus
    public void OnClickDailyBonusClaimButton()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        stats.dailyBonusClaimButton.SetActive(false);
        stats.dailyBonusTimer.gameObject.SetActive(true);
        stats.dailyBonusTimerProgressBar.gameObject.SetActive(true);
        stats.dailyBonusTimerProgressBarBG.gameObject.SetActive(true);
        // Stored as a current-culture string and parsed back with Convert.ToDateTime in
        // StartDailyBonusTimer.
        Global.dailyBonusTimer[Global.cityID] = System.DateTime.Now.ToString();
        Global.SaveDailyBonus();
        isDailyBonustimerEnd[Global.cityID] = false;
        Global.totalCoinsEarnedThroughoutTheGame += Global.dailyBonusAmount[Global.cityID];

        // Cleared here; the coroutine sets it again on its first tick.
        isDailyBonustimerstarted[Global.cityID] = false;
        GameManager.TC += Global.dailyBonusAmount[Global.cityID];
        PlayerExperience.IncreaseXPForSourceAndSync();

        MainMenuState.instance.UpdateTreasury();

        //----- Analytics Part -----
        Global.sourceType = "Daily Location Reward";
        Global.gcSourced = Global.dailyBonusAmount[Global.cityID] + "";
        Global.pcSourced = "0";
        Global.gcSourcedDouble = Global.dailyBonusAmount[Global.cityID];
        Global.pcSourcedDouble = 0;
        Global.monetizedGCCollection += (int)Global.dailyBonusAmount[Global.cityID];
        Global.monetizedPCCollection += 0;
        Global.sourceName = "" + cityNamesForAnalytics[Global.cityID];
        Global.offerID = "null"; Global.pitchResult = "null"; Global.pitchID = "null";
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
        //-----------------
        if (Global.cityID == 5)
        {
            Global.TotalDailyCoinCollectInAsianStreat += Global.dailyBonusAmount[Global.cityID];
            // Once the city 5 total reaches 1000, the missions are checked on every later claim
            // there.
            if(Global.TotalDailyCoinCollectInAsianStreat >= 1000)
            {
                MissionSystemManager.instance.CheckMissions();
            }
        }
        MainMenuState.instance.UpdateTreasury();
        GenerateCollectableCoins.instance.GenerateCoins(10, stats.dailyBonusClaimButton.transform.position, InAppPurchaseScript.instance.coinTargetPos.position);
        // A claim completes the statsEarningInfo onboarding step and ends onboarding playback.
        if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.statsEarningInfo)
        {
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.statsEarningInfo);
            OnBoarding.instance.onBoardingPlaying = false;
        }
        // Must be set before the coroutine starts, or its while loop exits at once.
        isDailyBonustimerRunning[Global.cityID] = true;
        
        // Only one countdown may drive the shared stats widgets, so the previous city's coroutine
        // is stopped first.
        if (dailyBonusCoroutine != null)
            StopCoroutine(dailyBonusCoroutine);
        dailyBonusCoroutine = null;
        dailyBonusCoroutine = StartDailyBonusTimer(Global.cityID);
        StartCoroutine(dailyBonusCoroutine);
    }

    // Start the Daily Bonus Timer
    public IEnumerator StartDailyBonusTimer(int cityID)
    {
        // Ends only when the running flag is cleared, at expiry with a non-default amount or from
        // outside; StopCoroutine also ends it.
        while (isDailyBonustimerRunning[cityID])
        {
            if (!string.IsNullOrEmpty(Global.dailyBonusTimer[cityID]))
            {
                isDailyBonustimerstarted[cityID] = true;
                System.DateTime claimedTime = System.Convert.ToDateTime(Global.dailyBonusTimer[cityID]);
                System.TimeSpan dailyBonusDuration = System.TimeSpan.FromHours(24.0D);
                System.TimeSpan timePassedDuration = System.DateTime.Now - claimedTime;
                System.TimeSpan TimeLeft = dailyBonusDuration - timePassedDuration;
                // TimeSpan.Hours is only 0-23, so whole days are folded in; 1 day 2 h left shows
                // "26".
                int hours = TimeLeft.Hours + TimeLeft.Days * 24;
                int minutes = TimeLeft.Minutes;
                int seconds = TimeLeft.Seconds;
                string now = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);

                // Example: 6 h 30 m since the claim gives 23400 s; with 86400 s below, the bar
                // fills to about 0.27.
                float timePassedInSec = (timePassedDuration.Hours * 3600) + (timePassedDuration.Minutes * 60) + timePassedDuration.Seconds;
                // The full 24 hours in seconds (86400), used as the divisor.
                float timeLeftInSec = 24 * 3600;
                if (stats.dailyBonusTimer != null)
                {
                    stats.dailyBonusTimer.text = now;
                }
                if (stats.dailyBonusTimerProgressBar != null)
                {
                    stats.dailyBonusTimerProgressBar.fillAmount = timePassedInSec / timeLeftInSec;
                }

                // Once time runs out every component is zero or negative, so this stays true on
                // every later tick.
                if (hours <= 0 && minutes <= 0 && seconds <= 0)
                {
                    // If the amount still equals the default, the claim button stays hidden and
                    // the running flag stays set, so this coroutine keeps ticking every second.
                    if (Global.dailyBonusAmount[cityID] != defaultDailyBonusAmount[cityID])
                    {
                        isDailyBonustimerEnd[cityID] = true;
                        isDailyBonustimerRunning[cityID] = false;
                        if (stats.dailyBonusClaimButton != null)
                        {
                            stats.dailyBonusClaimButton.SetActive(true);
                        }
                    }
                    else
                    {
                        if (stats.dailyBonusClaimButton != null)
                        {
                            stats.dailyBonusClaimButton.SetActive(false);
                        }
                    }
                    if (stats.dailyBonusTimer != null)
                    {
                        stats.dailyBonusTimer.gameObject.SetActive(false);
                    }
                    if (stats.dailyBonusTimerProgressBar != null)
                    {
                        stats.dailyBonusTimerProgressBar.gameObject.SetActive(false);
                    }
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

    public void OnClickShowHelpPopUp(int index)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        switch (index)
        {
            case 0:
                if (Global.oldLanguageSelected == "Arabic")
                {
                    stats.infoText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("earnReward24hrs"), false, false);
                    // Only UpperLeft is flipped; any other alignment is kept, and nothing sets it
                    // back for other languages.
                    if (stats.infoText.alignment == TextAnchor.UpperLeft)
                    {
                        stats.infoText.alignment = TextAnchor.UpperRight;
                    }
                }
                else
                {
                    stats.infoText.text = Localization.Get("earnReward24hrs");
                }
                break;
            case 1:

                if (Global.oldLanguageSelected == "Arabic")
                {
                    stats.infoText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("upgradeAdvantage"), false, false);
                    if (stats.infoText.alignment == TextAnchor.UpperLeft)
                    {
                        stats.infoText.alignment = TextAnchor.UpperRight;
                    }
                }
                else
                {
                    stats.infoText.text = Localization.Get("upgradeAdvantage");
                }

                break;
            case 2:
                if (Global.oldLanguageSelected == "Arabic")
                {
                    stats.infoText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("purchaseAndUpgradeTo"), false, false);
                    if (stats.infoText.alignment == TextAnchor.UpperLeft)
                    {
                        stats.infoText.alignment = TextAnchor.UpperRight;
                    }
                }
                else
                {
                    stats.infoText.text = Localization.Get("purchaseAndUpgradeTo");
                }
                break;

        }
        // An index other than 0-2 shows the pop-up with whatever text it last held.
        stats.levelRewardPopUp.SetActive(true);
    }

    public void OnClickCloseHelpPopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        stats.levelRewardPopUp.SetActive(false);
    }

    //-------------------------------------
    //	  Only To Show The City unlock PopUp
    //-------------------------------------
    public void OnClickCloseCityNotUnlockedPopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(false);
        cityNotUnlockedPopUp.SetActive(false);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        CityMapScreenCanvas.SetActive(true);

        
        // Both locked-city pop-ups are closed whatever was open, so the city map always ends up
        // visible.
        cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(false);
        cityUnlockInfoObjects.cityLockedPopUp.SetActive(false);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        CityMapScreenCanvas.SetActive(true);

        //-----------------------------------------------------------
        //      After Closing Locked City Map PopUp And If Locked City Tapped To Spend X coins
        //-----------------------------------------------------------
        if (PitchSystem.LockedCityTappedNotEnoughCurrency)
        {
            PitchSystem.LockedCityTappedNotEnoughCurrency = false;
        }
        //-----------------------------------------------------------
        //      After Closing Locked City Map PopUp And ON BOARDING Progress
        //-----------------------------------------------------------
        else if (Global.allLevelComplete)
        {
            // do On boarding populartion
            Global.allLevelComplete = false;
            ShowCruiseRoyaleOnBoarding();
        }
    }

    public void PlayDisableSound()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
    }
}
