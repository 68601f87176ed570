using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Purchasing;
public partial class UpgradeMenuState : MenuState
{

	static int availableKitchenItems = 0;

    /// <summary>
    /// Runs the unlock check for the Asian city's auto cooker, then starts its countdown. The offer
    /// opens once, when enough starred levels in a row from the start of city 5 are reached, and
    /// lasts 72 hours from that moment.
    /// </summary>
    public void CheckForAutoCookerUnlockedAsian()
    {
        // Loads the saved start date first, so the end date worked out below comes from the first
        // unlock and not from the current time.
        LoadDateAsian();

        // Skipped once the offer has expired or the cooker was bought, so neither the popup nor a
        // new start date can come back after that.
        if (Global.isAutoCookerPurchasedTimerEndAsian == false && Global.isAutoCookerPurchasedForAsian == false)
        {
            // The city's first level index is the city number times that city's level count. With
            // 40 levels per city, city 5 covers entries 200 to 239.
            int levelNumber = 5* Global.totalLevelsPerCity[5];
            int seenLevelCount = 0;
            bool isPreviousLocked = false;
            // Counts starred levels from the city's first level and stops at the first level with
            // zero stars, so only an unbroken run from the start counts. A value outside 0 to 3
            // neither counts nor stops the run.
            for (int i = levelNumber; i < levelNumber+ Global.totalLevelsPerCity[5]; i++)
            {
                if (Global.starsAchievedPerLevel[i] > 0 && Global.starsAchievedPerLevel[i] <= 3)
                    seenLevelCount++;
                else if (Global.starsAchievedPerLevel[i] == 0)
                    isPreviousLocked = true;

                if (isPreviousLocked)
                    break;
            }

            // The initial 2 is always replaced. The cheat flag lowers the threshold to 5;
            // otherwise 31 starred levels are needed in this city.
            int unlockCount = 2;
            if (Global.isCheatEnabled)
                unlockCount = 5;
            else
                unlockCount = 31;

            if (seenLevelCount >= unlockCount)
            {
                // Only the first unlock records the start date and shows the popup. Later calls
                // keep the saved date, so reopening the menu does not restart the 72 hours.
                if (Global.isAutoCookerUnlockedForAsian == false)
                {
                    startDateAutoCookerAvailableForAsian = System.DateTime.Now;
                    SaveDateAsian();
                    autoCookerAsian.autoCookerUnlockInfoPopupAsian.SetActive(true);
                }

                // Set after the first-unlock branch so that branch can still see the old value on
                // the first pass.
                Global.isAutoCookerUnlockedForAsian = true;
            }
        }

        if (Global.isAutoCookerUnlockedForAsian == true && Global.isAutoCookerPurchasedForAsian == false)
        {
            // The end date is the start plus 72 hours. A start at 10:00 on one day ends at 10:00
            // three days later, whatever the time of the current call.
            double remainingHours = 72;
            endDateAsian = startDateAutoCookerAvailableForAsian.AddHours(remainingHours);

            StartCoroutine(CheckTimerAsian());
        }
    }

    /// <summary>
    /// Same unlock flow as the Asian cooker, for the BBQ oven in city 6 with a threshold of 29
    /// starred levels.
    /// </summary>
    public void CheckForAutoOvenUnlockedBBQ()
    {
        LoadDateBBQ();

        if (Global.isAutoOvenPurchasedTimerEndBBQ == false && Global.isAutoOvenPurchasedForBBQ == false)
        {
            int levelNumber = 6* Global.totalLevelsPerCity[6];
            int seenLevelCount = 0;
            bool isPreviousLocked = false;
            for (int i = levelNumber; i < levelNumber+ Global.totalLevelsPerCity[6]; i++)
            {
                if (Global.starsAchievedPerLevel[i] > 0 && Global.starsAchievedPerLevel[i] <= 3)
                    seenLevelCount++;
                else if (Global.starsAchievedPerLevel[i] == 0)
                    isPreviousLocked = true;

                if (isPreviousLocked)
                    break;
            }

            int unlockCount = 2;
            if (Global.isCheatEnabled)
                unlockCount = 5;
            else
                unlockCount = 29;

            if (seenLevelCount >= unlockCount)
            {
                if (Global.isAutoOvenUnlockedForBBQ == false)
                {
                    startDateAutoOvenAvailableForBBQ = System.DateTime.Now;
                    SaveDateBBQ();
                    autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.SetActive(true);
                }

                Global.isAutoOvenUnlockedForBBQ = true;
            }
        }

        if (Global.isAutoOvenUnlockedForBBQ == true && Global.isAutoOvenPurchasedForBBQ == false)
        {
            double remainingHours = 72;
            endDateBBQ = startDateAutoOvenAvailableForBBQ.AddHours(remainingHours);

            StartCoroutine(CheckTimerBBQ());
        }
    }

