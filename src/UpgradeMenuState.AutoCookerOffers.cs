using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState
{
	public void UnlockAutocookerForTacoStreet()
	{
		int num = 40;
		int xP = 250;
		// Because the test is "less than", a player with exactly 40 gems can buy. With 39 gems
		// nothing is deducted; instead the store prompt opens with store 1 and a call-to-action
		// source naming this offer.
		if (GameManager.TG < num)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(value: true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerTacoStreet_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		CitySelectionState.LastPlayedCityID = Global.cityID;
		// 40 gems are deducted here, so a balance of 45 leaves 5. The treasury display is
		// refreshed a few lines later, after the quest events.
		GameManager.TG -= num;
		// These globals are filled in before SendAnalyticsEvent, which is passed only the event
		// name, so they have to be set first.
		Global.sinkType = "AutoCooker Purchase";
		Global.pcSunk = num.ToString();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0.0;
		Global.pcSunkDouble = num;
		Global.upgradeName = "Loc17_AutoCooker";
		Global.itemCurrentUpgradeLevel = 0;
		// The analytics name is built from Global.cityID, the current city, not from a fixed Taco
		// city ID.
		Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
		// Each purchase counts toward both the kitchen-items and the kitchen-appliances upgrade
		// quests.
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances);
		MainMenuState.instance.UpdateTreasury();
		Global.isAutoCookerPurchasedForTaco = true;
		Global.IsAutoCookerEnabledForTacoStreet = true;
		autoCookerTacoStreet.timerObjectTaco.SetActive(value: false);
		autoCookerTacoStreet.autoCookerGemCostTaco.SetActive(value: false);
		SetUIForAutoCooker(Global.IsAutoCookerEnabledForTacoStreet);
		if (autoCookerTacoStreet.autoCookerPanelTaco.activeSelf)
		{
			// In Unity UI the first sibling is drawn behind its siblings, so this sends the open
			// panel to the back.
			autoCookerTacoStreet.autoCookerPanelTaco.transform.SetAsFirstSibling();
		}
		// The spent total is raised before CheckAchievement so the check sees this purchase.
		Global.totalGemsSpent += num;
		CheckAchievement();
		Global.totalXPEarned += xP;
		// PX has to be raised and recalculated before isPlayerLevelUp is read below, or the
		// level-up screen would not show for this purchase.
		PlayerExperience.PX += xP;
		PlayerExperience.CalculatePlayerExperience();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		if (autoCookerTacoStreet.autoCookerUnlockInfoPopupTaco.activeSelf)
		{
			autoCookerTacoStreet.timerObjectUnlockInfoPopupTaco.SetActive(value: false);
			isOnceAutocookerCloseSoundPlayed = true;
			// Invoke looks the method up by this exact name string. Renaming
			// DisableAutoOvenUnlockInfoPopupTacoStreet without updating the string means the popup
			// is never closed. The popup closes 0.5 seconds after purchase.
			Invoke("DisableAutoOvenUnlockInfoPopupTacoStreet", 0.5f);
			// The XP flies from the popup when it is open, otherwise from the panel. 250 XP was
			// already granted above; this call always gets 20 whatever xP is.
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerTacoStreet.autoCookerUnlockInfoPopupXPObjTaco.position, xpHUDTargetPos.position);
		}
		else
		{
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerTacoStreet.autoCookerXPObjTaco.position, xpHUDTargetPos.position);
		}
		if (Global.isPlayerLevelUp)
		{
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
		// Taco refreshes with UpdateApplianceUI after the level-up check. The other cities call
		// UpdateUpgradeItems before it.
		UpdateApplianceUI();
	}

	public void UnlockAutoCookerForBreakFast()
	{
		// Breakfast costs 50 gems and grants 400 XP, so a balance of 50 buys it and leaves 0.
		int num = 50;
		int xP = 400;
		if (GameManager.TG < num)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(value: true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerBreakfast_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		CitySelectionState.LastPlayedCityID = Global.cityID;
		GameManager.TG -= num;
		Global.sinkType = "AutoCooker Purchase";
		Global.pcSunk = num.ToString();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0.0;
		Global.pcSunkDouble = num;
		Global.upgradeName = "Loc8_AutoCooker";
		Global.itemCurrentUpgradeLevel = 0;
		Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances);
		MainMenuState.instance.UpdateTreasury();
		Global.isAutoCookerPurchasedForBreakFast = true;
		Global.isAutoCookerEnabledForBreakfast = true;
		autoCookerBreakFast.timerObjectBreakFast.SetActive(value: false);
		autoCookerBreakFast.autoCookerGemCostBreakFast.SetActive(value: false);
		SetUIForAutoCooker(Global.isAutoCookerEnabledForBreakfast);
		if (autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf)
		{
			autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsFirstSibling();
		}
		Global.totalGemsSpent += num;
		CheckAchievement();
		Global.totalXPEarned += xP;
		PlayerExperience.PX += xP;
		PlayerExperience.CalculatePlayerExperience();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		if (autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.activeSelf)
		{
			autoCookerBreakFast.timerObjectUnlockInfoPopupBreakFast.SetActive(value: false);
			isOnceAutocookerCloseSoundPlayed = true;
			// Invoke looks the method up by this exact name string, so it must match the method
			// name.
			Invoke("DisableAutoCookerUnlockInfoPopupBreakFast", 0.5f);
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerBreakFast.autoCookerUnlockInfoPopupXPObjBreakFast.position, xpHUDTargetPos.position);
		}
		else
		{
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerBreakFast.autoCookerXPObjBreakFast.position, xpHUDTargetPos.position);
		}
		UpdateUpgradeItems();
		if (Global.isPlayerLevelUp)
		{
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	public void UnlockAutoCookerForIceCream()
	{
		// Ice Cream costs 30 gems and grants 600 XP.
		int num = 30;
		int xP = 600;
		if (GameManager.TG < num)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(value: true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerIceCream_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		CitySelectionState.LastPlayedCityID = Global.cityID;
		GameManager.TG -= num;
		Global.sinkType = "AutoCooker Purchase";
		Global.pcSunk = num.ToString();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0.0;
		Global.pcSunkDouble = num;
		Global.upgradeName = "Loc10_AutoCooker";
		Global.itemCurrentUpgradeLevel = 0;
		Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances);
		MainMenuState.instance.UpdateTreasury();
		Global.isAutoCookerPurchasedForIceCream = true;
		Global.isAutoCookerEnabledForIceCream = true;
		autoCookerIceCream.timerObjectIceCream.SetActive(value: false);
		autoCookerIceCream.autoCookerGemCostIceCream.SetActive(value: false);
		SetUIForAutoCooker(Global.isAutoCookerEnabledForIceCream);
		if (autoCookerIceCream.autoCookerPanelIceCream.activeSelf)
		{
			autoCookerIceCream.autoCookerPanelIceCream.transform.SetAsFirstSibling();
		}
		Global.totalGemsSpent += num;
		CheckAchievement();
		Global.totalXPEarned += xP;
		PlayerExperience.PX += xP;
		PlayerExperience.CalculatePlayerExperience();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		if (autoCookerIceCream.autoCookerUnlockInfoPopupIceCream.activeSelf)
		{
			autoCookerIceCream.timerObjectUnlockInfoPopupIceCream.SetActive(value: false);
			isOnceAutocookerCloseSoundPlayed = true;
			// Invoke looks the method up by this exact name string, so it must match the method
			// name.
			Invoke("DisableAutoCookerUnlockInfoPopupIceCream", 0.5f);
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerIceCream.autoCookerUnlockInfoPopupXPObjIceCream.position, xpHUDTargetPos.position);
		}
		else
		{
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerIceCream.autoCookerXPObjIceCream.position, xpHUDTargetPos.position);
		}
		UpdateUpgradeItems();
		if (Global.isPlayerLevelUp)
		{
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	public void UnlockAutoCookerForBubbleTea()
	{
		// Bubble Tea costs 40 gems and grants 600 XP.
		int num = 40;
		int xP = 600;
		if (GameManager.TG < num)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(value: true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerBubbleTea_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		CitySelectionState.LastPlayedCityID = Global.cityID;
		GameManager.TG -= num;
		Global.sinkType = "AutoCooker Purchase";
		Global.pcSunk = num.ToString();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0.0;
		Global.pcSunkDouble = num;
		Global.upgradeName = "Loc11_AutoCooker";
		Global.itemCurrentUpgradeLevel = 0;
		Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances);
		MainMenuState.instance.UpdateTreasury();
		Global.isAutoCookerPurchasedForBubbleTea = true;
		Global.isAutoCookerEnabledForBubbleTea = true;
		autoCookerBubbleTea.timerObjectBubbleTea.SetActive(value: false);
		autoCookerBubbleTea.autoCookerGemCostBubbleTea.SetActive(value: false);
		SetUIForAutoCooker(Global.isAutoCookerEnabledForBubbleTea);
		if (autoCookerBubbleTea.autoCookerPanelBubbleTea.activeSelf)
		{
			autoCookerBubbleTea.autoCookerPanelBubbleTea.transform.SetAsFirstSibling();
		}
		Global.totalGemsSpent += num;
		CheckAchievement();
		Global.totalXPEarned += xP;
		PlayerExperience.PX += xP;
		PlayerExperience.CalculatePlayerExperience();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		if (autoCookerBubbleTea.autoCookerUnlockInfoPopupBubbleTea.activeSelf)
		{
			autoCookerBubbleTea.timerObjectUnlockInfoPopupBubbleTea.SetActive(value: false);
			isOnceAutocookerCloseSoundPlayed = true;
			// Invoke looks the method up by this exact name string, so it must match the method
			// name.
			Invoke("DisableAutoCookerUnlockInfoPopupBubbleTea", 0.5f);
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerBubbleTea.autoCookerUnlockInfoPopupXPObjBubbleTea.position, xpHUDTargetPos.position);
		}
		else
		{
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerBubbleTea.autoCookerXPObjBubbleTea.position, xpHUDTargetPos.position);
		}
		UpdateUpgradeItems();
		if (Global.isPlayerLevelUp)
		{
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	public void UnlockAutoCookerForAlpine()
	{
		// Alpine costs 30 gems and grants 600 XP.
		int num = 30;
		int xP = 600;
		if (GameManager.TG < num)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(value: true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerAlpine_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		CitySelectionState.LastPlayedCityID = Global.cityID;
		GameManager.TG -= num;
		Global.sinkType = "AutoCooker Purchase";
		Global.pcSunk = num.ToString();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0.0;
		Global.pcSunkDouble = num;
		Global.upgradeName = "Loc13_AutoCooker";
		Global.itemCurrentUpgradeLevel = 0;
		Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances);
		MainMenuState.instance.UpdateTreasury();
		Global.isAutoCookerPurchasedForAlpine = true;
		Global.isAutoCookerEnabledForAlpine = true;
		autoCookerAlpine.timerObjectAlpine.SetActive(value: false);
		autoCookerAlpine.autoCookerGemCostAlpine.SetActive(value: false);
		SetUIForAutoCooker(Global.isAutoCookerEnabledForAlpine);
		if (autoCookerAlpine.autoCookerPanelAlpine.activeSelf)
		{
			autoCookerAlpine.autoCookerPanelAlpine.transform.SetAsFirstSibling();
		}
		Global.totalGemsSpent += num;
		CheckAchievement();
		Global.totalXPEarned += xP;
		PlayerExperience.PX += xP;
		PlayerExperience.CalculatePlayerExperience();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		if (autoCookerAlpine.autoCookerUnlockInfoPopupAlpine.activeSelf)
		{
			autoCookerAlpine.timerObjectUnlockInfoPopupAlpine.SetActive(value: false);
			isOnceAutocookerCloseSoundPlayed = true;
			// Invoke looks the method up by this exact name string, so it must match the method
			// name.
			Invoke("DisableAutoCookerUnlockInfoPopupAlpine", 0.5f);
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerAlpine.autoCookerUnlockInfoPopupXPObjAlpine.position, xpHUDTargetPos.position);
		}
		else
		{
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerAlpine.autoCookerXPObjAlpine.position, xpHUDTargetPos.position);
		}
		UpdateUpgradeItems();
		if (Global.isPlayerLevelUp)
		{
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	public void UnlockAutoCookerForTapas()
	{
		// Tapas costs 40 gems and grants 600 XP.
		int num = 40;
		int xP = 600;
		if (GameManager.TG < num)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(value: true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerTapas_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		CitySelectionState.LastPlayedCityID = Global.cityID;
		GameManager.TG -= num;
		Global.sinkType = "AutoCooker Purchase";
		Global.pcSunk = num.ToString();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0.0;
		Global.pcSunkDouble = num;
		Global.upgradeName = "Loc14_AutoCooker";
		Global.itemCurrentUpgradeLevel = 0;
		Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".auto_cooker";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances);
		MainMenuState.instance.UpdateTreasury();
		Global.isAutoCookerPurchasedForTapas = true;
		Global.isAutoCookerEnabledForTapas = true;
		autoCookerTapas.timerObjectTapas.SetActive(value: false);
		autoCookerTapas.autoCookerGemCostTapas.SetActive(value: false);
		SetUIForAutoCooker(Global.isAutoCookerEnabledForTapas);
		if (autoCookerTapas.autoCookerPanelTapas.activeSelf)
		{
			autoCookerTapas.autoCookerPanelTapas.transform.SetAsFirstSibling();
		}
		Global.totalGemsSpent += num;
		CheckAchievement();
		Global.totalXPEarned += xP;
		PlayerExperience.PX += xP;
		PlayerExperience.CalculatePlayerExperience();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		if (autoCookerTapas.autoCookerUnlockInfoPopupTapas.activeSelf)
		{
			autoCookerTapas.timerObjectUnlockInfoPopupTapas.SetActive(value: false);
			isOnceAutocookerCloseSoundPlayed = true;
			// Invoke looks the method up by this exact name string, so it must match the method
			// name.
			Invoke("DisableAutoCookerUnlockInfoPopupTapas", 0.5f);
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerTapas.autoCookerUnlockInfoPopupXPObjTapas.position, xpHUDTargetPos.position);
		}
		else
		{
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerTapas.autoCookerXPObjTapas.position, xpHUDTargetPos.position);
		}
		UpdateUpgradeItems();
		if (Global.isPlayerLevelUp)
		{
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	private void SaveDate()
	{
		// The date is stored in the current culture's DateTime text form and read back by
		// ParseSavedDate under the culture active at load. These PlayerPrefs key strings are
		// the saved names, and each must match its Load method exactly.
		PlayerPrefs.SetString("startDateAutoCookerTimer", startDateAutoCookerAvailableForPasta.ToString());
	}

	private void SaveDateTexMex()
	{
		PlayerPrefs.SetString("startDateAutoCookerTimerTexMex", startDateAutoCookerAvailableForTexMex.ToString());
	}

	private void SaveDateSpaceStreet()
	{
		PlayerPrefs.SetString("startDateAutoCookerTimerSpaceStreet", startDateAutoCookerAvailableForSpaceStreet.ToString());
	}

	private void SaveDateTacoStreet()
	{
		PlayerPrefs.SetString("startDateAutoCookerTimerTaco", startDateAutoCookerAvailableForTacoStreet.ToString());
	}

	private void SaveDateAsian()
	{
		PlayerPrefs.SetString("startDateAutoCookerTimerAsian", startDateAutoCookerAvailableForAsian.ToString());
	}

	private void SaveDateBBQ()
	{
		// The BBQ and Ramen keys say AutoOven, unlike the others. LoadDateBBQ and
		// LoadDateRamenStreet read the same spellings.
		PlayerPrefs.SetString("startDateAutoOvenTimerBBQ", startDateAutoOvenAvailableForBBQ.ToString());
	}

	private void SaveDateRamenStreet()
	{
		PlayerPrefs.SetString("startDateAutoOvenTimerRamen", startDateAutoOvenAvailableForRamenStreet.ToString());
	}

	private void SaveDateBreakFast()
	{
		PlayerPrefs.SetString("startDateAutoCookerBreakFast", startDateAutoCookerAvailableForBreakFast.ToString());
	}

	private void SaveDateIceCream()
	{
		PlayerPrefs.SetString("startDateAutoCookerAvailableForIceCream", startDateAutoCookerAvailableForIceCream.ToString());
	}

	private void SaveDateBubbleTea()
	{
		PlayerPrefs.SetString("startDateAutoCookerAvailableForBubbleTea", startDateAutoCookerAvailableForBubbleTea.ToString());
	}

	private void SaveDateAlpine()
	{
		PlayerPrefs.SetString("startDateAutoCookerAvailableForAlpine", startDateAutoCookerAvailableForAlpine.ToString());
	}

	private void SaveDateTapas()
	{
		PlayerPrefs.SetString("startDateAutoCookerAvailableForTapas", startDateAutoCookerAvailableForTapas.ToString());
	}

	/// <summary>
	/// Reads a saved date in the current culture. Text written under another culture that does
	/// not parse keeps the fallback, the field's value, as a missing key does.
	/// </summary>
	private static DateTime ParseSavedDate(string value, DateTime fallback)
	{
		DateTime result;
		return DateTime.TryParse(value, out result) ? result : fallback;
	}

	private void LoadDate()
	{
		// When nothing was saved under this key, the field keeps its current value.
		string loadDate = PlayerPrefs.GetString("startDateAutoCookerTimer", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoCookerAvailableForPasta = ParseSavedDate(loadDate, startDateAutoCookerAvailableForPasta);
		}
	}

	private void LoadDateTexMex()
	{
		string loadDate = PlayerPrefs.GetString("startDateAutoCookerTimerTexMex", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoCookerAvailableForTexMex = ParseSavedDate(loadDate, startDateAutoCookerAvailableForTexMex);
		}
	}

	private void LoadDateSpaceStreet()
	{
		string loadDate = PlayerPrefs.GetString("startDateAutoCookerTimerSpaceStreet", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoCookerAvailableForSpaceStreet = ParseSavedDate(loadDate, startDateAutoCookerAvailableForSpaceStreet);
		}
	}

	private void LoadDateAsian()
	{
		print("LoadDateAsian");
		string loadDate = PlayerPrefs.GetString("startDateAutoCookerTimerAsian", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoCookerAvailableForAsian = ParseSavedDate(loadDate, startDateAutoCookerAvailableForAsian);
		}
	}

	private void LoadDateBBQ()
	{
		string loadDate = PlayerPrefs.GetString("startDateAutoOvenTimerBBQ", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoOvenAvailableForBBQ = ParseSavedDate(loadDate, startDateAutoOvenAvailableForBBQ);
		}
	}

	private void LoadDateRamenStreet()
	{
		string loadDate = PlayerPrefs.GetString("startDateAutoOvenTimerRamen", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoOvenAvailableForRamenStreet = ParseSavedDate(loadDate, startDateAutoOvenAvailableForRamenStreet);
		}
	}

	private void LoadDateTacoStreet()
	{
		string loadDate = PlayerPrefs.GetString("startDateAutoCookerTimerTaco", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoCookerAvailableForTacoStreet = ParseSavedDate(loadDate, startDateAutoCookerAvailableForTacoStreet);
		}
	}

	private void LoadDateBreakFast()
	{
		string loadDate = PlayerPrefs.GetString("startDateAutoCookerBreakFast", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoCookerAvailableForBreakFast = ParseSavedDate(loadDate, startDateAutoCookerAvailableForBreakFast);
		}
	}

	private void LoadDateIceCream()
	{
		string loadDate = PlayerPrefs.GetString("startDateAutoCookerAvailableForIceCream", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoCookerAvailableForIceCream = ParseSavedDate(loadDate, startDateAutoCookerAvailableForIceCream);
		}
	}

	private void LoadDateBubbleTea()
	{
		string loadDate = PlayerPrefs.GetString("startDateAutoCookerAvailableForBubbleTea", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoCookerAvailableForBubbleTea = ParseSavedDate(loadDate, startDateAutoCookerAvailableForBubbleTea);
		}
	}

	private void LoadDateAlpine()
	{
		string loadDate = PlayerPrefs.GetString("startDateAutoCookerAvailableForAlpine", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoCookerAvailableForAlpine = ParseSavedDate(loadDate, startDateAutoCookerAvailableForAlpine);
		}
	}

	private void LoadDateTapas()
	{
		string loadDate = PlayerPrefs.GetString("startDateAutoCookerAvailableForTapas", string.Empty);
		if (!string.IsNullOrEmpty(loadDate))
		{
			startDateAutoCookerAvailableForTapas = ParseSavedDate(loadDate, startDateAutoCookerAvailableForTapas);
		}
	}

	public void CheckForAutoCookerUnlocked()
	{
		// This must run before endDate is computed below. Otherwise the window would be measured
		// from whatever the field held before, not from the saved unlock time.
		LoadDate();
		if (!Global.isAutoCookerPurchasedTimerEnd && !Global.isAutoCookerPurchased)
		{
			// The range starts at the city index times that same city's level count, so with 20
			// levels for index 0 it covers slots 0 to 19. The TexMex and SpaceStreet checks apply
			// the same formula with indices 2 and 14.
			int num = 0 * Global.totalLevelsPerCity[0];
			int num2 = 0;
			bool flag = false;
			// Only the unbroken run of starred levels from the start of the range is counted. The
			// first level with 0 stars ends the loop, so stars earned after a gap never count.
			// Values outside 0 to 3 are skipped without counting or stopping.
			for (int i = num; i < num + Global.totalLevelsPerCity[0]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					num2++;
					break;
				case 0:
					flag = true;
					break;
				}
				if (flag)
				{
					break;
				}
			}
			int num3 = 5;
			// With cheats on, 5 starred levels unlock Pasta; otherwise 17 are needed.
			num3 = (Global.isCheatEnabled ? 5 : 17);
			if (num2 >= num3)
			{
				// The start date is stamped and saved only on the first pass that unlocks the
				// offer. Later calls keep the saved date, so reopening the menu never restarts the
				// 72-hour window.
				if (!Global.isAutoCookerUnlockedForPasta && !Global.isAutoCookerPurchased)
				{
					startDateAutoCookerAvailableForPasta = DateTime.Now;
					SaveDate();
					autoCookerUnlockInfoPopup.SetActive(value: true);
				}
				Global.isAutoCookerUnlockedForPasta = true;
			}
		}
		if (Global.isAutoCookerUnlockedForPasta && !Global.isAutoCookerPurchased)
		{
			double num4 = 72.0;
			// The offer runs for 72 hours from the saved start, so an unlock at 09:00 closes at
			// 09:00 three days later. Each call starts a fresh CheckTimer coroutine.
			endDate = startDateAutoCookerAvailableForPasta.AddHours(num4);
			StartCoroutine(CheckTimer());
		}
	}

	public void CheckForAutoCookerUnlockedTexMex()
	{
		LoadDateTexMex();
		if (!Global.isAutoCookerPurchasedTimerEndTexMex && !Global.isAutoCookerPurchasedForMaxicon)
		{
			// Index 2 with, for example, 20 levels scans slots 40 to 59 of starsAchievedPerLevel.
			int num = 2 * Global.totalLevelsPerCity[2];
			int num2 = 0;
			bool flag = false;
			for (int i = num; i < num + Global.totalLevelsPerCity[2]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					num2++;
					break;
				case 0:
					flag = true;
					break;
				}
				if (flag)
				{
					break;
				}
			}
			int num3 = 2;
			// With cheats on, 5 starred levels unlock TexMex; otherwise 21 are needed.
			num3 = (Global.isCheatEnabled ? 5 : 21);
			if (num2 >= num3)
			{
				if (!Global.isAutoCookerUnlockedForMaxicon)
				{
					startDateAutoCookerAvailableForTexMex = DateTime.Now;
					SaveDateTexMex();
					autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.SetActive(value: true);
				}
				Global.isAutoCookerUnlockedForMaxicon = true;
			}
		}
		// The timer is restarted whenever the offer is unlocked but unbought, even when the unlock
		// check above was skipped.
		if (Global.isAutoCookerUnlockedForMaxicon && !Global.isAutoCookerPurchasedForMaxicon)
		{
			double num4 = 72.0;
			endDateTexMex = startDateAutoCookerAvailableForTexMex.AddHours(num4);
			StartCoroutine(CheckTimerTexMex());
		}
	}

	public void CheckForAutoCookerUnlockedSpaceStreet()
	{
		LoadDateSpaceStreet();
		if (!Global.isAutoCookerPurchasedTimerEndSpaceStreet && !Global.isAutoCookerPurchasedForSpaceStreet)
		{
			// Index 14 with, for example, 20 levels scans slots 280 to 299. The array must be at
			// least that long.
			int num = 14 * Global.totalLevelsPerCity[14];
			int num2 = 0;
			bool flag = false;
			for (int i = num; i < num + Global.totalLevelsPerCity[14]; i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 1:
				case 2:
				case 3:
					num2++;
					break;
				case 0:
					flag = true;
					break;
				}
				if (flag)
				{
					break;
				}
			}
			int num3 = 2;
			// With cheats on, 5 starred levels unlock SpaceStreet; otherwise 15 are needed.
			num3 = (Global.isCheatEnabled ? 5 : 15);
			if (num2 >= num3)
			{
				if (!Global.isAutoCookerUnlockedForSpaceStreet)
				{
					startDateAutoCookerAvailableForSpaceStreet = DateTime.Now;
					SaveDateSpaceStreet();
					autoCookerSpaceStreet.autoCookerUnlockInfoPopupSpaceStreet.SetActive(value: true);
				}
				Global.isAutoCookerUnlockedForSpaceStreet = true;
			}
		}
		if (Global.isAutoCookerUnlockedForSpaceStreet && !Global.isAutoCookerPurchasedForSpaceStreet)
		{
			double num5 = 72.0;
			endDateSpaceStreet = startDateAutoCookerAvailableForSpaceStreet.AddHours(num5);
			StartCoroutine(CheckTimerSpaceStreet());
		}
	}
}
