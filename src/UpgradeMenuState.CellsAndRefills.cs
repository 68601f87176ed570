using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The kitchen upgrade screen's cell refresh, lock state per city, layout helpers and the
/// special-item refills of the cities after the first three.
/// </summary>
public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// The kitchen object whose collider throws away a special item; it is switched off while the
	/// refill popup is open.
	/// </summary>
	public GameObject specialItemDustBin;

	/// <summary>
	/// Sum of the upgrade levels bought in every kitchen, recounted after each purchase.
	/// </summary>
	public static int totalUpgradesNumber;

	/// <summary>
	/// Plays the screen's opening animation from its start (OnExit rebinds the animator).
	/// </summary>
	void SetSequence()
	{
		Animator animator = upgradeScreen.GetComponent<Animator>();
		if (animator != null)
		{
			animator.enabled = true;
		}
	}

	/// <summary>
	/// Puts both item rows back at the positions they had when the screen woke.
	/// </summary>
	void ResetScrollArea()
	{
		appliancesGrid.localPosition = appliancesGridPos;
		ingredientsGrid.localPosition = ingredientsGridPos;
	}

	void CalculateTotalUpgradesNumber()
	{
		int total = 0;
		for (int city = 0; city < UpgradeManager.applianceUpgradePerCity.Length; city++)
		{
			foreach (ApplianceUpgrade upgrade in UpgradeManager.applianceUpgradePerCity[city].applianceUpgrade)
				total += upgrade.upgradeLevel;
		}
		for (int city = 0; city < UpgradeManager.ingredientUpgardePerCity.Length; city++)
		{
			foreach (IngredientUpgrade upgrade in UpgradeManager.ingredientUpgardePerCity[city].ingredientUpgrade)
				total += upgrade.upgradeLevel;
		}
		for (int city = 0; city < UpgradeManager.productUpgradePerCity.Length; city++)
		{
			foreach (ProductUpgrade upgrade in UpgradeManager.productUpgradePerCity[city].productUpgrade)
				total += upgrade.upgradeLevel;
		}
		totalUpgradesNumber = total;
	}

	// Every cell leaves its row before the city's lock code shows the items the city has.
	void HideAllItems()
	{
		for (int i = 0; i < kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length; i++)
			SetKitchenApplianceAvailabilty(i, false);
		for (int i = 0; i < ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length; i++)
			SetIngredientsAvailabilty(i, false);
		for (int i = 0; i < productUpgradeDetails[0].upgradeDetailsForProduct.Length; i++)
			SetProductAvailabilty(i, false);
	}

	// A locked item's cell is taken out of its row; the rows are sized from their active cells.
	void SetKitchenApplianceAvailabilty(int index, bool isAvailable)
	{
		kitchenUpgradeDetails[0].upgradeDetailsForKitchen[index].itemInfo.transform.parent.gameObject.SetActive(isAvailable);
	}

	void SetIngredientsAvailabilty(int index, bool isAvailable)
	{
		ingredientUpgradeDetails[0].upgradeDetailsForIngredients[index].itemInfo.transform.parent.gameObject.SetActive(isAvailable);
	}

	void SetProductAvailabilty(int index, bool isAvailable)
	{
		productUpgradeDetails[0].upgradeDetailsForProduct[index].itemInfo.transform.parent.gameObject.SetActive(isAvailable);
	}

	void EnableDustBinCollider()
	{
		specialItemDustBin.GetComponent<BoxCollider>().enabled = true;
	}

	void DisableDustBinCollider()
	{
		specialItemDustBin.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Redraws every ingredient and product cell of the current city (level pips, sprite, next
	/// price and XP, affordability), then the appliance row, and lights the ingredients tab's
	/// notify dot when something there can be bought.
	/// </summary>
	public void UpdateUpgradeItems()
	{
		availableIngredients = 0;
		IngredientUpgrade[] ingredients = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade;
		UpgradeDetailsForIngredients[] ingredientCells = ingredientUpgradeDetails[0].upgradeDetailsForIngredients;
		for (int i = 0; i < ingredientCells.Length && i < ingredients.Length; i++)
		{
			UpgradeDetailsForIngredients cell = ingredientCells[i];
			IngredientUpgrade item = ingredients[i];
			if (UpdateCell(cell.itemInfo, cell.highLight, cell.upgradeLevelIndicator, cell.itemImage, cell.itemSprite, cell.coinForUpgrade, cell.goldForUpgrade, cell.xpText, cell.itemAnimator,
				item.upgradeLevel, item.upgradeCostCoins, item.upgradeCostGolds, item.xpRewarded))
			{
				availableIngredients++;
			}
		}

		ProductUpgrade[] products = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade;
		UpgradeDetailsForProduct[] productCells = productUpgradeDetails[0].upgradeDetailsForProduct;
		int specialSlot = SpecialItemSlot();
		for (int i = 0; i < productCells.Length && i < products.Length; i++)
		{
			UpgradeDetailsForProduct cell = productCells[i];
			ProductUpgrade item = products[i];
			if (UpdateCell(cell.itemInfo, cell.highLight, cell.upgradeLevelIndicator, cell.itemImage, cell.itemSprite, cell.coinForUpgrade, cell.goldForUpgrade, cell.xpText, cell.itemAnimator,
				item.upgradeLevel, item.upgradeCostCoins, item.upgradeCostGolds, item.xpRewarded))
			{
				availableIngredients++;
			}
			// The special item's cell also shows what a refill costs at its current level.
			if (i == specialSlot && cell.gemForRefill != null)
			{
				cell.gemForRefill.text = RefillCostTable()[item.upgradeLevel].ToString();
			}
		}

		UpdateApplianceUI();

		if (availabilityIndicators.indicators.Length > 1)
		{
			availabilityIndicators.indicators[1].SetActive(availableIngredients > 0);
		}
	}

	/// <summary>
	/// Redraws the appliance cells, lays out the city's auto cooker with its current on/off flag
	/// and lights the equipment tab's notify dot when an appliance (or an unlocked cooker not yet
	/// bought) is available.
	/// </summary>
	void UpdateApplianceUI()
	{
		availableKitchenItems = 0;
		ApplianceUpgrade[] appliances = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade;
		UpgradeDetailsForKitchen[] cells = kitchenUpgradeDetails[0].upgradeDetailsForKitchen;
		for (int i = 0; i < cells.Length && i < appliances.Length; i++)
		{
			UpgradeDetailsForKitchen cell = cells[i];
			ApplianceUpgrade item = appliances[i];
			if (UpdateCell(cell.itemInfo, cell.highLight, cell.upgradeLevelIndicator, cell.itemImage, cell.itemSprite, cell.coinForUpgrade, cell.goldForUpgrade, cell.xpText, cell.itemAnimator,
				item.upgradeLevel, item.upgradeCostCoins, item.upgradeCostGolds, item.xpRewarded))
			{
				availableKitchenItems++;
			}
		}

		switch (Global.cityID)
		{
			case 0: LayOutAutoCooker(Global.isAutoCookerUnlockedForPasta, Global.isAutoCookerPurchased, Global.isAutoCookerEnabledForPasta); break;
			case 2: LayOutAutoCooker(Global.isAutoCookerUnlockedForMaxicon, Global.isAutoCookerPurchasedForMaxicon, Global.isAutoCookerEnabledForMaxicon); break;
			case 5: LayOutAutoCooker(Global.isAutoCookerUnlockedForAsian, Global.isAutoCookerPurchasedForAsian, Global.isAutoCookerEnabledForAsian); break;
			case 6: LayOutAutoCooker(Global.isAutoOvenUnlockedForBBQ, Global.isAutoOvenPurchasedForBBQ, Global.isAutoOvenEnabledForBBQ); break;
			case 7: LayOutAutoCooker(Global.isAutoCookerUnlockedForBreakFast, Global.isAutoCookerPurchasedForBreakFast, Global.isAutoCookerEnabledForBreakfast); break;
			case 9: LayOutAutoCooker(Global.isAutoCookerUnlockedForIceCream, Global.isAutoCookerPurchasedForIceCream, Global.isAutoCookerEnabledForIceCream); break;
			case 10: LayOutAutoCooker(Global.isAutoCookerUnlockedForBubbleTea, Global.isAutoCookerPurchasedForBubbleTea, Global.isAutoCookerEnabledForBubbleTea); break;
			case 12: LayOutAutoCooker(Global.isAutoCookerUnlockedForAlpine, Global.isAutoCookerPurchasedForAlpine, Global.isAutoCookerEnabledForAlpine); break;
			case 13: LayOutAutoCooker(Global.isAutoCookerUnlockedForTapas, Global.isAutoCookerPurchasedForTapas, Global.isAutoCookerEnabledForTapas); break;
			case 14: LayOutAutoCooker(Global.isAutoCookerUnlockedForSpaceStreet, Global.isAutoCookerPurchasedForSpaceStreet, Global.isAutoCookerEnabledForSpaceStreet); break;
			case 15: LayOutAutoCooker(Global.isAutoOvenUnlockedForRamenStreet, Global.isAutoOvenPurchasedForRamen, Global.isAutoOvenEnabledForRamen); break;
			case 16: LayOutAutoCooker(Global.isAutoCookerUnlockedForTaco, Global.isAutoCookerPurchasedForTaco, Global.IsAutoCookerEnabledForTacoStreet); break;
		}

		availabilityIndicators.indicators[0].SetActive(availableKitchenItems > 0);
	}

	void LayOutAutoCooker(bool isUnlocked, bool isPurchased, bool isEnabled)
	{
		SetUIForAutoCooker(isEnabled);
		if (isUnlocked && !isPurchased)
		{
			availableKitchenItems++;
		}
	}

	/// <summary>
	/// Draws one cell of an active row: the pips up to its level, the sprite of its level and,
	/// below the last level, the price and XP of the next one, laid out as on the tutorial card.
	/// At the last level the price block (itemInfo) is hidden, so nothing is left to buy.
	/// Returns whether the next level can be bought with the coins and gems in hand.
	/// </summary>
	bool UpdateCell(GameObject itemInfo, GameObject highLight, GameObject[] levelIndicators, Image itemImage, Sprite[] itemSprite,
		Text coinForUpgrade, Text goldForUpgrade, Text xpText, Animator itemAnimator,
		int upgradeLevel, int[] upgradeCostCoins, int[] upgradeCostGolds, int[] xpRewarded)
	{
		if (!itemInfo.transform.parent.gameObject.activeSelf)
		{
			return false;
		}
		for (int j = 0; j < levelIndicators.Length; j++)
		{
			levelIndicators[j].transform.parent.gameObject.SetActive(true);
			levelIndicators[j].SetActive(j < upgradeLevel);
		}
		if (itemImage != null && itemSprite != null && itemSprite.Length > 0)
		{
			itemImage.sprite = itemSprite[Mathf.Min(upgradeLevel, itemSprite.Length - 1)];
		}

		int maxLevel = Mathf.Min(upgradeCostCoins.Length, upgradeCostGolds.Length) - 1;
		bool isAffordable = false;
		if (upgradeLevel < maxLevel)
		{
			itemInfo.SetActive(true);
			int coins = upgradeCostCoins[upgradeLevel + 1];
			int golds = upgradeCostGolds[upgradeLevel + 1];
			Vector2 coinPos, goldPos;
			if (coins != 0) {
				coinForUpgrade.text = coins.ToString();
				coinForUpgrade.transform.parent.gameObject.SetActive(true);
				goldPos = new Vector2(43.2f, -90f);
			} else {
				coinForUpgrade.transform.parent.gameObject.SetActive(false);
				goldPos = new Vector2(0f, -90f);
			}
			if (golds != 0) {
				goldForUpgrade.text = golds.ToString();
				goldForUpgrade.transform.parent.gameObject.SetActive(true);
				coinPos = new Vector2(-27.3f, -90f);
			} else {
				goldForUpgrade.transform.parent.gameObject.SetActive(false);
				coinPos = new Vector2(0f, -90f);
			}
			coinForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = coinPos;
			goldForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = goldPos;
			if (xpText != null && upgradeLevel + 1 < xpRewarded.Length)
			{
				xpText.text = "+" + xpRewarded[upgradeLevel + 1].ToString();
			}
			isAffordable = coins <= GameManager.TC && golds <= GameManager.TG;
			itemInfo.transform.GetChild(itemInfo.transform.childCount - 2).gameObject.SetActive(isAffordable);
		}
		else
		{
			itemInfo.SetActive(false);
		}

		if (itemAnimator != null)
		{
			if (isAffordable) {
				itemAnimator.enabled = true;
			} else {
				itemAnimator.Rebind();
				itemAnimator.enabled = false;
			}
		}
		highLight.SetActive(isAffordable);
		return isAffordable;
	}

	// ---- Locked items of the cities after pasta and pizza ----
	// Each city shows all of its appliances and ingredients; a dish shows once the city has
	// reached the level that unlocks it, and the gem-priced special item once it is unlocked.

	void CheckLockedItemsForMexiconStreet() { SetCityItemsAvailability(Global.ChurrosUnlocked); }
	void CheckLockedItemsForBakersStreet() { SetCityItemsAvailability(Global.DonutUnlocked); }
	void CheckLockedItemsForSandwichStreet() { SetCityItemsAvailability(Global.CookiesUnlocked); }
	void CheckLockedItemsForAsianCafe() { SetCityItemsAvailability(Global.AsianPuddingUnlocked); }
	void CheckLockedItemsForBBQStreet() { SetCityItemsAvailability(Global.BBQKeyLimePieUnlock); }
	void CheckLockedItemsForBreakFast() { SetCityItemsAvailability(Global.BreakfastDanishPastryUnlock); }
	void CheckLockedItemsForWaffleStreet() { SetCityItemsAvailability(Global.CupCakeUnlocked); }
	void CheckLockedItemsForIceCream() { SetCityItemsAvailability(Global.CakePopUnlock); }
	void CheckLockedItemsForBubbleTea() { SetCityItemsAvailability(Global.BubbleTeaFortuneCookiesUnlock); }
	void CheckLockedItemsForFishAndChipsStreet() { SetCityItemsAvailability(Global.FishAndChipsCherryTratUnlock); }
	void CheckLockedItemsForAlpine() { SetCityItemsAvailability(Global.AlpineBlackForestCakeUnlocked); }
	void CheckLockedItemsForTapas() { SetCityItemsAvailability(Global.IsTapasTresLechesCakeUnlock); }
	void CheckLockedItemsForSpaceStreet() { SetCityItemsAvailability(Global.TessaractChurrosUnlocked); }
	void CheckLockedItemsForRamenStreet() { SetCityItemsAvailability(Global.RamenMochiUnlock); }
	void CheckLockedItemsForTacoStreet() { SetCityItemsAvailability(Global.TacoFlanUnlocked); }

	void SetCityItemsAvailability(int specialItemUnlocked)
	{
		int applianceCount = Mathf.Min(kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length, UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length);
		for (int i = 0; i < applianceCount; i++)
		{
			SetKitchenApplianceAvailabilty(i, true);
		}
		int ingredientCount = Mathf.Min(ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length, UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length);
		for (int i = 0; i < ingredientCount; i++)
		{
			SetIngredientsAvailabilty(i, true);
		}
		ProductUpgrade[] products = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade;
		int productCount = Mathf.Min(productUpgradeDetails[0].upgradeDetailsForProduct.Length, products.Length);
		int specialSlot = SpecialItemSlot();
		for (int i = 0; i < productCount; i++)
		{
			if (i == specialSlot)
				SetProductAvailabilty(i, specialItemUnlocked != 0);
			else
				SetProductAvailabilty(i, Global.latestLevelUnlocked[Global.cityID] >= products[i].unlockLevel);
		}
	}

	/// <summary>
	/// Product slot of the current city's special item (the one refilled for gems), as
	/// EnableRefillPopupForSpecialItem2 reads it; -1 for a city without one here.
	/// </summary>
	int SpecialItemSlot()
	{
		switch (Global.cityID)
		{
			case 0: return 5;
			case 1: case 2: case 3: case 4: case 5: case 11: case 12: case 14: return 2;
			case 6: case 7: case 15: case 16: return 0;
			case 8: case 9: return 3;
			case 10: return 5;
			case 13: return 4;
		}
		return -1;
	}

	int[] RefillCostTable()
	{
		switch (Global.cityID)
		{
			case 0: return UpgradeManager.refillCostSI2;
			case 1: return UpgradeManager.refillCostChoclateTruffle;
			case 2: return UpgradeManager.refillCostChurros;
			case 3: return UpgradeManager.refillCostDonuts;
			case 4: return UpgradeManager.refillCostCookies;
			case 5: return UpgradeManager.refillCostAsianPudding;
			case 6: return UpgradeManager.refillCostBBQ_KeyLime;
			case 7: return UpgradeManager.refillCostDanishPastry;
			case 8: return UpgradeManager.refillCostCupcake;
			case 9: return UpgradeManager.refillCostCakePop;
			case 10: return UpgradeManager.refillBubbleTeaFortuneCookies;
			case 11: return UpgradeManager.refillCostCherryTrat;
			case 12: return UpgradeManager.refillCostBlackForestCake;
			case 13: return UpgradeManager.refillCostTresLechesCake;
			case 14: return UpgradeManager.refillCostTessaractChurros;
			case 15: return UpgradeManager.refillCostRamen_Mochi;
			case 16: return UpgradeManager.refillCostTaco_Flan;
		}
		return null;
	}

	// ---- Special-item refills (same flow as RefillChurros, with each city's count and table) ----

	public void RefillDonuts()
	{
		RefillSpecialItem(() => Global.DonutCount, v => Global.DonutCount = v, UpgradeManager.maxCountDonuts, () => refilledOnceDonuts = true, "Loc4_Donut", "donut");
	}

	public void RefillCookies()
	{
		RefillSpecialItem(() => Global.CookiesCount, v => Global.CookiesCount = v, UpgradeManager.maxCountCookies, () => refilledOnceCookies = true, "Loc5_Cookies", "cookies");
	}

	public void RefillPudding()
	{
		RefillSpecialItem(() => Global.AsianPuddingCount, v => Global.AsianPuddingCount = v, UpgradeManager.maxCountPudding, () => refilledOnceAsianPudding = true, "Loc6_AsianPudding", "asian_pudding");
	}

	public void RefillKeyLime()
	{
		RefillSpecialItem(() => Global.BBQKeyLimePieCount, v => Global.BBQKeyLimePieCount = v, UpgradeManager.maxCountKeyLime, () => refilledOnceBBQ_KeyLime = true, "Loc7_BBQKeyLimePie", "key_lime_pie");
	}

	public void RefillDanishPastry()
	{
		RefillSpecialItem(() => Global.BreakfastDanishPastryCount, v => Global.BreakfastDanishPastryCount = v, UpgradeManager.maxCountDanishPastry, () => refilledOnceDanishPastry = true, "Loc8_DanishPastry", "danish_pastry");
	}

	public void RefillCupCake()
	{
		RefillSpecialItem(() => Global.CupCakeCount, v => Global.CupCakeCount = v, UpgradeManager.maxCountCupcake, () => refilledOnceCupcake = true, "Loc9_Cupcake", "cupcake");
	}

	public void RefillCakePop()
	{
		RefillSpecialItem(() => Global.CakePopCount, v => Global.CakePopCount = v, UpgradeManager.maxCountCakePop, () => refilledOnceCakePop = true, "Loc10_CakePop", "cake_pop");
	}

	public void RefillFortuneCookies()
	{
		RefillSpecialItem(() => Global.BubbleTeaFortuneCookiesCount, v => Global.BubbleTeaFortuneCookiesCount = v, UpgradeManager.maxCountFortuneCookie, () => refilledOnceFortuneCookies = true, "Loc11_FortuneCookies", "fortune_cookies");
	}

	public void RefillCherryBakewellTarts()
	{
		RefillSpecialItem(() => Global.FishAndChipsCherryTratCount, v => Global.FishAndChipsCherryTratCount = v, UpgradeManager.maxCountCherryTrat, () => cherryBakewellTarts = true, "Loc12_CherryTart", "cherry_tart");
	}

	public void RefillBlackForestCake()
	{
		RefillSpecialItem(() => Global.AlpineBlackForestCakeCount, v => Global.AlpineBlackForestCakeCount = v, UpgradeManager.maxBlackForestCake, () => refilledOnceBlackForestCake = true, "Loc13_BlackForestCake", "black_forest_cake");
	}

	public void RefillTresLechesCake()
	{
		RefillSpecialItem(() => Global.TapasTresLechesCakeCount, v => Global.TapasTresLechesCakeCount = v, UpgradeManager.maxTresLechesCake, () => refilledOnceTresLechesCake = true, "Loc14_TresLechesCake", "tres_leches_cake");
	}

	public void RefillTessaractChurros()
	{
		// This item has no "refilled once" flag.
		RefillSpecialItem(() => Global.TessaractChurrosCount, v => Global.TessaractChurrosCount = v, UpgradeManager.maxTessaractChurros, null, "Loc15_TessaractChurros", "tessaract_churros");
	}

	public void RefillRamenMochi()
	{
		RefillSpecialItem(() => Global.RamenMochiCount, v => Global.RamenMochiCount = v, UpgradeManager.maxCountMochi, () => refilledOnceRamen_Mochi = true, "Loc16_RamenMochi", "mochi");
	}

	public void RefillTacoFlan()
	{
		RefillSpecialItem(() => Global.TacoFlanCount, v => Global.TacoFlanCount = v, UpgradeManager.maxCountFlan, () => refilledOnceTaco_Flan = true, "Loc17_TacoFlan", "flan");
	}

	/// <summary>
	/// Refills the current city's special item to its maximum for gems, priced from the city's
	/// refill table at the item's upgrade level. Blocked while onboarding plays; does nothing
	/// when the count is already full.
	/// </summary>
	void RefillSpecialItem(Func<int> getCount, Action<int> setCount, int maxCount, Action setRefilledOnce, string upgradeName, string swrveItemName)
	{
		if (OnBoarding.instance.onBoardingPlaying || getCount() >= maxCount)
		{
			return;
		}
		ProductUpgrade product = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[SpecialItemSlot()];
		int gemCost = RefillCostTable()[product.upgradeLevel];

		if (GameManager.TG < gemCost)
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0.0f;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = product.productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		if (GetComponent<InGameState>().refillSpecialItem2.activeSelf == true)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		setCount(maxCount);
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}
		if (setRefilledOnce != null)
		{
			setRefilledOnce();
		}
		GameManager.TG -= gemCost;
		PlayerExperience.IncreaseXPForSourceAndSync();

		Global.sinkType = "Special Item Purchase During Gameplay";
		Global.gcSunk = "0";
		Global.pcSunk = gemCost.ToString();
		Global.pcSunkDouble = gemCost;
		Global.gcSunkDouble = 0;
		Global.upgradeName = upgradeName;
		Global.itemCurrentUpgradeLevel = product.upgradeLevel;
		Global.currencySunkNameForSwrve = "special_item." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + "." + swrveItemName + ".during_gameplay";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.special_item_purchased);

		Global.totalGemsSpent += gemCost;

		InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();

		CheckAchievement();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

		CheckLockedItems();
		UpdateUpgradeItems();
	}
}