    /// <summary>
    /// Same unlock flow, for the Ramen Street oven in city 15 with a threshold of 17 starred
    /// levels.
    /// </summary>
    public void CheckForAutoOvenUnlockedRamenStreet()
    {
        LoadDateRamenStreet();

        if (Global.isAutoOvenPurchasedTimerEndRamen == false && Global.isAutoOvenPurchasedForRamen == false)
        {
            int levelNumber = 15 * Global.totalLevelsPerCity[15];
            int seenLevelCount = 0;
            bool isPreviousLocked = false;
            for (int i = levelNumber; i < levelNumber + Global.totalLevelsPerCity[15]; i++)
            {
                if (Global.starsAchievedPerLevel[i] > 0 && Global.starsAchievedPerLevel[i] <= 3)
                    seenLevelCount++;
                else if (Global.starsAchievedPerLevel[i] == 0)
                    isPreviousLocked = true;

                if (isPreviousLocked)
                    break;
            }

            int unlockCount = 2;
            if (Global.isCheatEnabled)
                unlockCount = 5;
            else
                unlockCount = 17;

            if (seenLevelCount >= unlockCount)
            {
                if (Global.isAutoOvenUnlockedForRamenStreet == false)
                {
                    startDateAutoOvenAvailableForRamenStreet = System.DateTime.Now;
                    SaveDateRamenStreet();
                    autoOvenRamenStreet.autoCookerUnlockInfoPopupRamenStreet.SetActive(true);
                }

                Global.isAutoOvenUnlockedForRamenStreet = true;
            }
        }

        if (Global.isAutoOvenUnlockedForRamenStreet == true && Global.isAutoOvenPurchasedForRamen == false)
        {
            double remainingHours = 72;
            endDateRamenStreet = startDateAutoOvenAvailableForRamenStreet.AddHours(remainingHours);

            StartCoroutine(CheckTimeRamenStreet());
        }
    }

    /// <summary>
    /// Same unlock flow, for the Taco Street cooker in city 16 with a threshold of 26 starred
    /// levels.
    /// </summary>
    public void CheckForAutoCookerUnlockedTacoStreet()
    {
        LoadDateTacoStreet();

        if (Global.isAutoCookerPurchasedTimerEndTaco == false  && Global.isAutoCookerPurchasedForTaco == false)
        {
            int levelNumber = 16 * Global.totalLevelsPerCity[16];
            int seenLevelCount = 0;
            bool isPreviousLocked = false;
            for (int i = levelNumber; i < levelNumber + Global.totalLevelsPerCity[16]; i++)
            {
                if (Global.starsAchievedPerLevel[i] > 0 && Global.starsAchievedPerLevel[i] <= 3)
                    seenLevelCount++;
                else if (Global.starsAchievedPerLevel[i] == 0)
                    isPreviousLocked = true;

                if (isPreviousLocked)
                    break;
            }

            int unlockCount = 2;
            if (Global.isCheatEnabled)
                unlockCount = 5;
            else
                unlockCount = 26;

            if (seenLevelCount >= unlockCount)
            {
                if (Global.isAutoCookerUnlockedForTaco == false)
                {
                    startDateAutoCookerAvailableForTacoStreet = System.DateTime.Now;
                    SaveDateTacoStreet();
                    autoCookerTacoStreet.autoCookerUnlockInfoPopupTaco.SetActive(true);
                }

                Global.isAutoCookerUnlockedForTaco = true;
            }
        }

        if (Global.isAutoCookerUnlockedForTaco == true && Global.isAutoCookerPurchasedForTaco == false)
        {
            double remainingHours = 72;
            endDateTacoStreet = startDateAutoCookerAvailableForTacoStreet.AddHours(remainingHours);

            StartCoroutine(CheckTimeTacoStreet());
        }
    }


