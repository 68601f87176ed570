using Mod;
using TMPro;
using TopicsAndProperties;
using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState
{
	public void OnProductsBuyClick(int id)
	{
		// In city 1, button id 5 is redirected to product slot 2. Every lookup below, including
		// the level increment, the XP origin and the refill text, then uses slot 2.
		if (Global.cityID == 1 && id == 5)
		{
			id = 2;
		}
		this.isUpgradeProductOrIngredient = true;
		ProductUpgrade productUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id];
		int upgradeLevel = productUpgrade.upgradeLevel;
		// Costs and XP are read at index upgradeLevel + 1, the next level. If the item is already
		// at the last entry of these arrays, this indexing throws IndexOutOfRangeException.
		int num = productUpgrade.upgradeCostCoins[upgradeLevel + 1];
		int num2 = productUpgrade.upgradeCostGolds[upgradeLevel + 1];
		// Coins are checked before gems. When both are short, only the coins popup appears, with
		// storeID 0. storeID 1 is used only when coins suffice and gems do not.
		if (GameManager.TC < num)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughCoins"), true, 0);
			this.storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 0;
			Global.ctaSource = productUpgrade.productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else if (GameManager.TG < num2)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			this.storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = productUpgrade.productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else
		{
			// Funds are deducted only after both checks pass, so a failed tap changes no balance.
			GameManager.TC -= num;
			GameManager.TG -= num2;
			Global.totalCoinsSpent += num;
			Global.totalGemsSpent += num2;
			this.CheckAchievement();
			Global.totalXPEarned += productUpgrade.xpRewarded[upgradeLevel + 1];
			// Global.isPlayerLevelUp is tested further down, after CalculatePlayerExperience has
			// run on the new total.
			PlayerExperience.PX += productUpgrade.xpRewarded[upgradeLevel + 1];
			PlayerExperience.CalculatePlayerExperience();
			// City 0 keeps its levels in a flat array. Other cities use a 2D array whose row is
			// cityID - 1, so city 3 writes row 2.
			if (Global.cityID == 0)
			{
				UpgradeManager.productUpgradeLevel[id]++;
				if (UpgradeManager.productUpgradeLevel[id] > 2)
				{
					SoundManager.instance.purchasePitch = false;
				}
				else
				{
					SoundManager.instance.purchasePitch = false;
				}
			}
			else
			{
				UpgradeManager.newCitiesProductUpgradeLevel[Global.cityID - 1, id]++;
				if (UpgradeManager.newCitiesProductUpgradeLevel[Global.cityID - 1, id] > 2)
				{
					SoundManager.instance.purchasePitch = false;
				}
				else
				{
					SoundManager.instance.purchasePitch = false;
				}
			}
			// The level is incremented before the per-city refresh and before SaveUpgradeLevel, so
			// the saved value includes this purchase.
			UpgradeManager.UpdateUpgradeLevelProduct(Global.cityID);
			SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
			UpgradeManager.SaveUpgradeLevel();
			this.CalculateTotalUpgradesNumber();
			GenerateCollectableCoins.instance.GenerateXP(productUpgrade.xpRewarded[upgradeLevel + 1], this.productUpgradeDetails[0].upgradeDetailsForProduct[id].xpObject.position, this.xpHUDTargetPos.position);
			MainMenuState.instance.UpdateTreasury();
			Global.sinkType = "Ingredient Upgrade";
			Global.gcSunk = num.ToString();
			Global.pcSunk = num2.ToString();
			Global.gcSunkDouble = num;
			Global.pcSunkDouble = num2;
			switch (Global.cityID)
			{
			case 0:
				// The location number is cityID + 1. For example, city 4 with product "Cookies" at
				// level 3 gives "Loc5_Cookies_Lev3". A cityID above 23 leaves upgradeName holding
				// its previous value.
				Global.upgradeName = "Loc1_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 1:
				Global.upgradeName = "Loc2_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 2:
				Global.upgradeName = "Loc3_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 3:
				Global.upgradeName = "Loc4_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 4:
				Global.upgradeName = "Loc5_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 5:
				Global.upgradeName = "Loc6_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 6:
				Global.upgradeName = "Loc7_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 7:
				Global.upgradeName = "Loc8_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 8:
				Global.upgradeName = "Loc9_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 9:
				Global.upgradeName = "Loc10_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 10:
				Global.upgradeName = "Loc11_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 11:
				Global.upgradeName = "Loc12_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 12:
				Global.upgradeName = "Loc13_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 13:
				Global.upgradeName = "Loc14_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 14:
				Global.upgradeName = "Loc15_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 15:
				Global.upgradeName = "Loc16_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 16:
				Global.upgradeName = "Loc17_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 17:
				Global.upgradeName = "Loc18_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 18:
				Global.upgradeName = "Loc19_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 19:
				Global.upgradeName = "Loc20_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 20:
				Global.upgradeName = "Loc21_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 21:
				Global.upgradeName = "Loc22_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 22:
				Global.upgradeName = "Loc23_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			case 23:
				Global.upgradeName = "Loc24_" + productUpgrade.productName + "_Lev" + productUpgrade.upgradeLevel;
				break;
			}
			// This reads upgradeLevel from the upgrade object again rather than the local captured
			// before the purchase.
			Global.itemCurrentUpgradeLevel = productUpgrade.upgradeLevel;
			// ToString("00") pads to two digits, so level 3 becomes "level_03".
			Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".ingredient." + productUpgrade.productName + ".level_" + productUpgrade.upgradeLevel.ToString("00");
			// All sink fields are filled before the currency_sunk event is sent.
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
			// One purchase counts toward the general Kitchen_Items quest and also the
			// ingredient-specific one.
			DailyQuestManager.OnEventForQuest<e_QUEST_TYPE,e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 1, -1);
			DailyQuestManager.OnEventForQuest<e_QUEST_TYPE,e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Ingredents, 1, -1);
			if (Global.isPlayerLevelUp)
			{
				base.StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
			}
			// This per-city block hides the last child of itemInfo once the item has a nonzero
			// level. It also refreshes the gem refill label from the per-product cost table,
			// indexed by the current level.
			switch (Global.cityID)
			{
			case 0:
				// In city 0, slot 0 never has its last child hidden here.
				if (id >= 1 && productUpgrade.upgradeLevel != 0)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
				if (productUpgrade.productName == "Cheese Cake")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 1:
				if (productUpgrade.productName == "Chocolate Truffle")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
					if (productUpgrade.upgradeLevel != 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				break;
			case 2:
				if (productUpgrade.productName == "Churros")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 3:
				if (productUpgrade.productName == "Donuts")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 4:
				if (productUpgrade.productName == "Cookies")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 5:
				if (productUpgrade.productName == "AsianPudding")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 6:
				if (productUpgrade.productName == "Key Lime Pie")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 7:
				if (id == 1 && productUpgrade.upgradeLevel != 0)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
				// Slot 0 in city 7 also requires BreakfastDanishPastryUnlock to be nonzero.
				if (id == 0 && productUpgrade.upgradeLevel != 0 && Global.BreakfastDanishPastryUnlock != 0)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
				if (productUpgrade.productName == "Danish Pastry")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 8:
				if (id == 1 || id == 2)
				{
					if (productUpgrade.upgradeLevel != 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				if (id == 3)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[3].gemForRefill.text = UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel].ToString();
					// The last child is hidden only when all three hold: CupCakeUnlocked is
					// nonzero, city 8's latest unlocked level is below the product's unlockLevel,
					// and the level is nonzero.
					if (Global.CupCakeUnlocked != 0 && Global.latestLevelUnlocked[8] < productUpgrade.unlockLevel && productUpgrade.upgradeLevel != 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				break;
			case 9:
				if (id == 3)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[3].gemForRefill.text = UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel].ToString();
					if (Global.CakePopUnlock != 0 && Global.latestLevelUnlocked[9] < productUpgrade.unlockLevel && productUpgrade.upgradeLevel != 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				break;
			case 10:
				if (id == 5)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[5].gemForRefill.text = UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel].ToString();
					if (Global.BubbleTeaFortuneCookiesUnlock != 0 && Global.latestLevelUnlocked[10] < productUpgrade.unlockLevel && productUpgrade.upgradeLevel != 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				break;
			case 11:
				if (id == 2)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[2].gemForRefill.text = UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
					if (Global.FishAndChipsCherryTratUnlock != 0 && Global.latestLevelUnlocked[11] < productUpgrade.unlockLevel && productUpgrade.upgradeLevel != 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				break;
			case 12:
				if (id == 2)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[2].gemForRefill.text = UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
					if (Global.AlpineBlackForestCakeUnlocked != 0 && Global.latestLevelUnlocked[12] < productUpgrade.unlockLevel && productUpgrade.upgradeLevel != 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				break;
			case 13:
				if (id == 4)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[4].gemForRefill.text = UpgradeManager.refillCostTresLechesCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel].ToString();
					if (Global.IsTapasTresLechesCakeUnlock != 0 && Global.latestLevelUnlocked[13] < productUpgrade.unlockLevel && productUpgrade.upgradeLevel != 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				break;
			case 14:
				if (productUpgrade.productName == "Tessaract Churros")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostTessaractChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 15:
				if (productUpgrade.productName == "Mochi")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostRamen_Mochi[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 16:
				if (productUpgrade.productName == "Flan")
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostTaco_Flan[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			}
			// Stop is called before Play so a repeat purchase restarts the effect from the start.
			this.productUpgradeDetails[0].upgradeDetailsForProduct[id].upgradeEffect.Stop();
			this.productUpgradeDetails[0].upgradeDetailsForProduct[id].upgradeEffect.Play();
			SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
			CitySelectionState.LastPlayedCityID = Global.cityID;
			// This refresh runs after the per-city tweaks to itemInfo and the refill text.
			this.UpdateUpgradeItems();
		}
	}

	/// <summary>
	/// isTapped is raised only while the upgrade onboarding has not been completed.
	/// </summary>
	public void UpgradeOnBoarding()
	{
		if (!Global.isUpgradeScreenOnBoardingDone)
		{
			Global.isTapped = true;
		}
	}

	/// <summary>
	/// This is the appliance counterpart of OnProductsBuyClick. It also closes the upgrade
	/// onboarding and moves the player's push topic.
	/// </summary>
	public void OnApplianceBuyClick(int id)
	{
		// While onboarding is playing, only appliance id 2 is accepted. Otherwise any id goes
		// through.
		if ((id == 2 && OnBoarding.instance.onBoardingPlaying) || !OnBoarding.instance.onBoardingPlaying)
		{
			this.isUpgradeAppliance = true;
			ApplianceUpgrade applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[id];
			int upgradeLevel = applianceUpgrade.upgradeLevel;
			// Costs and XP are read at index upgradeLevel + 1, the next level. At the last array
			// entry this throws IndexOutOfRangeException.
			int num = applianceUpgrade.upgradeCostCoins[upgradeLevel + 1];
			int num2 = applianceUpgrade.upgradeCostGolds[upgradeLevel + 1];
			// Coins are checked before gems. When both are short, only the coins popup appears,
			// with storeID 0.
			if (GameManager.TC < num)
			{
				MainMenuState.instance.xForLooping = 0;
				MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughCoins"), true, 0);
				this.storeOkButton.SetActive(true);
				CitySelectionState.instance.storeID = 0;
				Global.ctaSource = applianceUpgrade.applianceName + "_";
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			}
			else if (GameManager.TG < num2)
			{
				MainMenuState.instance.xForLooping = 0;
				MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
				this.storeOkButton.SetActive(true);
				CitySelectionState.instance.storeID = 1;
				Global.ctaSource = applianceUpgrade.applianceName + "_";
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			}
			else
			{
				GameManager.TC -= num;
				GameManager.TG -= num2;
				// Here the treasury refreshes right after the deduction, before XP and level
				// changes.
				MainMenuState.instance.UpdateTreasury();
				Global.totalCoinsSpent += num;
				Global.totalGemsSpent += num2;
				this.CheckAchievement();
				Global.totalXPEarned += applianceUpgrade.xpRewarded[upgradeLevel + 1];
				PlayerExperience.PX += applianceUpgrade.xpRewarded[upgradeLevel + 1];
				PlayerExperience.CalculatePlayerExperience();
				if (Global.cityID == 0)
				{
					UpgradeManager.applianceUpgradeLevel[id]++;
					if (UpgradeManager.applianceUpgradeLevel[id] > 2)
					{
						SoundManager.instance.purchasePitch = false;
					}
					else
					{
						SoundManager.instance.purchasePitch = false;
					}
				}
				else
				{
					// Other cities use row cityID - 1 of the 2D level array, because city 0 has
					// its own flat array.
					UpgradeManager.newCitiesApplianceUpgradeLevel[Global.cityID - 1, id]++;
					if (UpgradeManager.newCitiesApplianceUpgradeLevel[Global.cityID - 1, id] > 2)
					{
						SoundManager.instance.purchasePitch = false;
					}
					else
					{
						SoundManager.instance.purchasePitch = false;
					}
				}
				UpgradeManager.UpdateUpgradeLevelAppliance(Global.cityID);
				SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
				UpgradeManager.SaveUpgradeLevel();
				this.CalculateTotalUpgradesNumber();
				GenerateCollectableCoins.instance.GenerateXP(applianceUpgrade.xpRewarded[upgradeLevel + 1], this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].xpObject.position, this.xpHUDTargetPos.position);
				Global.sinkType = "Equipment Upgrade";
				Global.gcSunk = num.ToString();
				Global.pcSunk = num2.ToString();
				Global.gcSunkDouble = num;
				Global.pcSunkDouble = num2;
				// The analytics name comes from the kitchen detail entry's name, not from the
				// ApplianceUpgrade.
				string text = this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].name;
				switch (Global.cityID)
				{
				case 0:
					Global.upgradeName = "Loc1_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 1:
					Global.upgradeName = "Loc2_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 2:
					Global.upgradeName = "Loc3_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 3:
					// CheckMissions is called only for city 3, before upgradeName is set.
					MissionSystemManager.instance.CheckMissions();
					Global.upgradeName = "Loc4_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 4:
					Global.upgradeName = "Loc5_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 5:
					Global.upgradeName = "Loc6_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 6:
					Global.upgradeName = "Loc7_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 7:
					Global.upgradeName = "Loc8_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 8:
					Global.upgradeName = "Loc9_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 9:
					Global.upgradeName = "Loc10_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 10:
					Global.upgradeName = "Loc11_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 11:
					Global.upgradeName = "Loc12_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 12:
					Global.upgradeName = "Loc13_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 13:
					Global.upgradeName = "Loc14_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 14:
					Global.upgradeName = "Loc15_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 15:
					Global.upgradeName = "Loc16_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 16:
					Global.upgradeName = "Loc17_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 17:
					Global.upgradeName = "Loc18_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 18:
					Global.upgradeName = "Loc19_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 19:
					Global.upgradeName = "Loc20_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 20:
					Global.upgradeName = "Loc21_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 21:
					Global.upgradeName = "Loc22_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 22:
					Global.upgradeName = "Loc23_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				case 23:
					Global.upgradeName = "Loc24_" + text + "_Lev" + applianceUpgrade.upgradeLevel;
					break;
				}
				Global.itemCurrentUpgradeLevel = applianceUpgrade.upgradeLevel;
				// ToString("00") pads to two digits, so level 3 becomes "level_03".
				Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".equipment." + text + ".level_" + applianceUpgrade.upgradeLevel.ToString("00");
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
				DailyQuestManager.OnEventForQuest<e_QUEST_TYPE,e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 1, -1);
				// One purchase counts toward the general Kitchen_Items quest and also the
				// appliance-specific one.
				DailyQuestManager.OnEventForQuest<e_QUEST_TYPE,e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Appliances, 1, -1);
				if (Global.isPlayerLevelUp)
				{
					base.StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
				}
				// The flag is set here on every successful appliance purchase, before the
				// onboarding check below.
				Global.isUpgradeScreenOnBoardingDone = true;
				switch (Global.cityID)
				{
				case 0:
					if (id >= 3 && applianceUpgrade.upgradeLevel != 0)
					{
						this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.GetChild(this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
					break;
				case 6:
					// This matches on the detail entry's own id field, not the index parameter.
					if (this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].id == 5)
					{
						// "Faster Text" is hidden at level 1 and shown at every other level.
						if (applianceUpgrade.upgradeLevel == 1)
						{
							this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.Find("Faster Text").gameObject.SetActive(false);
						}
						else
						{
							this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.Find("Faster Text").gameObject.SetActive(true);
						}
					}
					break;
				case 7:
					if (id >= 5 && applianceUpgrade.upgradeLevel != 0)
					{
						this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.GetChild(this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
					break;
				case 8:
					if (id == 4 && applianceUpgrade.upgradeLevel != 0)
					{
						this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.GetChild(this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
					// In city 8, the detail entry with id field 1 gets the same Faster Text rule
					// as entry 5 in cities 6 and 15.
					if (this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].id == 1)
					{
						if (applianceUpgrade.upgradeLevel == 1)
						{
							this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.Find("Faster Text").gameObject.SetActive(false);
						}
						else
						{
							this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.Find("Faster Text").gameObject.SetActive(true);
						}
					}
					break;
				case 10:
					if (id == 4 && applianceUpgrade.upgradeLevel != 0)
					{
						this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.GetChild(this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
					break;
				case 11:
					if (id == 7 && applianceUpgrade.upgradeLevel != 0)
					{
						this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.GetChild(this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
					if (id == 6 && applianceUpgrade.upgradeLevel != 0)
					{
						this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.GetChild(this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
					break;
				case 12:
					if (id == 5 && applianceUpgrade.upgradeLevel != 0)
					{
						this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.GetChild(this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
					break;
				case 15:
					if (this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].id == 5)
					{
						if (applianceUpgrade.upgradeLevel == 1)
						{
							this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.Find("Faster Text").gameObject.SetActive(false);
						}
						else
						{
							this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.Find("Faster Text").gameObject.SetActive(true);
						}
					}
					break;
				}
				// This applies only to city 1, appliance index 3, at level 2 or above.
				// upgradeCostForMission is set to 4000 before the mission check runs.
				if (Global.cityID == 1 && id == 3 && applianceUpgrade.upgradeLevel >= 2)
				{
					Global.upgradeCostForMission = 4000;
					NewMissionManager.CheckMissionForPurchaseUpgradeWortthAtleat4000CoinsPizza(Mission.Mission9);
				}
				this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].upgradeEffect.Stop();
				this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].upgradeEffect.Play();
				SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
				CitySelectionState.LastPlayedCityID = Global.cityID;
				this.UpdateUpgradeItems();
				// The flag was already set true earlier in this branch, so this block runs only
				// when the current boarding step is tapOnTheUpgradeBtn.
				if (!Global.isUpgradeScreenOnBoardingDone || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapOnTheUpgradeBtn)
				{
					OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tapOnTheUpgradeBtn);
					OnBoarding.instance.onBoardingPlaying = false;
					Global.isUpgradeScreenOnBoardingDone = true;
					// The player is unsubscribed from the incomplete topic before being subscribed
					// to the complete one.
					TopicsManager.GetInstance().UnsubscribeToTopic(new string[]
					{
						"ftue_incomplete_players"
					});
					TopicsManager.GetInstance().SubscribeToTopic("ftue_complete_players");
				}
			}
		}
	}
}
