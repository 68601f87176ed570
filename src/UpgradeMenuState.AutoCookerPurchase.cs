using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Flips the on/off flag of the current venue's automatic cooker or oven, but only once it has
	/// been bought. An unbought appliance, or a cityID with no case here, leaves every flag
	/// unchanged. UpdateApplianceUI still runs at the end in every case. availableKitchenItems is
	/// set back to zero on every tap, before any purchase method reads it.
	/// </summary>
	public void ToggleAutoCooker()
	{
		isToggleClicked = true;
		availableKitchenItems = 0;
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP); 

		switch (Global.cityID)
		{
			case 0: if (Global.isAutoCookerPurchased)
				{
					Global.isAutoCookerEnabledForPasta = !Global.isAutoCookerEnabledForPasta;
					// The grid is switched off before the panel is reordered and switched on again
					// after it, so Unity UI lays the grid out again with the new child order.
					// Every case below repeats this off, reorder, on sequence.
					appliancesGrid.gameObject.SetActive(false);
					SetUIForAutoCooker(Global.isAutoCookerEnabledForPasta);

					// Only an active panel is moved to the front of the grid; an inactive one
					// keeps its place.
					if (autoCookerPanel.activeSelf)
						autoCookerPanel.transform.SetAsFirstSibling();
					appliancesGrid.gameObject.SetActive(true);
				}
				break;

		// TEXMEX
		case 2: if (Global.isAutoCookerPurchasedForMaxicon)
				{
					// City 2 reads and writes the Maxicon flags, the same ones
					// UnlockAutoCookerForTexMex sets.
					Global.isAutoCookerEnabledForMaxicon = !Global.isAutoCookerEnabledForMaxicon;
					appliancesGrid.gameObject.SetActive(false);
					SetUIForAutoCooker(Global.isAutoCookerEnabledForMaxicon);

					if (autoCookerTexMex.autoCookerPanelTexMex.activeSelf)
                        autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsFirstSibling();
					appliancesGrid.gameObject.SetActive(true);
				}
				break;

		// ASIAN CAFE
		case 5: if (Global.isAutoCookerPurchasedForAsian)
				{
					Global.isAutoCookerEnabledForAsian = !Global.isAutoCookerEnabledForAsian;
					appliancesGrid.gameObject.SetActive(false);
					SetUIForAutoCooker(Global.isAutoCookerEnabledForAsian);

					if (autoCookerAsian.autoCookerPanelAsian.activeSelf)
                        autoCookerAsian.autoCookerPanelAsian.transform.SetAsFirstSibling();
					appliancesGrid.gameObject.SetActive(true);
				}
				break;

		// BBQ
		case 6: if (Global.isAutoOvenPurchasedForBBQ)
				{
					// Cities 6 and 15 hold an oven rather than a cooker, yet go through the same
					// SetUIForAutoCooker call.
					Global.isAutoOvenEnabledForBBQ = !Global.isAutoOvenEnabledForBBQ;

					appliancesGrid.gameObject.SetActive(false);
					SetUIForAutoCooker(Global.isAutoOvenEnabledForBBQ);

					if (autoOvenBBQ.autoOvenPanel.activeSelf)
                        autoOvenBBQ.autoOvenPanel.transform.SetAsFirstSibling();
					appliancesGrid.gameObject.SetActive(true);
				}
				break;

		// Breakfast
		case 7: if (Global.isAutoCookerPurchasedForBreakFast)
				{
                    Global.isAutoCookerEnabledForBreakfast = !Global.isAutoCookerEnabledForBreakfast;
					appliancesGrid.gameObject.SetActive(false);
					SetUIForAutoCooker(Global.isAutoCookerEnabledForBreakfast);

					if (autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf)
                        autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsFirstSibling();
					appliancesGrid.gameObject.SetActive(true);
				}
				break;

        //IceCream
        case 9: if (Global.isAutoCookerPurchasedForIceCream)
				{
                    Global.isAutoCookerEnabledForIceCream = !Global.isAutoCookerEnabledForIceCream;
					appliancesGrid.gameObject.SetActive(false);
					SetUIForAutoCooker(Global.isAutoCookerEnabledForIceCream);

					if (autoCookerIceCream.autoCookerPanelIceCream.activeSelf)
                        autoCookerIceCream.autoCookerPanelIceCream.transform.SetAsFirstSibling();
					appliancesGrid.gameObject.SetActive(true);
				}
				break;

		//BubbleTea
		case 10: if (Global.isAutoCookerPurchasedForBubbleTea)
				{
                    Global.isAutoCookerEnabledForBubbleTea = !Global.isAutoCookerEnabledForBubbleTea;
					appliancesGrid.gameObject.SetActive(false);
					SetUIForAutoCooker(Global.isAutoCookerEnabledForBubbleTea);
					if (autoCookerBubbleTea.autoCookerPanelBubbleTea.activeSelf)
                        autoCookerBubbleTea.autoCookerPanelBubbleTea.transform.SetAsFirstSibling();
					appliancesGrid.gameObject.SetActive(true);
				}
				break;


        case 12: if (Global.isAutoCookerPurchasedForAlpine)
                {
                    Global.isAutoCookerEnabledForAlpine = !Global.isAutoCookerEnabledForAlpine;
                    appliancesGrid.gameObject.SetActive(false);
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForAlpine);

                    if (autoCookerAlpine.autoCookerPanelAlpine.activeSelf)
                        autoCookerAlpine.autoCookerPanelAlpine.transform.SetAsFirstSibling();
                    appliancesGrid.gameObject.SetActive(true);
                }
                break;

        case 13: if (Global.isAutoCookerPurchasedForTapas)
                {
                    Global.isAutoCookerEnabledForTapas = !Global.isAutoCookerEnabledForTapas;
                    appliancesGrid.gameObject.SetActive(false);
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForTapas);

                    if (autoCookerTapas.autoCookerPanelTapas.activeSelf)
                        autoCookerTapas.autoCookerPanelTapas.transform.SetAsFirstSibling();
                    appliancesGrid.gameObject.SetActive(true);
                }
                break;
		case 14: if (Global.isAutoCookerPurchasedForSpaceStreet)
                {
                    Global.isAutoCookerEnabledForSpaceStreet = !Global.isAutoCookerEnabledForSpaceStreet;
                    appliancesGrid.gameObject.SetActive(false);
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForSpaceStreet);

                    if (autoCookerSpaceStreet.autoCookerPanelSpaceStreet.activeSelf)
                        autoCookerSpaceStreet.autoCookerPanelSpaceStreet.transform.SetAsFirstSibling();
                    appliancesGrid.gameObject.SetActive(true);
                }
                break;
            // Ramenstreet
		case 15: if (Global.isAutoOvenPurchasedForRamen)
				{
					Global.isAutoOvenEnabledForRamen = !Global.isAutoOvenEnabledForRamen;

					appliancesGrid.gameObject.SetActive(false);
					SetUIForAutoCooker(Global.isAutoOvenEnabledForRamen);

					if (autoOvenRamenStreet.autoCookerPanelRamenStreet.activeSelf)
                        autoOvenRamenStreet.autoCookerPanelRamenStreet.transform.SetAsFirstSibling();
					appliancesGrid.gameObject.SetActive(true);
				}
				break;

                // TACO
        case 16:
                if (Global.isAutoCookerPurchasedForTaco)
                {
                    Global.IsAutoCookerEnabledForTacoStreet = !Global.IsAutoCookerEnabledForTacoStreet;
                    appliancesGrid.gameObject.SetActive(false);
                    SetUIForAutoCooker(Global.IsAutoCookerEnabledForTacoStreet);

                    if (autoCookerTacoStreet.autoCookerPanelTaco.activeSelf)
                        autoCookerTacoStreet.autoCookerPanelTaco.transform.SetAsFirstSibling();
                    appliancesGrid.gameObject.SetActive(true);
                }
                break;
        }

		// Runs after the switch so the appliance view shows the new flag, and also runs when
		// nothing was toggled.
		UpdateApplianceUI();
	}

	/// <summary>
	/// For the first entry of each upgrade-details array only, hides the highlight, every level
	/// indicator and each indicator's parent. Other entries are left as they are. Then hides every
	/// direct child of the appliances and ingredients grids.
	/// </summary>
	void ResetGrid()
	{
        for (int i = 0; i < ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length; i++)
        {
            ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].highLight.SetActive(false);
            for (int j = 0; j < ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeLevelIndicator.Length; j++)
            {
                ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(false);
                ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeLevelIndicator[j].SetActive(false); 
            }
        }
        for (int i = 0; i < productUpgradeDetails[0].upgradeDetailsForProduct.Length; i++)
        {
            productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
            for (int j = 0; j < productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator.Length; j++)
            {
                productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(false);
                productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator[j].SetActive(false);
            }
        }
        for (int i = 0; i < kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length; i++)
        {
            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].highLight.SetActive(false);
            for (int j = 0; j < kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeLevelIndicator.Length; j++)
            {
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(false);
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeLevelIndicator[j].SetActive(false);   
            }
        }

        for (int i = 0; i < appliancesGrid.transform.childCount; i++)
        {
            appliancesGrid.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < ingredientsGrid.transform.childCount; i++)
        {
            ingredientsGrid.transform.GetChild(i).gameObject.SetActive(false);
        }

    }

    public void UnlockAutoCookerForPasta()
	{
		// Pasta auto cooker: 15 gems buys it and grants 100 XP.
		int gemCost = 15;
		int xpGranted = 100;

		// The test is strictly less than, so a balance equal to the cost is enough. With exactly
		// 15 gems the purchase goes through and leaves 0.
		if (GameManager.TG < gemCost)
		{
			// When gems run short, only the popup, the store button, the store ID and the
			// call-to-action source change. No gems, flags or analytics are touched.
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			// Tags where the store visit came from; each unlock method sets its own prefix.
			Global.ctaSource = "AutoCooker_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

		}
		else
		{
			CitySelectionState.LastPlayedCityID = Global.cityID;

			// Gems are taken before UpdateTreasury runs below, so the treasury display shows the
			// new balance.
			GameManager.TG -= gemCost;

			//Analytics
			Global.sinkType = "AutoCooker Purchase";
			// SendAnalyticsEvent reads these globals, so all of them must be set before that call.
			// The cost is stored both as text and as a double. The coin fields are zero because
			// only gems are spent.
			Global.pcSunk = gemCost.ToString();
			Global.gcSunk = "0";
			Global.gcSunkDouble = 0;
			Global.pcSunkDouble = (double)gemCost;
			Global.upgradeName = "Loc1_AutoCooker";
			Global.itemCurrentUpgradeLevel = 0;

			// Builds "upgrade.<city name>.auto_cooker" from the current cityID. The oven methods
			// use the same suffix.
			Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);


            // One purchase counts once toward each of the two kitchen quest subtypes.
            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 1);
            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances, 1);

            MainMenuState.instance.UpdateTreasury();

			// A purchase always leaves the appliance switched on; ToggleAutoCooker only flips it
			// afterwards.
			Global.isAutoCookerPurchased = true;
			Global.isAutoCookerEnabledForPasta = true;
			// The countdown and the price are hidden because the item can no longer be bought.
			timerObject.SetActive(false);
			autoCookerGemCost.SetActive(false);
			SetUIForAutoCooker(Global.isAutoCookerEnabledForPasta);

			if (autoCookerPanel.activeSelf)
				autoCookerPanel.transform.SetAsFirstSibling();

			// Added before CheckAchievement so the check sees this spend.
			Global.totalGemsSpent += gemCost;
			CheckAchievement();

			// XP goes to both the lifetime total and PX. CalculatePlayerExperience then runs on
			// the new PX, and the level-up check at the end reads Global.isPlayerLevelUp only
			// after that.
			Global.totalXPEarned += xpGranted;

			PlayerExperience.PX += xpGranted;


			PlayerExperience.CalculatePlayerExperience();

			SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

			// If the unlock info popup is open, the XP effect starts from the popup and the popup
			// closes half a second later. Otherwise the effect starts from the panel.
			if (autoCookerUnlockInfoPopup.activeSelf)
			{
				timerObjectUnlockInfoPopup.SetActive(false);
				isOnceAutocookerCloseSoundPlayed = true;
				// Invoke looks the method up by name at run time, so renaming
				// DisableAutoCookerUnlockInfoPopup breaks this without a compile error.
				Invoke("DisableAutoCookerUnlockInfoPopup", 0.5f);
				// The 20 passed here is the same in every unlock method and does not follow
				// xpGranted.
				GenerateCollectableCoins.instance.GenerateXP(20, autoCookerUnlockInfoPopupXPObj.position, xpHUDTargetPos.position);
			}
			else
				GenerateCollectableCoins.instance.GenerateXP(20, autoCookerXPObj.position, xpHUDTargetPos.position);

			
			// The cooker unlocks refresh the upgrade list here. The oven unlocks call
			// UpdateApplianceUI instead.
			UpdateUpgradeItems();
			if (Global.isPlayerLevelUp)
					StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

    /// <summary>
    /// TexMex auto cooker: 30 gems, 200 XP. It takes the same steps as the pasta unlock, using the
    /// Maxicon flags and the autoCookerTexMex fields.
    /// </summary>
    public void UnlockAutoCookerForTexMex()
    {
        int gemCost = 30;
        int xpGranted = 200;

        if (GameManager.TG < gemCost)
        {
            MainMenuState.instance.xForLooping = 0;
            MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
            storeOkButton.SetActive(true);
            CitySelectionState.instance.storeID = 1;
            Global.ctaSource = "AutoCookerTexMex_";
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

        }
        else
        {
            CitySelectionState.LastPlayedCityID = Global.cityID;

            GameManager.TG -= gemCost;

            //Analytics
            Global.sinkType = "AutoCooker Purchase";
            Global.pcSunk = gemCost.ToString();
            Global.gcSunk = "0";
            Global.gcSunkDouble = 0;
            Global.pcSunkDouble = (double)gemCost;
            Global.upgradeName = "Loc3_AutoCooker";
            Global.itemCurrentUpgradeLevel = 0;

            Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 1);
            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances, 1);


            MainMenuState.instance.UpdateTreasury();

            Global.isAutoCookerPurchasedForMaxicon = true;
            Global.isAutoCookerEnabledForMaxicon = true;
            autoCookerTexMex.timerObjectTexMex.SetActive(false);
            autoCookerTexMex.autoCookerGemCostTexMex.SetActive(false);
            SetUIForAutoCooker(Global.isAutoCookerEnabledForMaxicon);

            if (autoCookerTexMex.autoCookerPanelTexMex.activeSelf)
                autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsFirstSibling();

            Global.totalGemsSpent += gemCost;
            CheckAchievement();

            Global.totalXPEarned += xpGranted;

            PlayerExperience.PX += xpGranted;


            PlayerExperience.CalculatePlayerExperience();

            SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

            if (autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.activeSelf)
            {
                autoCookerTexMex.timerObjectUnlockInfoPopupTexMex.SetActive(false);
                isOnceAutocookerCloseSoundPlayed = true;
                // Same name-based Invoke as the pasta unlock; the string must match the method
                // name exactly.
                Invoke("DisableAutoCookerUnlockInfoPopupTexMex", 0.5f);
                GenerateCollectableCoins.instance.GenerateXP(20, autoCookerTexMex.autoCookerUnlockInfoPopupXPObjTexMex.position, xpHUDTargetPos.position);
            }
            else
                GenerateCollectableCoins.instance.GenerateXP(20, autoCookerTexMex.autoCookerXPObjTexMex.position, xpHUDTargetPos.position);


            UpdateUpgradeItems();
            if (Global.isPlayerLevelUp)
                StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
        }
    }

    /// <summary>
    /// Space Street auto cooker: 20 gems, 200 XP, with the same steps as the pasta unlock.
    /// </summary>
    public void UnlockAutoCookerForSpaceStreet()
    {
        int gemCost = 20;
        int xpGranted = 200;

        if (GameManager.TG < gemCost)
        {
            MainMenuState.instance.xForLooping = 0;
            MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
            storeOkButton.SetActive(true);
            CitySelectionState.instance.storeID = 1;
            Global.ctaSource = "AutoCookerSpaceStreet_";
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

        }
        else
        {
            CitySelectionState.LastPlayedCityID = Global.cityID;

            GameManager.TG -= gemCost;

            //Analytics
            Global.sinkType = "AutoCooker Purchase";
            Global.pcSunk = gemCost.ToString();
            Global.gcSunk = "0";
            Global.gcSunkDouble = 0;
            Global.pcSunkDouble = (double)gemCost;
            Global.upgradeName = "Loc15_AutoCooker";
            Global.itemCurrentUpgradeLevel = 0;

            Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 1);
            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances, 1);


            MainMenuState.instance.UpdateTreasury();

            Global.isAutoCookerPurchasedForSpaceStreet = true;
            Global.isAutoCookerEnabledForSpaceStreet = true;
            autoCookerSpaceStreet.timerObjectSpaceStreet.SetActive(false);
            autoCookerSpaceStreet.autoCookerGemCostSpaceStreet.SetActive(false);
            SetUIForAutoCooker(Global.isAutoCookerEnabledForSpaceStreet);

            if (autoCookerSpaceStreet.autoCookerPanelSpaceStreet.activeSelf)
                autoCookerSpaceStreet.autoCookerPanelSpaceStreet.transform.SetAsFirstSibling();

            Global.totalGemsSpent += gemCost;
            CheckAchievement();

            Global.totalXPEarned += xpGranted;

            PlayerExperience.PX += xpGranted;


            PlayerExperience.CalculatePlayerExperience();

            SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

            if (autoCookerSpaceStreet.autoCookerUnlockInfoPopupSpaceStreet.activeSelf)
            {
                autoCookerSpaceStreet.timerObjectUnlockInfoPopupSpaceStreet.SetActive(false);
                isOnceAutocookerCloseSoundPlayed = true;
                Invoke("DisableAutoCookerUnlockInfoPopupSpaceStreet", 0.5f);
                GenerateCollectableCoins.instance.GenerateXP(20, autoCookerSpaceStreet.autoCookerUnlockInfoPopupXPObjSpaceStreet.position, xpHUDTargetPos.position);
            }
            else
                GenerateCollectableCoins.instance.GenerateXP(20, autoCookerSpaceStreet.autoCookerXPObjSpaceStreet.position, xpHUDTargetPos.position);


            UpdateUpgradeItems();
            if (Global.isPlayerLevelUp)
                StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
        }
    }

    /// <summary>
    /// Asian cafe auto cooker: 30 gems, 200 XP. Besides the usual steps it hides the venue's notify
    /// icon.
    /// </summary>
    public void UnlockAutoCookerForAsian()
	{
		int gemCost = 30;
		int xpGranted = 200;

		if (GameManager.TG < gemCost)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerAsian_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

		}
		else
		{
			CitySelectionState.LastPlayedCityID = Global.cityID;

			GameManager.TG -= gemCost;

			//Analytics
			Global.sinkType = "AutoCooker Purchase";
			Global.pcSunk = gemCost.ToString();
			Global.gcSunk = "0";
			Global.gcSunkDouble = 0;
			Global.pcSunkDouble = (double)gemCost;
			Global.upgradeName = "Loc6_AutoCooker";
			Global.itemCurrentUpgradeLevel = 0;

			Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 1);
            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances, 1);

            MainMenuState.instance.UpdateTreasury();

			Global.isAutoCookerPurchasedForAsian = true;
			Global.isAutoCookerEnabledForAsian = true;
			autoCookerAsian.timerObjectAsian.SetActive(false);
			autoCookerAsian.autoCookerGemCostAsian.SetActive(false);
			// None of the other unlock methods here touch this icon.
			asianAutoCookerNotifyIcon.SetActive(false);
			SetUIForAutoCooker(Global.isAutoCookerEnabledForAsian);

			if (autoCookerAsian.autoCookerPanelAsian.activeSelf)
				autoCookerAsian.autoCookerPanelAsian.transform.SetAsFirstSibling();

			Global.totalGemsSpent += gemCost;
			CheckAchievement();

			Global.totalXPEarned += xpGranted;

			PlayerExperience.PX += xpGranted;


			PlayerExperience.CalculatePlayerExperience();

			SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

			if (autoCookerAsian.autoCookerUnlockInfoPopupAsian.activeSelf)
			{
				autoCookerAsian.timerObjectUnlockInfoPopupAsian.SetActive(false);
				// ToggleAutoCooker zeroes availableKitchenItems. When it is zero, the first
				// availability indicator is hidden, and only while the unlock popup is open.
				if (availableKitchenItems == 0)
					availabilityIndicators.indicators[0].SetActive(false);
				isOnceAutocookerCloseSoundPlayed = true;
				Invoke("DisableAutoCookerUnlockInfoPopupAsian", 0.5f);
				GenerateCollectableCoins.instance.GenerateXP(20, autoCookerAsian.autoCookerUnlockInfoPopupXPObjAsian.position, xpHUDTargetPos.position);
			}
			else
                GenerateCollectableCoins.instance.GenerateXP(20, autoCookerAsian.autoCookerXPObjAsian.position, xpHUDTargetPos.position);

			
			UpdateUpgradeItems();
			if (Global.isPlayerLevelUp)
				StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	/// <summary>
	/// BBQ auto oven: 15 gems, 125 XP. Unlike the cooker unlocks, it decrements
	/// availableKitchenItems and ends with UpdateApplianceUI instead of UpdateUpgradeItems.
	/// </summary>
	public void UnlockAutoOvenForBBQ()
	{
		int gemCost = 15;
		int xpGranted = 125;

		if (GameManager.TG < gemCost)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoOvenBBQ_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

		}
		else
		{
			CitySelectionState.LastPlayedCityID = Global.cityID;

			GameManager.TG -= gemCost;

			//Analytics
			Global.sinkType = "AutoCooker Purchase";
			Global.pcSunk = gemCost.ToString();
			Global.gcSunk = "0";
			Global.gcSunkDouble = 0;
			Global.pcSunkDouble = (double)gemCost;
			Global.upgradeName = "Loc7_AutoOven";
			Global.itemCurrentUpgradeLevel = 0;

			Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 1);
            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances, 1);

            MainMenuState.instance.UpdateTreasury();

			Global.isAutoOvenPurchasedForBBQ = true;
			Global.isAutoOvenEnabledForBBQ = true;
			// Counted down once per oven purchase; ToggleAutoCooker sets it back to zero.
			availableKitchenItems--;
			autoOvenBBQ.timerObjectBBQ.SetActive(false);
			autoOvenBBQ.autoOvenGemCostBBQ.SetActive(false);
			SetUIForAutoCooker(Global.isAutoOvenEnabledForBBQ);

			if (autoOvenBBQ.autoOvenPanel.activeSelf)
                autoOvenBBQ.autoOvenPanel.transform.SetAsFirstSibling();

			Global.totalGemsSpent += gemCost;
			CheckAchievement();

			Global.totalXPEarned += xpGranted;

			PlayerExperience.PX += xpGranted;


			PlayerExperience.CalculatePlayerExperience();

			SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

			if (autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.activeSelf)
			{
				autoOvenBBQ.timerObjectUnlockInfoPopupBBQ.SetActive(false);
				isOnceAutocookerCloseSoundPlayed = true;
				Invoke("DisableAutoOvenUnlockInfoPopupBBQ", 0.5f);
				GenerateCollectableCoins.instance.GenerateXP(20, autoOvenBBQ.autoOvenUnlockInfoPopupXPObjBBQ.position, xpHUDTargetPos.position);
			}
			else
				GenerateCollectableCoins.instance.GenerateXP(20, autoOvenBBQ.autoOvenXPObjBBQ.position, xpHUDTargetPos.position);
			// Here the level-up coroutine starts before the appliance view is refreshed, the
			// reverse of the order in the cooker unlocks.
			if (Global.isPlayerLevelUp)
				StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());

			UpdateApplianceUI();
		}
	}

	/// <summary>
	/// Ramen Street auto oven: 20 gems, 125 XP, with the same steps as the BBQ oven. Its UI fields
	/// on autoOvenRamenStreet carry autoCooker names, and ToggleAutoCooker uses the same panel for
	/// city 15.
	/// </summary>
	public void UnlockAutoOvenForRamenStreet()
	{
		int gemCost = 20;
		int xpGranted = 125;

		if (GameManager.TG < gemCost)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoOvenRamenStreet_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

		}
		else
		{
			CitySelectionState.LastPlayedCityID = Global.cityID;

			GameManager.TG -= gemCost;

			//Analytics
			Global.sinkType = "AutoCooker Purchase";
			Global.pcSunk = gemCost.ToString();
			Global.gcSunk = "0";
			Global.gcSunkDouble = 0;
			Global.pcSunkDouble = (double)gemCost;
			Global.upgradeName = "Loc16_AutoOven";
			Global.itemCurrentUpgradeLevel = 0;

			Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 1);
            DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances, 1);

            MainMenuState.instance.UpdateTreasury();

			Global.isAutoOvenPurchasedForRamen = true;
			Global.isAutoOvenEnabledForRamen = true;
			availableKitchenItems--;
			autoOvenRamenStreet.timerObjectRamenStreet.SetActive(false);
			autoOvenRamenStreet.autoCookerGemCostRamenStreet.SetActive(false);
			SetUIForAutoCooker(Global.isAutoOvenEnabledForRamen);

			if (autoOvenRamenStreet.autoCookerPanelRamenStreet.activeSelf)
                autoOvenRamenStreet.autoCookerPanelRamenStreet.transform.SetAsFirstSibling();

			Global.totalGemsSpent += gemCost;
			CheckAchievement();

			Global.totalXPEarned += xpGranted;

			PlayerExperience.PX += xpGranted;


			PlayerExperience.CalculatePlayerExperience();

			SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

			if (autoOvenRamenStreet.autoCookerUnlockInfoPopupRamenStreet.activeSelf)
			{
				autoOvenRamenStreet.timerObjectUnlockInfoPopupRamenStreet.SetActive(false);
				isOnceAutocookerCloseSoundPlayed = true;
				Invoke("DisableAutoOvenUnlockInfoPopupRamenStreet", 0.5f);
				GenerateCollectableCoins.instance.GenerateXP(20, autoOvenRamenStreet.autoCookerUnlockInfoPopupXPObjRamenStreet.position, xpHUDTargetPos.position);
			}
			else
                GenerateCollectableCoins.instance.GenerateXP(20, autoOvenRamenStreet.autoCookerXPObjRamenStreet.position, xpHUDTargetPos.position);
			if (Global.isPlayerLevelUp)
				StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());

			UpdateApplianceUI();
		}
	}
}