    /// <summary>
    /// Same unlock flow for the Breakfast cooker in city 7 with a threshold of 27. Unlike the four
    /// checks above, the countdown here starts only while the upgrade menu is the current state.
    /// </summary>
    public void CheckForAutoCookerUnlockedBreakFast()
    {
        LoadDateBreakFast();

        if (Global.isAutoCookerPurchasedTimerEndBreakFast == false && Global.isAutoCookerPurchasedForBreakFast == false)
        {
            int levelNumber = 7 * Global.totalLevelsPerCity[7];
            int seenLevelCount = 0;
            bool isPreviousLocked = false;
            for (int i = levelNumber; i < levelNumber + Global.totalLevelsPerCity[7]; i++)
            {
                if (Global.starsAchievedPerLevel[i] > 0 && Global.starsAchievedPerLevel[i] <= 3)
                    seenLevelCount++;
                else if (Global.starsAchievedPerLevel[i] == 0)
                    isPreviousLocked = true;

                if (isPreviousLocked)
                    break;
            }

            int unlockCount = 2;
            if (Global.isCheatEnabled)
                unlockCount = 5;
            else
                unlockCount = 27;

            if (seenLevelCount >= unlockCount)
            {
                if (Global.isAutoCookerUnlockedForBreakFast == false)
                {
                    startDateAutoCookerAvailableForBreakFast = System.DateTime.Now;
                    SaveDateBreakFast();
                    autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.SetActive(true);
                }

                Global.isAutoCookerUnlockedForBreakFast = true;
            }
        }

        if (Global.isAutoCookerUnlockedForBreakFast == true && Global.isAutoCookerPurchasedForBreakFast == false)
        {
            // The date is still loaded and the unlock recorded from any menu state. Only the end
            // date and the countdown wait for the upgrade menu.
            if (MenuSystem.instance.CurrentStateID.Equals(StateID.UpgradeMenuState))
            {
                double remainingHours = 72;
                endDateBreakFast = startDateAutoCookerAvailableForBreakFast.AddHours(remainingHours);

                StartCoroutine(CheckTimerBreakFast());
            }
        }
    }

    /// <summary>
    /// Same unlock flow for the Ice Cream cooker in city 9 with a threshold of 28.
    /// </summary>
    public void CheckForAutoCookerUnlockedIceCream()
    {
        LoadDateIceCream();

        // Only the expiry flag gates this block, so the unlock check also runs after a purchase.
        // The purchase flag then only stops the countdown below.
        if (Global.isAutoCookerPurchasedTimerEndIceCream == false )
        {
            int levelNumber = 9 * Global.totalLevelsPerCity[9];
            int seenLevelCount = 0;
            bool isPreviousLocked = false;
            for (int i = levelNumber; i < levelNumber + Global.totalLevelsPerCity[9]; i++)
            {
                if (Global.starsAchievedPerLevel[i] > 0 && Global.starsAchievedPerLevel[i] <= 3)
                    seenLevelCount++;
                else if (Global.starsAchievedPerLevel[i] == 0)
                    isPreviousLocked = true;

                if (isPreviousLocked)
                    break;
            }

            int unlockCount = 2;
            if (Global.isCheatEnabled)
                unlockCount = 5;
            else
                unlockCount = 28;

            if (seenLevelCount >= unlockCount)
            {
                if (Global.isAutoCookerUnlockedForIceCream == false)
                {
                    startDateAutoCookerAvailableForIceCream = System.DateTime.Now;
                    SaveDateIceCream();
                    autoCookerIceCream.autoCookerUnlockInfoPopupIceCream.SetActive(true);
                }

                Global.isAutoCookerUnlockedForIceCream = true;
            }
        }

        if (Global.isAutoCookerUnlockedForIceCream == true && Global.isAutoCookerPurchasedForIceCream == false)
        {
            if (MenuSystem.instance.CurrentStateID.Equals(StateID.UpgradeMenuState))
            {
                double remainingHours = 72;
                endDateIceCream = startDateAutoCookerAvailableForIceCream.AddHours(remainingHours);

                StartCoroutine(CheckTimerIceCream());
            }
        }
    }

