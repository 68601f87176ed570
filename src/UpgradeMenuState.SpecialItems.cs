using UnityEngine;
using UnityEngine.UI;	// Required when Using UI elements.
using DG.Tweening;

///
/// Upgrade MenuState Class is derived from MenuState.
///
/// Description: 
/// Used to handle all the in game upgrade functionality
/// 
public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// This is called on the click on "UNLOCK" button from the special items popup page
	/// </summary>
	public void UnlockSpecialItems(int itemIndex)
	{
		// For city 1 the upgrade/order popup uses index 5 for special item 2, so swap to the index used here.
		if (Global.cityID == 1 && itemIndex == 5) itemIndex = 2;

		// Get the product
		ProductUpgrade product = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [itemIndex];

		// City 6 always takes slot 0, whatever index the button passed, so both the price and the
		// analytics product name come from slot 0.
		if (Global.cityID == 6) product = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0];

		// Get the cost of the product.
		int IAPcost = product.upgradeCostGolds[0];

		// For cities 15 and 16 the price always comes from slot 0, but product stays as looked up
		// by itemIndex, so the analytics name below can come from a different slot than the price.
		if (Global.cityID == 15 || Global.cityID == 16)
			IAPcost = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeCostGolds [0];

		// Nothing has been charged or changed yet, so returning here leaves the balance and all
		// unlock flags untouched.
		if (GameManager.TG < IAPcost)
		{
			MainMenuState.instance.xForLooping = 0;

			//Activate the text popup for "Not enough gold".
			MainMenuState.instance.DisplayTextPopUp (true, Localization.Get("notEnoughGems"), true);

			CitySelectionState.instance.storeID = 1;

			// Not enough gems sfx
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

			return;
		}

		// The balance was checked against this same cost just above, so it cannot go below zero
		// here.
		GameManager.TG -= IAPcost;
		PlayerExperience.IncreaseXPForSourceAndSync();
		Global.totalGemsSpent += IAPcost;
		CheckAchievement ();

		//Analytics.
		Global.sinkType = "Ingredient Upgrade";
		Global.gcSunk = "0";
		Global.pcSunk = IAPcost.ToString();
		Global.gcSunkDouble = 0;
		Global.pcSunkDouble = IAPcost;

		MainMenuState.instance.UpdateTreasury();

		SoundManager.instance.purchasePitch = false;
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

		// This remap runs after the price was read, so city 7 is charged at slot 0 but is unlocked
		// through case 2 below.
		if (Global.cityID == 7 && itemIndex == 0) itemIndex = 2;

		// Dispatch is on the slot index first and then on the city. Each branch sets the unlock
		// flag, fills the count to its maximum, bumps totalNumberOfItemsUnlocked and sets
		// upgradeName for the analytics event.
		switch (itemIndex) 
		{
		case 0:
			{
				if (Global.cityID == 16)
				{
					Global.TacoFlanUnlocked = 1;
					Global.TacoFlanCount = UpgradeManager.maxCountFlan;
					++Global.totalNumberOfItemsUnlocked;
					Global.upgradeName = "Loc17_TacoFlan";
				}
				break;
			}
		case 2:
			{
				switch (Global.cityID)
				{
				case 1:
					{
						Global.ChocolateTruffleUnlocked = 1;
						Global.ChocolateTruffleCount = UpgradeManager.maxCountChoclateTruffle;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc2_ChocolateTruffle";
						break;
					}
				case 2:
					{
						Global.ChurrosUnlocked = 1;
						Global.ChurrosCount = UpgradeManager.maxCountChurros;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc3_Churros";
						break;
					}
				case 3:
					{
						Global.DonutUnlocked = 1;
						Global.DonutCount = UpgradeManager.maxCountDonuts;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc4_Donut";
						break;
					}
				case 4:
					{
						Global.CookiesUnlocked = 1;
						Global.CookiesCount = UpgradeManager.maxCountCookies;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc5_Cookies";
						break;
					}
				case 5:
					{
						Global.AsianPuddingUnlocked = 1;
						Global.AsianPuddingCount = UpgradeManager.maxCountPudding;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc6_AsianPudding";
						break;
					}
				case 6:
					{
						Global.BBQKeyLimePieUnlock = 1;
						Global.BBQKeyLimePieCount = UpgradeManager.maxCountKeyLime;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc7_BBQKeyLimePie";
						break;
					}
				case 7:
					{
						Global.BreakfastDanishPastryUnlock = 1;
						Global.BreakfastDanishPastryCount = UpgradeManager.maxCountDanishPastry;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc8_DanishPastry";
						break;
					}
				case 8:
					{
					break;
					}
				case 10:
					{
					break;
					}
				case 11:
					{
						Global.FishAndChipsCherryTratUnlock = 1;
						Global.FishAndChipsCherryTratCount = UpgradeManager.maxCountCherryTrat;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc12_CherryTart";
						break;
					}
				case 12:
					{
						Global.AlpineBlackForestCakeUnlocked = 1;
						Global.AlpineBlackForestCakeCount = UpgradeManager.maxBlackForestCake;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc13_BlackForestCake";
						break;
					}
				case 14:
					{
						Global.TessaractChurrosUnlocked = 1;
						Global.TessaractChurrosCount = UpgradeManager.maxTessaractChurros;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc15_TessaractChurros";
						break;
					}
				case 15:
					{
						Global.RamenMochiUnlock = 1;
						Global.RamenMochiCount = UpgradeManager.maxCountMochi;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc16_RamenMochi";
						break;
					}
				}
				break;
			}
		case 3:
			{
				switch (Global.cityID)
				{
				case 8:
					{
						Global.CupCakeUnlocked = 1;
						Global.CupCakeCount = UpgradeManager.maxCountCupcake;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc9_Cupcake";
						break;
					}
				case 9:
					{
						Global.CakePopUnlock = 1;
						Global.CakePopCount = UpgradeManager.maxCountCakePop;
						++Global.totalNumberOfItemsUnlocked;
						Global.upgradeName = "Loc10_CakePop";
						break;
					}
				}
				break;
			}
		case 4:
			{
				switch (Global.cityID)
				{
                    case 0:
				        {
					                Global.IsSpecialItem_1_Unlocked = 1;
							                ++Global.totalNumberOfItemsUnlocked;

            // onBoardingPlaying is raised before the hint is shown. While it is set, the refill
            // methods below ignore taps.
            if (!Global.isBruschettaOnBoardingDone) {
                OnBoarding.instance.onBoardingPlaying = true;
                // The shorter message is used when the other special item's onboarding has already
                // been seen, so the player does not get the full explanation twice.
                if (Global.isCheeseCakeOnBoardingDone) { // Do not show the serve bruschetta msg if the cheesecake onboarding has already played.
                    OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.onceBruschettaMsgUI);
                } else {
                    // Display the serve bruschetta msg instead of the once bruschetta msg.
                    OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.youCanServeBruschettaUI);
                }
 
            }
				                Global.upgradeName = "Loc1_Bruschetta";
						        break;
				        }
			    case 13:
				        {
					                Global.IsTapasTresLechesCakeUnlock = 1;
						                Global.TapasTresLechesCakeCount = UpgradeManager.maxTresLechesCake;
						                ++Global.totalNumberOfItemsUnlocked;
							                Global.upgradeName = "Loc14_TresLechesCake";
							                break;
					        }
				    }
						    break;
			    }
		    case 5:
			    {
					    switch (Global.cityID)
						    {
				            case 0:
				    {
					            Global.IsSpecialItem_2_Unlocked = 1;
							            Global.SI_2_Count = UpgradeManager.maxSI2;
							            ++Global.totalNumberOfItemsUnlocked;

            // Mirror of the bruschetta case. Which message is shown depends on whether the
            // bruschetta onboarding is already done.
            if (!Global.isCheeseCakeOnBoardingDone) 
            {
                OnBoarding.instance.onBoardingPlaying = true;
                if (Global.isBruschettaOnBoardingDone) { // Do not show the serve cheesecake msg if the bruschetta onboarding has already played.
                    OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.onceCheeseCakeMsgUI);
                } else {
                    // Display the serve cheesecake msg instead of the once cheesecake msg.
                    OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.youCanServeCheeseCakeUI);
                }

            }
            						            Global.upgradeName = "Loc1_CheeseCake";
						            break;
					}
				            case 10:
					    {
						            Global.BubbleTeaFortuneCookiesUnlock = 1;
							            Global.BubbleTeaFortuneCookiesCount = UpgradeManager.maxCountFortuneCookie;
							            ++Global.totalNumberOfItemsUnlocked;
							            Global.upgradeName = "Loc11_FortuneCookies";
							            break;
					    }
				        }
					        break;
			}
		}

		// Analytics.
		Global.itemCurrentUpgradeLevel = 0;

		// The event name is built from the city name and the product chosen above, so for city 6
		// it always names slot 0.
		Global.currencySunkNameForSwrve = "special_item." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + "." + product.productName + ".outside_gameplay";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		// Daily Quest Manager
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 1);
		DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Ingredents, 1);

		// Locked-item state is refreshed before the upgrade list is redrawn, so the list reflects
		// the new unlock.
		CheckLockedItems ();

		CitySelectionState.LastPlayedCityID = Global.cityID;
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Refill our item count of special item 2.
	/// </summary>
	public void RefillSpecialItem2()
	{
		// Only city 0 is handled inline. Every other city delegates to its own refill method, and
		// an unknown city does nothing.
		switch(Global.cityID)
		{
			//cheesecake
			case 0:
			{
		// Refill is allowed when no onboarding is playing, or when the only one playing is the
		// ran-out-of-cheesecake hint. Any other running onboarding makes the tap do nothing.
		if (!OnBoarding.instance.onBoardingPlaying || (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.ranOutOfCheeseCakes) )
		{
		// At full count nothing happens: no charge and no popup change.
		if (Global.SI_2_Count < UpgradeManager.maxSI2)
		{
			// Closing the ran-out-of-cheesecake hint comes before the balance check, so the hint
			// is dismissed and marked done even when the purchase then fails for lack of gems.
			if (OnBoarding.instance.onBoardingPlaying && !Global.isRanOutOfCheeseOnBoardingDone && !Global.isRanOutOfBruschettaOnBoardingDone) 
            {
                Time.timeScale = 1.0f; // Resume the game if it was already paused.
                OnBoarding.instance.HideInGameOnBoarding (InGameBoardingIDs.ranOutOfCheeseCakes);
                // Pushes the customer start time forward by the time spent paused on the hint, so
                // the paused span does not count against the shift. Example: hint shown at 40 s
                // and closed at 55 s adds 15 s to startTime.
                CustomerHandler.instance.startTime += (Time.time - OnBoarding.instance.timeBeforeOnBoarding);
                OnBoarding.instance.onBoardingPlaying = false;
                OnBoarding.instance.disableTimer = false;
                Global.isRanOutOfCheeseOnBoardingDone = true;
			}

			/// Not enough gold!
			if (GameManager.TG < UpgradeManager.refillCostSI2 [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [5].upgradeLevel])
			{
				// Time is frozen only during gameplay, so customers do not keep moving while the
				// not-enough-gems popup is open. From menus the popup appears without pausing.
				if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					Time.timeScale = 0.0f;
					SoundManager.instance.MuteAllSFXFromList(true);
				}
				CitySelectionState.instance.storeID = 1;

				MainMenuState.instance.xForLooping = 0;

				//Activate the text popup for "Not enough gold".
				MainMenuState.instance.DisplayTextPopUp (true, Localization.Get("notEnoughGems"), true);

                        // Records which item triggered the top-up prompt. The trailing underscore
                        // is part of the stored value.
                        Global.ctaSource = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [5].productName + "_";

				// Not enough gems sfx
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

				return;
			}

					
					//Refill.
					if(base.GetComponent<InGameState>().refillSpecialItem2.activeSelf == true)
					{
						base.GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
					}

					// The count is refilled before gems are deducted. Both happen only after the
					// balance check above has passed.
					Global.SI_2_Count = UpgradeManager.maxSI2;
					
					// The on-screen tray is refilled only in the in-game state. Elsewhere only the
					// stored count changes.
					if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						SpecialItem2.instance.Fill();
					}
					
					//Set flag to true.
					if(refilledOnceSI2 == false)
					{
						refilledOnceSI2 = true;
					}
					//Update gold.
					GameManager.TG -= UpgradeManager.refillCostSI2 [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [5].upgradeLevel];
					PlayerExperience.IncreaseXPForSourceAndSync();

					//Analytics.
					Global.sinkType = "Special Item Purchase During Gameplay";

					Global.gcSunk = "0";
					Global.pcSunk = UpgradeManager.refillCostSI2 [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [5].upgradeLevel].ToString();
					Global.pcSunkDouble = UpgradeManager.refillCostSI2 [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [5].upgradeLevel];
					Global.gcSunkDouble = 0;
					Global.upgradeName = "Loc1_CheeseCake";
					Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [5].upgradeLevel;

					Global.currencySunkNameForSwrve = "special_item." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".cheese_cake.during_gameplay";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.special_item_purchased);

					Global.totalGemsSpent += UpgradeManager.refillCostSI2 [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [5].upgradeLevel];

					//Disable refill pop-up.
					InGameState.instance.refillPopup.SetActive(false);
					// Restores the dust bin collider disabled when the refill popup was opened.
					// Only a successful refill re-enables it here.
					EnableDustBinCollider();

					CheckAchievement();
					MainMenuState.instance.UpdateTreasury();

					// Pitch variation is switched off so the purchase sound plays at its normal
					// pitch.
					SoundManager.instance.purchasePitch = false; // For item purchase sfx
					SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

					CheckLockedItems ();

					UpdateUpgradeItems();
				}
				}
		}
			break;
			//ChocolateTruffle
			case 1:
		{
			RefillChocolateTruffle ();
		}
			break;
			//Churros
			case 2:
		{
			RefillChurros ();
		}
			break;
			//Donut
			case 3:
		{
			RefillDonuts ();
		}
			break;
			//Cookies
			case 4:
		{
			RefillCookies ();
		}
			break;
			//AsianPudding
			case 5:
		{
			RefillPudding ();
		}
			break;
			//BBQKeyLimePie
			case 6:
		{
			RefillKeyLime ();
		}
			break;
			//BreakfastDanishPastry
			case 7:
		{
			RefillDanishPastry ();
		}
			break;
			//CupCake
			case 8:
		{
			RefillCupCake ();
		}
			break;
			//CakePop
			case 9:
		{
			RefillCakePop ();
		}
			break;
			//BubbleTeaFortuneCookie
			case 10:
		{
			RefillFortuneCookies ();
		}
			break;
		//Fish and chips cherry trat
		case 11:
		{
			RefillCherryBakewellTarts ();
		}
			break;
		case 12:
		{
			RefillBlackForestCake();
		}
		break;
		case 13:
		{
			RefillTresLechesCake();
		}
		break;
		//Tessaract_churros
		case 14:
		{
			RefillTessaractChurros ();
		}
		break;
		//Ramen mochi
		case 15:
		{
			RefillRamenMochi ();
		}
		break;
		//Taco_flan
		case 16:
		{
			RefillTacoFlan ();
		}
		break;
		default:
		break;
		}
	}

	/// <summary>
	/// Enable the refill popup to refill our item count of special item 2.
	/// </summary>
	public void EnableRefillPopupForSpecialItem2()
	{
		// The popup is shown before the per-city setup, so the gem cost text is filled in while it
		// is already visible.
		InGameState.instance.refillPopup.SetActive(true);
		// Re-enabled only on a successful refill. A failed or cancelled refill has to restore it
		// elsewhere.
		DisableDustBinCollider();	// Special item dustbin should not work when Refill popup is open.
		
		switch(Global.cityID)
		{
		case 0:
			{
				// The position is reset on every open, so the popup always appears at the same
				// anchor.
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				// The displayed cost uses the same array and slot that RefillSpecialItem2 charges
				// for city 0. The two must change together.
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel].ToString();
				// The kitchen's refill button is hidden for cities 0 to 2 only. Other cities leave
				// it as it is.
				KitchenManager.instance.refillSpecialItem2.SetActive(false);
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 1:
			{
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				// Matches the array and slot 2 charged by RefillChocolateTruffle.
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
				PizzaKitchenManager.instance.refillSpecialItem2.SetActive(false);
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 2:
			{
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				// Matches the array and slot 2 charged by RefillChurros.
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
				MaxiconKitchenManager.instance.refillSpecialItem.SetActive(false);
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 3:
			{
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 4:
			{
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 5:
			{
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 6:
			{
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel].ToString();
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 7:
			{
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel].ToString();
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 8:
			{
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel].ToString();
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 9:
			{
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel].ToString();
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 10:
			{
				InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
				InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel].ToString();
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			}
			break;
		case 11:
		{
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		}
			break;
		case 12:
		{
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		}
			break;
		case 13:
		{
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostTresLechesCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel].ToString();
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		}
			break;
		case 14:
		{
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostTessaractChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		}
			break;
		case 15:
		{
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCookies [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeLevel].ToString ();
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		}
			break;
		case 16:
		{
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostTaco_Flan [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeLevel].ToString ();
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Refills the chocolate truffle count to its maximum for gems. Unlike city 0, any running
	/// onboarding blocks the refill, and it does nothing when the count is already full.
	/// </summary>
	public void RefillChocolateTruffle()
	{
		if(!OnBoarding.instance.onBoardingPlaying)
		{
			//ChocolateTruffle
			if(Global.ChocolateTruffleCount < UpgradeManager.maxCountChoclateTruffle)
			{
				/// Not enough gold!
				if (GameManager.TG < UpgradeManager.refillCostChoclateTruffle [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])
				{
					// On a failed purchase during gameplay, time is frozen and all listed sound
					// effects are muted while the top-up popup is shown.
					if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						Time.timeScale = 0.0f;
						SoundManager.instance.MuteAllSFXFromList(true);
					}
					MainMenuState.instance.xForLooping = 0;
					MainMenuState.instance.DisplayTextPopUp (true, Localization.Get("notEnoughGems"), true);
					CitySelectionState.instance.storeID = 1;
                    // Names slot 2 as the source of the top-up prompt.
                    Global.ctaSource = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].productName + "_";

					// Not enough gems sfx
					SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

					return;
				}
				//Refill.
				if(base.GetComponent<InGameState>().refillSpecialItem2.activeSelf == true)
				{
					base.GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
				}
				
				// The count is filled before the deduction. The balance was already checked with
				// the identical cost expression.
				Global.ChocolateTruffleCount = UpgradeManager.maxCountChoclateTruffle;
				
				if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					SpecialItem2.instance.Fill();
				}
				
				//Set flag to true.
				if(refilledOnceChocolateTruffle == false)
				{
					refilledOnceChocolateTruffle = true;
				}
				//Update gold.
				GameManager.TG -= UpgradeManager.refillCostChoclateTruffle [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel];
				PlayerExperience.IncreaseXPForSourceAndSync();

				//Analytics.
				Global.sinkType = "Special Item Purchase During Gameplay";

				Global.gcSunk = "0";
				Global.pcSunk = UpgradeManager.refillCostChoclateTruffle [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel].ToString();
				Global.pcSunkDouble = UpgradeManager.refillCostChoclateTruffle [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel];
				Global.gcSunkDouble = 0;
				Global.upgradeName = "Loc2_ChocolateTruffle";
				Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel;

                Global.currencySunkNameForSwrve = "special_item." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".chocolate_truffle.during_gameplay";
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.special_item_purchased);

				Global.totalGemsSpent += UpgradeManager.refillCostChoclateTruffle [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel];
				
				//Disable refill pop-up.
				InGameState.instance.refillPopup.SetActive(false);
				
				// Undoes the collider disable done when the refill popup opened.
				EnableDustBinCollider();
				
				CheckAchievement();
				MainMenuState.instance.UpdateTreasury();

				SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

				CheckLockedItems ();
				
				UpdateUpgradeItems();				
			}
		}
	}
	
	/// <summary>
	/// Same flow as RefillChocolateTruffle, with churros counts and costs. On success it also
	/// re-enables the churros tray.
	/// </summary>
	public void RefillChurros()
	{
		if(!OnBoarding.instance.onBoardingPlaying)
		{
			//Churros
			if(Global.ChurrosCount < UpgradeManager.maxCountChurros)
			{
				/// Not enough gold!
				if (GameManager.TG < UpgradeManager.refillCostChurros [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])
				{
					if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						Time.timeScale = 0.0f;
						SoundManager.instance.MuteAllSFXFromList(true);
					}
					MainMenuState.instance.xForLooping = 0;
					MainMenuState.instance.DisplayTextPopUp (true, Localization.Get("notEnoughGems"), true);
					CitySelectionState.instance.storeID = 1;
                    Global.ctaSource = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].productName + "_";

					// Not enough gems sfx
					SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

					return;
				}
				//Refill.
				if(base.GetComponent<InGameState>().refillSpecialItem2.activeSelf == true)
				{
					base.GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
				}
				
				Global.ChurrosCount = UpgradeManager.maxCountChurros;
				
				if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					SpecialItem2.instance.Fill();
				}
				
				//Set flag to true.
				if(refilledOnceChurros == false)
				{
					refilledOnceChurros = true;
				}
				//Update gold.
				GameManager.TG -= UpgradeManager.refillCostChurros [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel];
				PlayerExperience.IncreaseXPForSourceAndSync();

				//Analytics.
				Global.sinkType = "Special Item Purchase During Gameplay";

				Global.gcSunk = "0";
				Global.pcSunk = UpgradeManager.refillCostChurros [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel].ToString();
				Global.pcSunkDouble = UpgradeManager.refillCostChurros [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel];
				Global.gcSunkDouble = 0;
				Global.upgradeName = "Loc3_Churros";
				Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel;

				Global.currencySunkNameForSwrve = "special_item." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".churros.during_gameplay";
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.special_item_purchased);

				Global.totalGemsSpent += UpgradeManager.refillCostChurros [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel];
				
				//Disable refill pop-up.
				InGameState.instance.refillPopup.SetActive(false);
				
				// Undoes the collider disable done when the refill popup opened.
				EnableDustBinCollider();
				
				CheckAchievement();
				// The churros kitchen manager may not exist outside its kitchen scene, so the tray
				// is re-enabled only when it is present.
				if (MaxiconKitchenManager.instance != null) {
					MaxiconKitchenManager.instance.churrosTray.enabled = true;
				}
				MainMenuState.instance.UpdateTreasury();

				SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

				CheckLockedItems ();
				
				UpdateUpgradeItems();				
			}
		}
	}
}
