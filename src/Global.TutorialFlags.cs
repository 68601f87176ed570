using System;
using UnityEngine;

public partial class Global  
{
    #region FTUE Flags Section

    #region FTUE FIFA Panel Flags

    /// <summary>
    /// Each flag below is stored under a PlayerPrefs key identical to the property name and reads
    /// false until set. Renaming a key makes existing players lose the flag and see the step again.
    /// </summary>
    public static bool IsFTUELoadingScreenNoInternetEventRegistered
    {
        // Unity writes PlayerPrefs changes to disk on PlayerPrefs.Save or a normal quit, so a flag
        // set just before a crash can read false on the next launch.
        get { return PlayerPrefsX.GetBool("IsFTUELoadingScreenNoInternetEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUELoadingScreenNoInternetEventRegistered", value); }
    }

    public static bool IsFTUELocationScreenEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUELocationScreenEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUELocationScreenEventRegistered", value); }
    }

    public static bool IsFTUELocationScreenCityTappedEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUELocationScreenCityTappedEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUELocationScreenCityTappedEventRegistered", value); }
    }
    
    public static bool IsFTUEGoaLShownEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUEGoaLShownEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUEGoaLShownEventRegistered", value); }
    }

    public static bool IsFTUECustomer01PastaTappedEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01PastaTappedEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01PastaTappedEventRegistered", value); }
    }

    public static bool IsFTUECustomer01SauceTappedEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01SauceTappedEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01SauceTappedEventRegistered", value); }
    }

    public static bool IsFTUECustomer01SauceWaitCompletedEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01SauceWaitCompletedEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01SauceWaitCompletedEventRegistered", value); }
    }

    public static bool IsFTUECustomer01SauceDragStartedEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01SauceDragStartedEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01SauceDragStartedEventRegistered", value); }
    }

    public static bool IsFTUECustomer01SauceDragFailureEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01SauceDragFailureEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01SauceDragFailureEventRegistered", value); }
    }

    public static bool IsFTUECustomer01SauceDragSuccessEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01SauceDragSuccessEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01SauceDragSuccessEventRegistered", value); }
    }

    public static bool IsFTUECustomer01PastaReadyToServeEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01PastaReadyToServeEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01PastaReadyToServeEventRegistered", value); }
    }

    public static bool IsFTUECustomer01CookedPastaDragStartEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01CookedPastaDragStartEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01CookedPastaDragStartEventRegistered", value); }
    }

    public static bool IsFTUECustomer01CookedPastaDragSuccessEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01CookedPastaDragSuccessEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01CookedPastaDragSuccessEventRegistered", value); }
    }

    public static bool IsFTUECustomer01CookedPastaDragFailureEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01CookedPastaDragFailureEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01CookedPastaDragFailureEventRegistered", value); }
    }

    public static bool IsFTUECustomer01TipPickupEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer01TipPickupEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer01TipPickupEventRegistered", value); }
    }

    public static bool IsFTUECustomer02AppearEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer02AppearEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer02AppearEventRegistered", value); }
    }

    public static bool IsFTUECustomer02PlaceOrderEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer02PlaceOrderEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer02PlaceOrderEventRegistered", value); }
    }
    public static bool IsFTUECustomer02CoffeeDragStartEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer02CoffeeDragStartEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer02CoffeeDragStartEventRegistered", value); }
    }

    public static bool IsFTUECustomer02CoffeeDragSuccessEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer02CoffeeDragSuccessEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer02CoffeeDragSuccessEventRegistered", value); }
    }

    public static bool IsFTUECustomer02CoffeeDragFailureEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer02CoffeeDragFailureEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer02CoffeeDragFailureEventRegistered", value); }
    }

    public static bool IsFTUECustomer02TipPickupEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer02TipPickupEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer02TipPickupEventRegistered", value); }
    }

    public static bool IsFTUECustomer03AppearEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer03AppearEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer03AppearEventRegistered", value); }
    }

    public static bool IsFTUECustomer03PlaceOrderEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUECustomer03PlaceOrderEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUECustomer03PlaceOrderEventRegistered", value); }
    }

    public static bool IsFTUEFreeplayCustomerAppearEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUEFreeplayCustomerAppearEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUEFreeplayCustomerAppearEventRegistered", value); }
    }

    public static bool IsFTUEFreeplayCustomerPlaceOrderEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUEFreeplayCustomerPlaceOrderEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUEFreeplayCustomerPlaceOrderEventRegistered", value); }
    }

    public static bool IsFTUEFreeplayCustomerOrderDeliveredEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUEFreeplayCustomerOrderDeliveredEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUEFreeplayCustomerOrderDeliveredEventRegistered", value); }
    }

    public static bool IsFTUEFreeplayCustomerWalkoutEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUEFreeplayCustomerWalkoutEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUEFreeplayCustomerWalkoutEventRegistered", value); }
    }

    public static bool IsFTUEFirstGameOverEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUEFirstGameOverEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUEFirstGameOverEventRegistered", value); }
    }

    public static bool IsFTUEFirstGameOverButtonPressedEventRegistered
    {
        get { return PlayerPrefsX.GetBool("IsFTUEFirstGameOverButtonPressedEventRegistered", false); }
        set { PlayerPrefsX.SetBool("IsFTUEFirstGameOverButtonPressedEventRegistered", value); }
    }
     
    #endregion FTUE FIFA Panel Flags

    #region FTUE NON-Linear Flags

    /// <summary>
    /// Non-linear tutorial steps. DragStart and Done flags are separate keys, so a step can record
    /// that a drag started without recording that it finished.
    /// </summary>
    public static bool IsFTUE029_L2_FTUETapOnPizzaBase_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE029_L2_FTUETapOnPizzaBase_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE029_L2_FTUETapOnPizzaBase_Done", value); }
    }

    public static bool IsFTUE030_L2_FTUEPutSomeCheese_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE030_L2_FTUEPutSomeCheese_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE030_L2_FTUEPutSomeCheese_Done", value); }
    }

    public static bool IsFTUE031_L2_FTUEPutItInTheOven_DragStart
    {
        get { return PlayerPrefsX.GetBool("IsFTUE031_L2_FTUEPutItInTheOven_DragStart", false); }
        set { PlayerPrefsX.SetBool("IsFTUE031_L2_FTUEPutItInTheOven_DragStart", value); }
    }

    public static bool IsFTUE032_L2_FTUEPutItInTheOven_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE032_L2_FTUEPutItInTheOven_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE032_L2_FTUEPutItInTheOven_Done", value); }
    }

    public static bool IsFTUE033_L2_FTUEPizzaBaking_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE033_L2_FTUEPizzaBaking_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE033_L2_FTUEPizzaBaking_Done", value); }
    }

    public static bool IsFTUE034_L2_FTUEPizzaServeToCustomer_DragStart
    {
        get { return PlayerPrefsX.GetBool("IsFTUE034_L2_FTUEPizzaServeToCustomer_DragStart", false); }
        set { PlayerPrefsX.SetBool("IsFTUE034_L2_FTUEPizzaServeToCustomer_DragStart", value); }
    }

    public static bool IsFTUE035_L2_FTUEPizzaServeToCustomer_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE035_L2_FTUEPizzaServeToCustomer_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE035_L2_FTUEPizzaServeToCustomer_Done", value); }
    }

    public static bool IsFTUE036_L2_FTUECollectTip_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE036_L2_FTUECollectTip_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE036_L2_FTUECollectTip_Done", value); }
    }

    public static bool IsFTUE037_L2_FTUEStartMakingChickenWings_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE037_L2_FTUEStartMakingChickenWings_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE037_L2_FTUEStartMakingChickenWings_Done", value); }
    }


    public static bool IsFTUE038_L2_FTUETapOnPizzaBase2_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE038_L2_FTUETapOnPizzaBase2_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE038_L2_FTUETapOnPizzaBase2_Done", value); }
    }

    public static bool IsFTUE039_L2_FTUEPutSomeCheese2_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE039_L2_FTUEPutSomeCheese2_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE039_L2_FTUEPutSomeCheese2_Done", value); }
    }

    public static bool IsFTUE040_L2_FTUEPutItInTheOven2_DragStart
    {
        get { return PlayerPrefsX.GetBool("IsFTUE040_L2_FTUEPutItInTheOven2_DragStart", false); }
        set { PlayerPrefsX.SetBool("IsFTUE040_L2_FTUEPutItInTheOven2_DragStart", value); }
    }

    public static bool IsFTUE041_L2_FTUEPutItInTheOven2_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE041_L2_FTUEPutItInTheOven2_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE041_L2_FTUEPutItInTheOven2_Done", value); }
    }

    public static bool IsFTUE042_L2_FTUEPizzaBaking2_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE042_L2_FTUEPizzaBaking2_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE042_L2_FTUEPizzaBaking2_Done", value); }
    }

    public static bool IsFTUE043_L2_FTUEPizza1DragToEmptySLot_DragStart
    {
        get { return PlayerPrefsX.GetBool("IsFTUE043_L2_FTUEPizza1DragToEmptySLot_DragStart", false); }
        set { PlayerPrefsX.SetBool("IsFTUE043_L2_FTUEPizza1DragToEmptySLot_DragStart", value); }
    }

    public static bool IsFTUE044_L2_FTUEPizza1DragToEmptySLot_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE044_L2_FTUEPizza1DragToEmptySLot_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE044_L2_FTUEPizza1DragToEmptySLot_Done", value); }
    }

    public static bool IsFTUE045_L2_FTUEPizza2DragToEmptySLot_DragStart
    {
        get { return PlayerPrefsX.GetBool("IsFTUE045_L2_FTUEPizza2DragToEmptySLot_DragStart", false); }
        set { PlayerPrefsX.SetBool("IsFTUE045_L2_FTUEPizza2DragToEmptySLot_DragStart", value); }
    }

    public static bool IsFTUE046_L2_FTUEPizza2DragToEmptySLot_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE046_L2_FTUEPizza2DragToEmptySLot_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE046_L2_FTUEPizza2DragToEmptySLot_Done", value); }
    }

    public static bool IsFTUE047_L2_FTUEPizza2ServeToCustomer_DragStart
    {
        get { return PlayerPrefsX.GetBool("IsFTUE047_L2_FTUEPizza2ServeToCustomer_DragStart", false); }
        set { PlayerPrefsX.SetBool("IsFTUE047_L2_FTUEPizza2ServeToCustomer_DragStart", value); }
    }

    public static bool IsFTUE048_L2_FTUEPizza2ServeToCustomer_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE048_L2_FTUEPizza2ServeToCustomer_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE048_L2_FTUEPizza2ServeToCustomer_Done", value); }
    }

    public static bool IsFTUE049_L2_FTUETapOnPizzaBase3_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE049_L2_FTUETapOnPizzaBase3_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE049_L2_FTUETapOnPizzaBase3_Done", value); }
    }

    public static bool IsFTUE050_L2_FTUEPutSomeCheese3_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE050_L2_FTUEPutSomeCheese3_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE050_L2_FTUEPutSomeCheese3_Done", value); }
    }

    public static bool IsFTUE051_L2_FTUEAddSomeTomatoSauce_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE051_L2_FTUEAddSomeTomatoSauce_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE051_L2_FTUEAddSomeTomatoSauce_Done", value); }
    }

    public static bool IsFTUE052_L2_FTUEPutItInTheOven3_DragStart
    {
        get { return PlayerPrefsX.GetBool("IsFTUE052_L2_FTUEPutItInTheOven3_DragStart", false); }
        set { PlayerPrefsX.SetBool("IsFTUE052_L2_FTUEPutItInTheOven3_DragStart", value); }
    }

    public static bool IsFTUE053_L2_FTUEPutItInTheOven3_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE053_L2_FTUEPutItInTheOven3_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE053_L2_FTUEPutItInTheOven3_Done", value); }
    }

    public static bool IsFTUE054_L2_FTUEPizzaBaking3_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE054_L2_FTUEPizzaBaking3_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE054_L2_FTUEPizzaBaking3_Done", value); }
    }

    public static bool IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done
    {
        get { return PlayerPrefsX.GetBool("IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done", false); }
        set { PlayerPrefsX.SetBool("IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done", value); }
    }

    /// <summary>
    /// Unlike the step flags above, this one records an outcome rather than a completed step.
    /// </summary>
    public static bool IsFTUE056_L2_FTUENonLinearPizzaBurned
    {
        get { return PlayerPrefsX.GetBool("IsFTUE056_L2_FTUENonLinearPizzaBurned", false); }
        set { PlayerPrefsX.SetBool("IsFTUE056_L2_FTUENonLinearPizzaBurned", value); }
    }

    #endregion FTUE NON-Linear Flags

    #region FTUE Pizazz Flags

    /// <summary>
    /// Slot machine introduction flags. Each one gates a single pop-up, hint or first run, and
    /// stays true once set.
    /// </summary>
    public static bool Slot_FtueSlotMachineUnlockPopUpShown
    {
        get { return PlayerPrefsX.GetBool("Slot_FtueSlotMachineUnlockPopUpShown", false); }
        set { PlayerPrefsX.SetBool("Slot_FtueSlotMachineUnlockPopUpShown", value); }
    }

    public static bool Slot_FtueSlotMachineHintInLevelSelectionShown
    {
        get { return PlayerPrefsX.GetBool("Slot_FtueSlotMachineHintInLevelSelectionShown", false); }
        set { PlayerPrefsX.SetBool("Slot_FtueSlotMachineHintInLevelSelectionShown", value); }
    }

    public static bool Slot_FtueSlotMachineFirstTimeShown
    {
        get { return PlayerPrefsX.GetBool("Slot_FtueSlotMachineFirstTimeShown", false); }
        set { PlayerPrefsX.SetBool("Slot_FtueSlotMachineFirstTimeShown", value); }
    }

    public static bool Slot_FtueSlotMachineFirstTimeRun
    {
        get { return PlayerPrefsX.GetBool("Slot_FtueSlotMachineFirstTimeRun", false); }
        set { PlayerPrefsX.SetBool("Slot_FtueSlotMachineFirstTimeRun", value); }
    }

    #endregion FTUE Pizazz Flags

    #region Old FTUE ABtESTING Flags

    /// <summary>
    /// Uses the plain "Language" key, not a PlayerPrefsX flag. A missing key reads as "English".
    /// </summary>
    public static string oldLanguageSelected
    {
        get
        {
            return PlayerPrefs.GetString("Language", "English");
        }
        set
        {
            PlayerPrefs.SetString("Language", value);
        }
    }

    #endregion Old FTUE ABtESTING Flags

    #endregion FTUE Flags Section
    /// <summary>
    /// Counts levels played since the last player level-up. ResetData sets it back to 0.
    /// </summary>
    public static int levelPlayedSincePlayerLevelUp
    {
        get
        {
            return PlayerPrefs.GetInt("levelPlayedSincePlayerLevelUp", 0);
        }
        set
        {
            PlayerPrefs.SetInt("levelPlayedSincePlayerLevelUp", value);
        }
    }

    /// <summary>
    /// On the first load the default is the current time, so the first measured gap starts from
    /// now.
    /// </summary>
    public static void LoadPlayerLevelUpDay()
    {
        string tempDate = PlayerPrefs.GetString("currentDay", string.Empty + System.DateTime.Now);
        // DateTime.TryParse parses with the current culture, so the text must be read under the
        // same culture it was written in, or parsing fails and the clock restarts at now.
        DateTime parsedDate;
        savedDate = DateTime.TryParse(tempDate, out parsedDate) ? parsedDate : System.DateTime.Now;
    }
    
    /// <summary>
    /// ResetData runs first because it advances savedDate to now. The value persisted is therefore
    /// the moment of this level-up.
    /// </summary>
    public static void SavePlayerLevelUpDay()
    {
        ResetData();
        // The date is stored as text in the current culture's format.
        PlayerPrefs.SetString("currentDay", string.Empty + savedDate);
    }

    /// <summary>
    /// Measures the time since savedDate into totalSecondsForPlayerLevelUp, zeroes the level
    /// counter, and restarts the clock at now. Callers read the result after this returns, and
    /// ResetFlurryData zeroes it again.
    /// </summary>
    public static void ResetData()
    {
        // These are the hours (whole days included), minutes and seconds components of the gap. A
        // gap of 2 h 3 min 4 s gives 2*3600 + 3*60 + 4 = 7384 seconds.
        float totalHours = (System.DateTime.Now - savedDate).Days * 24 + (System.DateTime.Now - savedDate).Hours;
        float totalMinutes = (System.DateTime.Now - savedDate).Minutes;
        float totalSeconds = (System.DateTime.Now - savedDate).Seconds;

        totalSecondsForPlayerLevelUp = totalHours * 60 * 60 + totalMinutes * 60 + totalSeconds;
        levelPlayedSincePlayerLevelUp = 0;
        // savedDate must be moved to now after the gap is taken, or the next measurement would
        // include this one.
        savedDate = System.DateTime.Now;
    }
    
    
    /// <summary>
    /// Persistent total of invites used. It is separate from the per-event inviteCount that
    /// ResetFlurryData zeroes.
    /// </summary>
    public static int noOfInvitesUsed
    {
        get
        {
            return PlayerPrefs.GetInt("noOfInvitesUsed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfInvitesUsed", value);
        }
    }

    /// <summary>
    /// Resets the per-event analytics fields to their defaults between events. Only in-memory
    /// statics are touched; no PlayerPrefs value changes here.
    /// </summary>
    public static void ResetFlurryData()
    {
        invokedFromState = "NullStateID";
        cancellationMessage = "no_internet_connection";
        // The city default is 1, not 0.
        latestCityUnlocked = 1;
        newScreenTab = string.Empty;
        dismissType = "close_button";
        loadDelay = 0.0f;
        // This also discards any gap computed by ResetData that has not yet been reported.
        totalSecondsForPlayerLevelUp = 0.0f;

        tapCount = 0;
        tappedInside = false;
        totalItemsOrdered = 0;
        totalItemsServed = 0;
        tipAmount = 0;

        itemCurrentUpgradeLevel = 0;
        upgradeItemID = 0;
        itemNextUpgradeLevel = 0;
        inviteCount = 0;

        itemServed = string.Empty;
        orderedItemsList = string.Empty;
        missionAchievementID = string.Empty;
        delayInDelivery = 0f;
        missionCompletedCount = 0;
        achievementCompletedCount = 0;
        noOfFriendsInvited = 0;
    }

    #region FTUE Box Tutorial Flags

    /// <summary>
    /// Tutorial box flags. Several keys are only a step number, so the key text must stay exactly
    /// as written to keep existing progress.
    /// </summary>
    public static bool IsFTUE008_SecondPrompt
    {
        get { return PlayerPrefsX.GetBool("IsFTUE008_SecondPrompt", false); }
        set { PlayerPrefsX.SetBool("IsFTUE008_SecondPrompt", value); }
    }

    public static bool IsFTUE009
    {
        get { return PlayerPrefsX.GetBool("IsFTUE009", false); }
        set { PlayerPrefsX.SetBool("IsFTUE009", value); }
    }

    public static bool IsFTUE010
    {
        get { return PlayerPrefsX.GetBool("IsFTUE010", false); }
        set { PlayerPrefsX.SetBool("IsFTUE010", value); }
    }

    public static bool IsFTUE015
    {
        get { return PlayerPrefsX.GetBool("IsFTUE015", false); }
        set { PlayerPrefsX.SetBool("IsFTUE015", value); }
    }

    public static bool IsFTUE016_CoffeeReadyCompleted
    {
        get { return PlayerPrefsX.GetBool("IsFTUE016_CoffeeReadyCompleted", false); }
        set { PlayerPrefsX.SetBool("IsFTUE016_CoffeeReadyCompleted", value); }
    }

    public static bool IsFTUE019
    {
        get { return PlayerPrefsX.GetBool("IsFTUE019", false); }
        set { PlayerPrefsX.SetBool("IsFTUE019", value); }
    }

    public static bool IsFTUE021_SecondLevelStart
    {
        get { return PlayerPrefsX.GetBool("IsFTUE021_SecondLevelStart", false); }
        set { PlayerPrefsX.SetBool("IsFTUE021_SecondLevelStart", value); }
    }

    public static bool IsFTUE022
    {
        get { return PlayerPrefsX.GetBool("IsFTUE022", false); }
        set { PlayerPrefsX.SetBool("IsFTUE022", value); }
    }

    public static bool IsFTUE023
    {
        get { return PlayerPrefsX.GetBool("IsFTUE023", false); }
        set { PlayerPrefsX.SetBool("IsFTUE023", value); }
    }

    public static bool IsFTUE024
    {
        get { return PlayerPrefsX.GetBool("IsFTUE024", false); }
        set { PlayerPrefsX.SetBool("IsFTUE024", value); }
    }

    public static bool IsFTUE025_SecondLevelClear
    {
        get { return PlayerPrefsX.GetBool("IsFTUE025_SecondLevelClear", false); }
        set { PlayerPrefsX.SetBool("IsFTUE025_SecondLevelClear", value); }
    }

    public static bool IsFTUE026_SecondUpgradeDone
    {
        get { return PlayerPrefsX.GetBool("IsFTUE026_SecondUpgradeDone", false); }
        set { PlayerPrefsX.SetBool("IsFTUE026_SecondUpgradeDone", value); }
    }

    public static bool IsFTUE027_WhiteSaucePastaFTUEPrompt
    {
        get { return PlayerPrefsX.GetBool("IsFTUE027_WhiteSaucePastaFTUEPrompt", false); }
        set { PlayerPrefsX.SetBool("IsFTUE027_WhiteSaucePastaFTUEPrompt", value); }
    }

    public static bool IsFTUE028_WhiteSaucePastaFTUEDone
    {
        get { return PlayerPrefsX.GetBool("IsFTUE028_WhiteSaucePastaFTUEDone", false); }
        set { PlayerPrefsX.SetBool("IsFTUE028_WhiteSaucePastaFTUEDone", value); }
    }

    public static bool IsFTUENonLinear_RetryFirstLevel
    {
        get { return PlayerPrefsX.GetBool("IsFTUENonLinear_RetryFirstLevel", false); }
        set { PlayerPrefsX.SetBool("IsFTUENonLinear_RetryFirstLevel", value); }
    }

    public static bool IsFTUENonLinear_GoHomeAtLevel1End
    {
        get { return PlayerPrefsX.GetBool("IsFTUENonLinear_GoHomeAtLevel1End", false); }
        set { PlayerPrefsX.SetBool("IsFTUENonLinear_GoHomeAtLevel1End", value); }
    }
    /// <summary>
    /// Like the flags above, it defaults to false, so a fresh install shows the level-up
    /// introduction.
    /// </summary>
    public static bool IsFTUENonLinear_FTUELevelUp
    {
       
        get { return PlayerPrefsX.GetBool("IsFTUENonLinear_FTUELevelUp", false); }
        set { PlayerPrefsX.SetBool("IsFTUENonLinear_FTUELevelUp", value); }
    }

    public static bool IsFTUENonLinear_MissionFTUE
    {
        get { return PlayerPrefsX.GetBool("IsFTUENonLinear_MissionFTUE", false); }
        set { PlayerPrefsX.SetBool("IsFTUENonLinear_MissionFTUE", value); }
    }

    public static bool IsFTUENonLinear_SauceBurntPromptShown
    {
        get { return PlayerPrefsX.GetBool("IsFTUENonLinear_SauceBurntPromptShown", false); }
        set { PlayerPrefsX.SetBool("IsFTUENonLinear_SauceBurntPromptShown", value); }
    }

    public static bool IsFTUENonLinear_SauceBurntCompleted
    {
        get { return PlayerPrefsX.GetBool("IsFTUENonLinear_SauceBurntCompleted", false); }
        set { PlayerPrefsX.SetBool("IsFTUENonLinear_SauceBurntCompleted", value); }
    }
    #endregion FTUE Box Tutorial Flags


    #region Server VAlues For Flurry Session


    /// <summary>
    /// The key keeps the spelling "Upgardes". Correcting it would reset the stored count to 0 for
    /// existing players.
    /// </summary>
    public static int NumberOfUpgardesDoneThroughoutTheGame
    {
        get { return PlayerPrefs.GetInt("NumberOfUpgardesDoneThroughoutTheGame", 0); }
        set { PlayerPrefs.SetInt("NumberOfUpgardesDoneThroughoutTheGame", value); }
    }

    /// <summary>
    /// A missing key reads as 0 on a fresh install.
    /// </summary>
    public static int SessionCount
    {
        get { return PlayerPrefs.GetInt("SessionCount", 0); }
        set { PlayerPrefs.SetInt("SessionCount", value); }
    }

    /// <summary>
    /// Lifetime and current session times are stored as floats. Large lifetime totals lose
    /// precision in the smallest units.
    /// </summary>
    public static float LifeTimeSessionTime
    {
        get { return PlayerPrefs.GetFloat("LifeTimeSessionTime", 0); }
        set { PlayerPrefs.SetFloat("LifeTimeSessionTime", value); }
    }

    public static float CurrentSessionTime
    {
        get { return PlayerPrefs.GetFloat("CurrentSessionTime", 0); }
        set { PlayerPrefs.SetFloat("CurrentSessionTime", value); }
    }

    public static int noOfPurchasesDone
    {
        get
        {
            return PlayerPrefs.GetInt("noOfPurchasesDone", 0);
        }
        // The previous count is read before the write so the 0-to-nonzero transition can be told
        // apart from later changes. The payer type is captured first because the branch below
        // compares against it.
        set
        {
            TypeOfPayer tempType = InAppPurchaseScript.typeOfPayer;

            // No default is given, so a missing key reads as 0 and the first purchase on a fresh
            // install counts as that transition.
            int noOFPurchaseDone = PlayerPrefs.GetInt("noOfPurchasesDone");

            PlayerPrefs.SetInt("noOfPurchasesDone", value);

            // Any nonzero count marks the player as a payer. Setting the count back to 0 leaves
            // the payer type as it was.
            if (value != 0)
            {
                InAppPurchaseScript.typeOfPayer = TypeOfPayer.Payer;
            }
            // First purchase. If no sync handler exists yet, one is created. If one exists and the
            // line above just changed the payer type, it is restarted with a cleared coroutine so
            // it syncs as a payer.
            if (noOFPurchaseDone == 0 && value != 0)
            {
                // Both branches skip creating or restarting the handler while
                // Global.isUpdateAvailableForAndroid is set.
                if (ServerIAPHandler.Instance == null && !Global.isUpdateAvailableForAndroid)
                {
                    // The handler lives on its own GameObject, named so it can be found in the
                    // hierarchy.
                    GameObject serverIAPHandlerGameObject = new GameObject();
                    serverIAPHandlerGameObject.AddComponent<ServerIAPHandler>();
                    serverIAPHandlerGameObject.name = "ServerIAPHandler";
                }
                else if (!Global.isUpdateAvailableForAndroid && !tempType.Equals(InAppPurchaseScript.typeOfPayer))
                {

                    tempType = InAppPurchaseScript.typeOfPayer;
                    // The coroutine reference is cleared before StartProcessRef(true) so the
                    // restart does not see the old run as still active.
                    ServerIAPHandler.Instance.coroutine = null;
                    ServerIAPHandler.Instance.StartProcessRef(true);

                }
            }
            else
            {
                if (ServerIAPHandler.Instance == null && !Global.isUpdateAvailableForAndroid)
                {
                    GameObject serverIAPHandlerGameObject = new GameObject();
                    serverIAPHandlerGameObject.AddComponent<ServerIAPHandler>();
                    serverIAPHandlerGameObject.name = "ServerIAPHandler";
                }
            }
    
                // Total conversions are reported on every write, even when the value has not
                // changed.
                TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalConversions(value);
           
            // The analytics manager may not exist yet, so the Swrve property is sent only when an
            // instance is present.
            if(AnalyticsManager.instance)
                AnalyticsManager.instance.SendSwrveUserProperties(SwrveUserProperties.total_sales,value.ToString());
        }

    }


    /// <summary>
    /// A missing key reads as 0. Writes only store the value and do not trigger the payer or sync
    /// logic used for purchases.
    /// </summary>
    public static  int totalChallengesBoughtin
    {
        get
        {
            return PlayerPrefs.GetInt("totalChallengesBoughtin", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalChallengesBoughtin", value);
        }
    }

    #endregion Server VAlues For Flurry Session
}