    /// <summary>
    /// Same unlock flow for the Bubble Tea cooker in city 10 with a threshold of 28. This block is
    /// gated by isAutoCookerEnabledForBubbleTea and not by the purchase or expiry flags.
    /// </summary>
    public void CheckForAutoCookerUnlockedBubbleTea()
    {
        LoadDateBubbleTea();

        if (Global.isAutoCookerEnabledForBubbleTea == false)
        {
            int levelNumber = 10 * Global.totalLevelsPerCity[10];
            int seenLevelCount = 0;
            bool isPreviousLocked = false;
            for (int i = levelNumber; i < levelNumber + Global.totalLevelsPerCity[10]; i++)
            {
                if (Global.starsAchievedPerLevel[i] > 0 && Global.starsAchievedPerLevel[i] <= 3)
                    seenLevelCount++;
                else if (Global.starsAchievedPerLevel[i] == 0)
                    isPreviousLocked = true;

                if (isPreviousLocked)
                    break;
            }

            int unlockCount = 2;
            if (Global.isCheatEnabled)
                unlockCount = 5;
            else
                unlockCount = 28;

            if (seenLevelCount >= unlockCount)
            {
                if (Global.isAutoCookerUnlockedForBubbleTea == false)
                {
                    startDateAutoCookerAvailableForBubbleTea = System.DateTime.Now;
                    SaveDateBubbleTea();
                    autoCookerBubbleTea.autoCookerUnlockInfoPopupBubbleTea.SetActive(true);
                }

                Global.isAutoCookerUnlockedForBubbleTea = true;
            }
        }

        if (Global.isAutoCookerUnlockedForBubbleTea == true && Global.isAutoCookerPurchasedForBubbleTea == false)
        {
            if (MenuSystem.instance.CurrentStateID.Equals(StateID.UpgradeMenuState))
            {
                double remainingHours = 72;
                endDateBubbleTea = startDateAutoCookerAvailableForBubbleTea.AddHours(remainingHours);

                StartCoroutine(CheckTimerBubbleTea());
            }
        }
    }

    /// <summary>
    /// Same unlock flow for the Alpine cooker in city 12 with a threshold of 28, gated by
    /// isAutoCookerEnabledForAlpine.
    /// </summary>
    public void CheckForAutoCookerUnlockedAlpine()
    {
        LoadDateAlpine();

        if (Global.isAutoCookerEnabledForAlpine == false)
        {
            int levelNumber = 12 * Global.totalLevelsPerCity[12];
            int seenLevelCount = 0;
            bool isPreviousLocked = false;
            for (int i = levelNumber; i < levelNumber + Global.totalLevelsPerCity[12]; i++)
            {
                if (Global.starsAchievedPerLevel[i] > 0 && Global.starsAchievedPerLevel[i] <= 3)
                    seenLevelCount++;
                else if (Global.starsAchievedPerLevel[i] == 0)
                    isPreviousLocked = true;

                if (isPreviousLocked)
                    break;
            }

            int unlockCount = 2;
            if (Global.isCheatEnabled)
                unlockCount = 5;
            else
                unlockCount = 28;

            if (seenLevelCount >= unlockCount)
            {
                if (Global.isAutoCookerUnlockedForAlpine == false)
                {
                    startDateAutoCookerAvailableForAlpine = System.DateTime.Now;
                    SaveDateAlpine();
                    autoCookerAlpine.autoCookerUnlockInfoPopupAlpine.SetActive(true);
                }

                Global.isAutoCookerUnlockedForAlpine = true;
            }
        }

        if (Global.isAutoCookerUnlockedForAlpine == true && Global.isAutoCookerPurchasedForAlpine == false)
        {
            if (MenuSystem.instance.CurrentStateID.Equals(StateID.UpgradeMenuState))
            {
                double remainingHours = 72;
                endDateAlpine = startDateAutoCookerAvailableForAlpine.AddHours(remainingHours);

                StartCoroutine(CheckTimerAlpine());
            }
        }
    }


    /// <summary>
    /// Same unlock flow for the Tapas cooker in city 13 with a threshold of 29, gated by
    /// isAutoCookerEnabledForTapas.
    /// </summary>
    public void CheckForAutoCookerUnlockedTapas()
    {
        LoadDateTapas();

        if (Global.isAutoCookerEnabledForTapas == false)
        {
            int levelNumber = 13 * Global.totalLevelsPerCity[13];
            int seenLevelCount = 0;
            bool isPreviousLocked = false;
            for (int i = levelNumber; i < levelNumber + Global.totalLevelsPerCity[13]; i++)
            {
                if (Global.starsAchievedPerLevel[i] > 0 && Global.starsAchievedPerLevel[i] <= 3)
                    seenLevelCount++;
                else if (Global.starsAchievedPerLevel[i] == 0)
                    isPreviousLocked = true;

                if (isPreviousLocked)
                    break;
            }

            int unlockCount = 2;
            if (Global.isCheatEnabled)
                unlockCount = 5;
            else
                unlockCount = 29;


            if (seenLevelCount >= unlockCount)
            {
                // Here the start date and popup are also left alone when the cooker is already
                // bought.
                if (Global.isAutoCookerUnlockedForTapas == false && Global.isAutoCookerPurchasedForTapas == false)
                {
                    startDateAutoCookerAvailableForTapas = System.DateTime.Now;
                    SaveDateTapas();
                    // This popup is reached through its gameObject, while the close handler below
                    // calls SetActive on the field directly.
                    autoCookerTapas.autoCookerUnlockInfoPopupTapas.gameObject.SetActive(true);
                }

                Global.isAutoCookerUnlockedForTapas = true;
            }
        }

        if (Global.isAutoCookerUnlockedForTapas == true && Global.isAutoCookerPurchasedForTapas == false)
        {
            if (MenuSystem.instance.CurrentStateID.Equals(StateID.UpgradeMenuState))
            {
                double remainingHours = 72;
                endDateTapas = startDateAutoCookerAvailableForTapas.AddHours(remainingHours);

                StartCoroutine(CheckTimerTapas());
            }
        }
    }
    /// <summary>
    /// Plays the button tap only while isOnceAutocookerCloseSoundPlayed is false. Nothing in this
    /// method changes that flag.
    /// </summary>
    void CloseButtonSoundPlayOnce()
    {
        if(!isOnceAutocookerCloseSoundPlayed)
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    }
    /// <summary>
    /// Countdown for the pasta auto cooker. It polls every 0.2 seconds until the offer is bought or
    /// expires, so the first label update comes only after the first wait.
    /// </summary>
    public IEnumerator CheckTimer()
    {
        while (Global.isAutoCookerUnlockedForPasta == true && Global.isAutoCookerPurchased == false)
        {
            yield return new WaitForSeconds(0.2f);
            // Uses the device's local time, so the remaining time moves with the device clock.
            TimeSpan remaingTime = endDate - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            // Days, hours and minutes are the TimeSpan's components, not totals: 50 hours 5
            // minutes left shows "2d:2h:5m". Seconds are left out of the label but still decide
            // expiry, so "0d:0h:0m" can show for up to a minute before the offer ends.
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoCookerTimerLable.text = timeRemaining;
            autoCookerUnlockInfoPopupTimerLable.text = timeRemaining;

            // After the end date every component is zero or negative, because a TimeSpan's
            // components share its sign. The check therefore fires at the deadline or on the first
            // poll after it.
            if (day <= 0 && hour <=0 && min <= 0 && sec <= 0)
            {
                // Clearing the unlocked flag ends the while loop on its next check, so this block
                // runs once per coroutine.
                Global.isAutoCookerUnlockedForPasta = false;
                Global.isAutoCookerPurchasedTimerEnd = true;
                // Passes the flag that was just cleared, so the UI is set to the locked state.
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForPasta);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Close handlers for the unlock popups. Each plays the tap sound, subject to the once flag,
    /// and hides only its own popup.
    /// </summary>
    public void DisableAutoCookerUnlockInfoPopup()
    {
        CloseButtonSoundPlayOnce();
        autoCookerUnlockInfoPopup.SetActive(false);
    }

    public void DisableAutoCookerUnlockInfoPopupTexMex()
    {
        CloseButtonSoundPlayOnce();
        autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.SetActive(false);
    }

    public void DisableAutoCookerUnlockInfoPopupSpaceStreet()
    {
        CloseButtonSoundPlayOnce();
        autoCookerSpaceStreet.autoCookerUnlockInfoPopupSpaceStreet.SetActive(false);
    }

    public void DisableAutoCookerUnlockInfoPopupAsian()
    {
        CloseButtonSoundPlayOnce();
        autoCookerAsian.autoCookerUnlockInfoPopupAsian.SetActive(false);
    }

    public void DisableAutoOvenUnlockInfoPopupBBQ()
    {
        CloseButtonSoundPlayOnce();
        autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.SetActive(false);
    }

    public void DisableAutoOvenUnlockInfoPopupRamenStreet()
    {
        CloseButtonSoundPlayOnce();
        autoOvenRamenStreet.autoCookerUnlockInfoPopupRamenStreet.SetActive(false);
    }

    public void DisableAutoOvenUnlockInfoPopupTacoStreet()
    {
        CloseButtonSoundPlayOnce();
        autoCookerTacoStreet.autoCookerUnlockInfoPopupTaco.SetActive(false);
    }

    public void DisableAutoCookerUnlockInfoPopupBreakFast()
    {
        CloseButtonSoundPlayOnce();
        autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.SetActive(false);
    }


    public void DisableAutoCookerUnlockInfoPopupIceCream()
    {
        CloseButtonSoundPlayOnce();
        autoCookerIceCream.autoCookerUnlockInfoPopupIceCream.SetActive(false);
    }

    public void DisableAutoCookerUnlockInfoPopupBubbleTea()
    {
        CloseButtonSoundPlayOnce();
        autoCookerBubbleTea.autoCookerUnlockInfoPopupBubbleTea.SetActive(false);
    }

    public void DisableAutoCookerUnlockInfoPopupAlpine()
    {
        CloseButtonSoundPlayOnce();
        autoCookerAlpine.autoCookerUnlockInfoPopupAlpine.SetActive(false);
    }


    public void DisableAutoCookerUnlockInfoPopupTapas()
    {
        CloseButtonSoundPlayOnce();
        autoCookerTapas.autoCookerUnlockInfoPopupTapas.SetActive(false);
    }


    /// <summary>
    /// Countdown for the Tex-Mex cooker. It uses the same label format and expiry rule as
    /// CheckTimer.
    /// </summary>
    public IEnumerator CheckTimerTexMex()
    {
        while (Global.isAutoCookerUnlockedForMaxicon == true && Global.isAutoCookerPurchasedForMaxicon == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateTexMex - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoCookerTexMex.autoCookerTimerLableTexMex.text = timeRemaining;
            autoCookerTexMex.autoCookerUnlockInfoPopupTimerLableTexMex.text = timeRemaining;

            // The purchase is rechecked here because it may have happened during the 0.2 second
            // wait after the loop condition was last read. Without it, a cooker bought just before
            // the deadline would be marked expired.
            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoCookerPurchasedForMaxicon == false)
            {
                Global.isAutoCookerUnlockedForMaxicon = false;
                Global.isAutoCookerPurchasedTimerEndTexMex = true;
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForMaxicon);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Countdown for the Space Street cooker. It uses the same format, polling and purchase recheck
    /// as the Tex-Mex timer.
    /// </summary>
    public IEnumerator CheckTimerSpaceStreet()
    {
        while (Global.isAutoCookerUnlockedForSpaceStreet == true && Global.isAutoCookerPurchasedForSpaceStreet == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateSpaceStreet - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoCookerSpaceStreet.autoCookerTimerLableSpaceStreet.text = timeRemaining;
            autoCookerSpaceStreet.autoCookerUnlockInfoPopupTimerLableSpaceStreet.text = timeRemaining;

            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoCookerPurchasedForSpaceStreet == false)
            {
                Global.isAutoCookerUnlockedForSpaceStreet = false;
                Global.isAutoCookerPurchasedTimerEndSpaceStreet = true;
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForSpaceStreet);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Countdown started by CheckForAutoCookerUnlockedAsian. It relies on endDateAsian being set
    /// before the coroutine starts.
    /// </summary>
    IEnumerator CheckTimerAsian()
    {
        while (Global.isAutoCookerUnlockedForAsian == true && Global.isAutoCookerPurchasedForAsian == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateAsian - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoCookerAsian.autoCookerTimerLableAsian.text = timeRemaining;
            autoCookerAsian.autoCookerUnlockInfoPopupTimerLableAsian.text = timeRemaining;

            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoCookerPurchasedForAsian == false)
            {
                Global.isAutoCookerUnlockedForAsian = false;
                // Setting the expiry flag keeps CheckForAutoCookerUnlockedAsian from unlocking the
                // offer again on later calls.
                Global.isAutoCookerPurchasedTimerEndAsian = true;
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForAsian);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Countdown started by CheckForAutoOvenUnlockedBBQ. It relies on endDateBBQ being set before
    /// the coroutine starts.
    /// </summary>
    IEnumerator CheckTimerBBQ()
    {
        while (Global.isAutoOvenUnlockedForBBQ == true && Global.isAutoOvenPurchasedForBBQ == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateBBQ - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoOvenBBQ.autoOvenTimerLableBBQ.text = timeRemaining;
            autoOvenBBQ.autoOvenUnlockInfoPopupTimerLableBBQ.text = timeRemaining;

            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoOvenPurchasedForBBQ == false)
            {
                Global.isAutoOvenUnlockedForBBQ = false;
                // Setting the expiry flag keeps the BBQ unlock check from reopening the offer.
                Global.isAutoOvenPurchasedTimerEndBBQ = true;
                SetUIForAutoCooker(Global.isAutoOvenUnlockedForBBQ);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Countdown started by CheckForAutoOvenUnlockedRamenStreet, reading endDateRamenStreet.
    /// </summary>
    IEnumerator CheckTimeRamenStreet()
    {
        while (Global.isAutoOvenUnlockedForRamenStreet == true && Global.isAutoOvenPurchasedForRamen == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateRamenStreet - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoOvenRamenStreet.autoCookerTimerLableRamenStreet.text = timeRemaining;
            autoOvenRamenStreet.autoCookerUnlockInfoPopupTimerLableRamenStreet.text = timeRemaining;

            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoOvenPurchasedForRamen == false)
            {
                Global.isAutoOvenUnlockedForRamenStreet = false;
                // Setting the expiry flag keeps the Ramen Street unlock check from reopening the
                // offer.
                Global.isAutoOvenPurchasedTimerEndRamen = true;
                SetUIForAutoCooker(Global.isAutoOvenUnlockedForRamenStreet);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Countdown started by CheckForAutoCookerUnlockedTacoStreet, reading endDateTacoStreet.
    /// </summary>
    IEnumerator CheckTimeTacoStreet()
    {
        while (Global.isAutoCookerUnlockedForTaco == true && Global.isAutoCookerPurchasedForTaco == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateTacoStreet - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoCookerTacoStreet.autoCookerTimerLableTaco.text = timeRemaining;
            autoCookerTacoStreet.autoCookerUnlockInfoPopupTimerLableTaco.text = timeRemaining;

            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoCookerPurchasedForTaco == false)
            {
                Global.isAutoCookerUnlockedForTaco = false;
                // Setting the expiry flag keeps the Taco Street unlock check from reopening the
                // offer.
                Global.isAutoCookerPurchasedTimerEndTaco = true;
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForTaco);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Countdown started by CheckForAutoCookerUnlockedBreakFast only while the upgrade menu is
    /// current.
    /// </summary>
    IEnumerator CheckTimerBreakFast()
    {
        while (Global.isAutoCookerUnlockedForBreakFast == true && Global.isAutoCookerPurchasedForBreakFast == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateBreakFast - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoCookerBreakFast.autoCookerTimerLableBreakFast.text = timeRemaining;
            autoCookerBreakFast.autoCookerUnlockInfoPopupTimerLableBreakFast.text = timeRemaining;

            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoCookerPurchasedForBreakFast == false)
            {
                Global.isAutoCookerUnlockedForBreakFast = false;
                // Setting the expiry flag keeps the Breakfast unlock check from reopening the
                // offer.
                Global.isAutoCookerPurchasedTimerEndBreakFast = true;
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForBreakFast);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Countdown started by CheckForAutoCookerUnlockedIceCream only while the upgrade menu is
    /// current.
    /// </summary>
    IEnumerator CheckTimerIceCream()
    {
        while (Global.isAutoCookerUnlockedForIceCream == true && Global.isAutoCookerPurchasedForIceCream == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateIceCream - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoCookerIceCream.autoCookerTimerLableIceCream.text = timeRemaining;
            autoCookerIceCream.autoCookerUnlockInfoPopupTimerLableIceCream.text = timeRemaining;

            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoCookerPurchasedForIceCream == false)
            {
                Global.isAutoCookerUnlockedForIceCream = false;
                // Setting the expiry flag is what gates the Ice Cream unlock check, so the offer
                // stays closed afterwards.
                Global.isAutoCookerPurchasedTimerEndIceCream = true;
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForIceCream);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Countdown started by CheckForAutoCookerUnlockedBubbleTea only while the upgrade menu is
    /// current.
    /// </summary>
    IEnumerator CheckTimerBubbleTea()
    {
        while (Global.isAutoCookerUnlockedForBubbleTea == true && Global.isAutoCookerPurchasedForBubbleTea == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateBubbleTea - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoCookerBubbleTea.autoCookerTimerLableBubbleTea.text = timeRemaining;
            autoCookerBubbleTea.autoCookerUnlockInfoPopupTimerLableBubbleTea.text = timeRemaining;

            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoCookerPurchasedForBubbleTea == false)
            {
                Global.isAutoCookerUnlockedForBubbleTea = false;
                Global.isAutoCookerPurchasedForBubbleTea = true;
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForBubbleTea);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Countdown started by CheckForAutoCookerUnlockedAlpine only while the upgrade menu is
    /// current.
    /// </summary>
    IEnumerator CheckTimerAlpine()
    {
        while (Global.isAutoCookerUnlockedForAlpine == true && Global.isAutoCookerPurchasedForAlpine == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateAlpine - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoCookerAlpine.autoCookerTimerLableAlpine.text = timeRemaining;
            autoCookerAlpine.autoCookerUnlockInfoPopupTimerLableAlpine.text = timeRemaining;

            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoCookerPurchasedForAlpine == false)
            {
                Global.isAutoCookerUnlockedForAlpine = false;
                Global.isAutoCookerPurchasedForAlpine = true;
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForAlpine);
                UpdateApplianceUI();
            }
        }
    }

    /// <summary>
    /// Countdown started by CheckForAutoCookerUnlockedTapas only while the upgrade menu is current.
    /// </summary>
    IEnumerator CheckTimerTapas()
    {
        while (Global.isAutoCookerUnlockedForTapas == true && Global.isAutoCookerPurchasedForTapas == false)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateTapas - System.DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = (day).ToString() + "d:" + hour.ToString() + "h:" + min.ToString() + "m";
            autoCookerTapas.autoCookerTimerLableTapas.text = timeRemaining;
            autoCookerTapas.autoCookerUnlockInfoPopupTimerLableTapas.text = timeRemaining;

            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && Global.isAutoCookerPurchasedForTapas == false)
            {
                Global.isAutoCookerUnlockedForTapas = false;
                Global.isAutoCookerPurchasedForTapas = true;
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForTapas);
                UpdateApplianceUI();
            }
        }
    }
}
