using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState
{
	public override void OnBack() {
		// During onboarding, back only flags a tap and closes nothing.
		if (OnBoarding.instance.onBoardingPlaying)
		{
			Global.isTapped = true;
			return;
		}

		// Each check closes only the topmost matching popup and returns, so one back press closes
		// one layer. The order of the checks sets which popup counts as topmost.
		if(AdManager.instance != null && AdManager.instance.cappedTVObjects.NextAdAvailablePopup != null && AdManager.instance.cappedTVObjects.NextAdAvailablePopup.activeSelf)
		{
			AdManager.instance.DisableCapTVAdPopup();
			return;
		}

		if (MiniStoreScript.instance != null)
		{
			// A notification over the mini store is closed first, and the store on a later press.
			if (MainMenuState.instance.notificationPopUp.activeSelf)
			{
				MainMenuState.instance.DisableNotificationPopUp();

				return;
			}

			if (MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf)
			{			
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				MiniStoreScript.instance.DisableMiniStore(false);
				
				return;
			}
		}

		if (PersistentStarterPackSystem.instance != null && PersistentStarterPackSystem.instance.starterPack.activeSelf)
		{
			PersistentStarterPackSystem.instance.CloseOfferPopup();

			return;
		}

		if (ChineseNewYearEvent.instance.chineseOfferPopUp.activeSelf)
		{
			// A notification over the festival offer is closed first, and the offer on a later
			// press.
			if (MainMenuState.instance.notificationPopUp.activeSelf)
			{
				MainMenuState.instance.DisableNotificationPopUp();

				return;
			}

			ChineseNewYearEvent.instance.DisableChineseOfferPopUp(false);

			return;
		}

		if (!OnBoarding.instance.onBoardingPlaying){
			
			if(Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf){
				
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				
				MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();
			}
			else if (MainMenuState.instance.notificationPopUp.activeSelf)
			{
				MainMenuState.instance.DisableNotificationPopUp();
			}
			else if (MainMenuState.instance.textPopUp.activeSelf)
			{
				MainMenuState.instance.DisableTextPopUp();
			}
			else if (Global.cityID == 0 && autoCookerUnlockInfoPopup.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopup();
			}
			else if (Global.cityID == 2 && autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupTexMex();
			}
			else if (Global.cityID == 5 && autoCookerAsian.autoCookerUnlockInfoPopupAsian.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupAsian();
			}
			else if (Global.cityID == 6 && autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.activeSelf)
			{
				DisableAutoOvenUnlockInfoPopupBBQ();
			}			
			else if (Global.cityID == 7 && autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupBreakFast();
			}
			else if (Global.cityID == 9 && autoCookerIceCream.autoCookerUnlockInfoPopupIceCream.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupIceCream();
			}
			else if (Global.cityID == 10 && autoCookerBubbleTea.autoCookerUnlockInfoPopupBubbleTea.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupBubbleTea();
			}
			else if (Global.cityID == 12 && autoCookerAlpine.autoCookerUnlockInfoPopupAlpine.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupAlpine();
			}
			else if (Global.cityID == 13 && autoCookerTapas.autoCookerUnlockInfoPopupTapas.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupTapas();
			}
			else if (Global.cityID == 14 && autoCookerSpaceStreet.autoCookerUnlockInfoPopupSpaceStreet.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupSpaceStreet();
			}
			else if (Global.cityID == 15 && autoOvenRamenStreet.autoCookerUnlockInfoPopupRamenStreet.activeSelf)
			{
				DisableAutoOvenUnlockInfoPopupRamenStreet();
			}
			else if (Global.cityID == 16 && autoCookerTacoStreet.autoCookerUnlockInfoPopupTaco.activeSelf)
			{
				DisableAutoOvenUnlockInfoPopupTacoStreet();
			}
			else if (InAppPurchaseScript.instance.thanksGivingEvent.thanksGivingOfferPopUp.activeSelf)
			{
				InAppPurchaseScript.instance.thanksGivingEvent.DisableThanksGivingPopUp();
			}
			else if (InAppPurchaseScript.instance.thanksGivingEvent.cyberMondayOfferPopUp.activeSelf)
			{
				InAppPurchaseScript.instance.thanksGivingEvent.DisableCyberMondayPopUp();
			}

			else{
				
				// With no popup open, back leaves the upgrade screen for level selection.
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				MenuSystem.instance.changeState(StateID.LevelSelectionState, false);
			}
		}
	}
	
	public override void OnExit () 
	{
		enabled = false;
		
		upgradeScreen.transform.parent.gameObject.SetActive (false);
		upgradeScreen.SetActive (false);
		
		isUpgradeAppliance = false;
		// Rebind resets the animator so the screen opens from its default pose next time.
		upgradeScreen.GetComponent<Animator>().Rebind ();
		
		isUpgradeAppliance = false;
		isUpgradeProductOrIngredient = false;
		
		// The level selection panel shown again depends on how the screen was entered. The normal
		// one is used when the play button was clicked, and the challenge one otherwise.
		if (NormalLevelselection != null && CitySelectionState.isPlayButtonClicked)
		{
			NormalLevelselection.transform.parent.gameObject.SetActive(true);
			NormalLevelselection.SetActive(true);
		}
		if (ChallengeLevelSelection != null && !CitySelectionState.isPlayButtonClicked)
		{
			ChallengeLevelSelection.transform.parent.gameObject.SetActive(true);
			ChallengeLevelSelection.SetActive(true);
		}		
	}
	
	void Update()
	{
		// The timer text is only overwritten when a value is present, so an empty string keeps the
		// last shown time.
		if(!string.IsNullOrEmpty(LevelSelection.challengeTimeRemaining))
		{
			upgradeStateChallangerTimer.text = LevelSelection.challengeTimeRemaining;
		}
		// The hardware back key is ignored while a Swrve in-app message is enabled.
		if (Input.GetKeyDown (KeyCode.Escape) && !SwrveManager.GetInstance().IsIamEnabled)
			OnBack ();
	}
	
	private void SelectCategory(int buttonIndex)
	{
		// Index 0 is equipment and index 1 is ingredients. Any other index updates the buttons but
		// leaves Global.newScreenTab as it was.
		categoryID = buttonIndex; 

		for (int i = 0; i < upgradeCategory.buttons.Length; i++)
		{

			if (i == buttonIndex)
			{

				upgradeCategory.buttons [i].SetActive (true);
				enableButtons.buttons [i].SetActive (true);
				disableButtons.buttons [i].SetActive (false);
			}
			else
			{

				upgradeCategory.buttons [i].SetActive (false);
				enableButtons.buttons [i].SetActive (false);
				disableButtons.buttons [i].SetActive (true);
			}
		}
		if (buttonIndex == 0){

			Global.newScreenTab = "EquipmentsTab";
			isUpgradeProductOrIngredient = false;
		}else if(buttonIndex == 1){

			Global.newScreenTab = "IngredientsTab";
			isUpgradeAppliance = false;
		}

		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.upgrade_screen_shown);
	
		// The grid is resized only when no purchase has happened on that tab since it was last
		// switched away from. Buying sets the flag, which keeps the grid where it is.
		if (Global.newScreenTab.Equals("IngredientsTab") && !isUpgradeProductOrIngredient)
		{
			int gridCellActiveCount = 0;
			int cellWidth = 210;
			
			int gridChildCount = ingredientsGrid.childCount;
			
			for (int i = 0; i < gridChildCount; i++)
			{
				if (ingredientsGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					gridCellActiveCount++;
				}
			}
			
			int disabledCell = gridChildCount - gridCellActiveCount;
			
			float OffsetPos = ingredientsGrid.transform.localPosition.x - disabledCell * (cellWidth / 2);
			
			// Width is active cells × 210 at a fixed height of 300. For example, 5 active cells
			// give 1050 × 300.
			float gridRectTransformSizeDeltaX = gridCellActiveCount * cellWidth;						
			ingredientsGrid.sizeDelta = new Vector2(gridRectTransformSizeDeltaX, 300);
			
			ingredientsGrid.localPosition = ingredientsGridPos;
		}
		else if (!isUpgradeAppliance)
		{
			int gridCellActiveCount = 0;
			int cellWidth = 210;
			
			int gridChildCount = appliancesGrid.transform.childCount;
			
			for (int i = 0; i < gridChildCount; i++)
			{
				if (appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					gridCellActiveCount++;
				}
			}
			
			int disabledCell = gridChildCount - gridCellActiveCount;
			
			// cellWidth / 2 is integer division, 105. Each hidden cell shifts the grid left by
			// that much, so 8 children with 6 active give a width of 1260 and an x of
			// appliancesGridPos.x - 210.
			float OffsetPos = appliancesGridPos.x - disabledCell * (cellWidth / 2);
			
			float gridRectTransformSizeDeltaX = gridCellActiveCount * cellWidth;						
			appliancesGrid.sizeDelta = new Vector2(gridRectTransformSizeDeltaX, 300);
			
			appliancesGrid.localPosition = new Vector3(OffsetPos, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
		}
		
	}
	
	public void OnClickUpgradeType(int buttonIndex)
	{
		// Tab clicks are ignored during onboarding. While a level-up is pending, they only play
		// the disabled sound.
		if (!OnBoarding.instance.onBoardingPlaying) {
			if (Global.isPlayerLevelUp) {
				SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
			} else {
				
				SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
				SelectCategory (buttonIndex);
			}
		}
	}
	
	void CheckAchievement()
	{
		//For OFFLINE GC
		CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.spend20Gems);
		CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.spend50Gems);
		CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.spend10000CoinsOnUpgrades);
		CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.spent50000CoinsOnUpgrades);
		
		//For GOOGLE PLAY
		GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.spend50Gems);
		GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.spend10000CoinsOnUpgrades);
		GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.spend25000CoinsOnUpgrades);
		GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.spent50000CoinsOnUpgrades);

		//For IOS and Android Both
		CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.Spend2000diamonds);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
	}

	public void OnIngredientsBuyClick(int id)
	{
		isUpgradeProductOrIngredient = true;
		
		IngredientUpgrade currentItem = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
		
		int upgradeLevel = currentItem.upgradeLevel;
		
		// Prices are read at upgradeLevel + 1, the level about to be bought, so the cost arrays
		// need an entry past the current level.
		int coinsRequired = currentItem.upgradeCostCoins[upgradeLevel + 1];
		int goldsRequired = currentItem.upgradeCostGolds[upgradeLevel + 1];
		
		// Coins are checked before gems. Nothing is deducted until both checks pass, so a
		// shortfall in either leaves both balances unchanged.
		if (GameManager.TC < coinsRequired)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughCoins"), true, 0);
			storeOkButton.SetActive(true);
			// storeID 0 opens the store on coins, and 1 on gems in the gem branch. ctaSource
			// records the ingredient name with a trailing underscore.
			CitySelectionState.instance.storeID = 0;
			Global.ctaSource = currentItem.ingredientName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else if (GameManager.TG < goldsRequired)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = currentItem.ingredientName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else
		{			
			GameManager.TC -= coinsRequired;
			GameManager.TG -= goldsRequired;
			if(Global.cityID == 3){
				// Missions are checked only in city 3, after both balances have been reduced.
				MissionSystemManager.instance.CheckMissions ();
			}
			Global.totalCoinsSpent += coinsRequired;
			Global.totalGemsSpent += goldsRequired;
			
			// This runs after the spent totals above have been raised.
			CheckAchievement();

			// upgradeLevel was read before the level is raised below, so this index still points
			// at the level just bought.
			PlayerExperience.PX += currentItem.xpRewarded[upgradeLevel + 1];
			Global.totalXPEarned += currentItem.xpRewarded[upgradeLevel + 1];
			
			// Global.isPlayerLevelUp is read further down, after this call, to decide whether the
			// level-up screen is shown.
			PlayerExperience.CalculatePlayerExperience();
			
			if (Global.cityID == 0)
			{
				UpgradeManager.ingredientUpgradeLevel[id]++;
				
				if(UpgradeManager.ingredientUpgradeLevel[id] > 2){
					SoundManager.instance.purchasePitch = false;
				}else{
					SoundManager.instance.purchasePitch = false;
				}
			}
			else
			{
				// Cities after the first keep their levels in a 2D table with row cityID - 1, so
				// city 1 uses row 0. City 0 has its own array above.
				UpgradeManager.newCitiesIngredientUpgradeLevel[Global.cityID - 1, id]++;
				
				if(UpgradeManager.newCitiesIngredientUpgradeLevel[Global.cityID - 1, id] > 2){
					SoundManager.instance.purchasePitch = false;
				}else{
					SoundManager.instance.purchasePitch = false;
				}
			}

			// The upgrade data is refreshed from the new levels before it is saved, so the saved
			// state includes this purchase.
			UpgradeManager.UpdateUpgradeLevelIngredients(Global.cityID);
			UpgradeManager.SaveUpgradeLevel();
			
			CalculateTotalUpgradesNumber();
			
			GenerateCollectableCoins.instance.GenerateXP(currentItem.xpRewarded[upgradeLevel + 1], ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].xpObject.position, xpHUDTargetPos.position);
			
			MainMenuState.instance.UpdateTreasury();
			
			SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
			
			Global.sinkType = "Ingredient Upgrade";
			Global.gcSunk = (coinsRequired).ToString();
			Global.pcSunk = (goldsRequired).ToString();

			Global.gcSunkDouble = coinsRequired;
			Global.pcSunkDouble = goldsRequired;
			
			switch (Global.cityID)
			{
			case 0:
				// The analytics name is the city number, one-based, plus ingredient name and
				// level. For example, cityID 2 gives "Loc3_<name>_Lev<level>". A cityID above 23
				// leaves Global.upgradeName at its previous value.
				Global.upgradeName = "Loc1_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;						
			case 1:
				Global.upgradeName = "Loc2_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;						
			case 2:
				Global.upgradeName = "Loc3_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;					
			case 3:
				Global.upgradeName = "Loc4_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;						
			case 4:
				Global.upgradeName = "Loc5_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 5:
				Global.upgradeName = "Loc6_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 6:
				Global.upgradeName = "Loc7_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 7:
				Global.upgradeName = "Loc8_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 8:
				Global.upgradeName = "Loc9_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 9:
				Global.upgradeName = "Loc10_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 10:
				Global.upgradeName = "Loc11_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 11:
				Global.upgradeName = "Loc12_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;	
			case 12:
				Global.upgradeName = "Loc13_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;		
			case 13:
				Global.upgradeName = "Loc14_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 14:
				Global.upgradeName = "Loc15_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;		
			case 15:
				Global.upgradeName = "Loc16_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;		
			case 16:
				Global.upgradeName = "Loc17_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;	
			case 17:
				Global.upgradeName = "Loc18_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;	
			case 18:
				Global.upgradeName = "Loc19_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;	
			case 19:
				Global.upgradeName = "Loc20_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 20:
				Global.upgradeName = "Loc21_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 21:
				Global.upgradeName = "Loc22_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 22:
				Global.upgradeName = "Loc23_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			case 23:
				Global.upgradeName = "Loc24_" + currentItem.ingredientName + "_Lev" + currentItem.upgradeLevel;
				break;
			}

			Global.itemCurrentUpgradeLevel = currentItem.upgradeLevel;

			// The level is padded to two digits, so level 3 gives "level_03".
			Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".ingredient." + currentItem.ingredientName + ".level_" + currentItem.upgradeLevel.ToString("00");
			
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
			
			// One purchase counts toward both the kitchen item and the kitchen ingredient quests.
			DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 1, -1);
			DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Ingredents, 1, -1);
			
			if (Global.isPlayerLevelUp)
			{
				// The level-up coroutine runs on this component.
				StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
			}
			
			switch (Global.cityID)
			{
			case 0:
				// In cities 0, 1, 7 and 8, the last child of itemInfo is hidden once the item has
				// a level above 0. City 0 does this only from id 2 and cities 7 and 8 only from id
				// 3. Other cities change nothing here.
				if(id >= 2 && currentItem.upgradeLevel != 0 ){
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
				break;
				
			case 1:

				GameObject upgText = ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount - 1).gameObject;
				if(currentItem.upgradeLevel != 0 && upgText.activeSelf )
				{
					upgText.SetActive(false);
				}

				break;
				
			case 2:
				
				break;
				
			case 3:
				
				break;
				
			case 4:
				
				break;
				
			case 5:
				
				break;
				
			case 6:
				
				break;
				
			case 7:
				if(currentItem.upgradeLevel != 0 && id >= 3 ){
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
				break;

			case 8:
				if(currentItem.upgradeLevel != 0 && id >= 3 ){
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
				break;
			}
			
			// Stopping before playing restarts the effect, so a quick second purchase replays it
			// from the start.
			ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].upgradeEffect.Stop();
			ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].upgradeEffect.Play();
			SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);

			CitySelectionState.LastPlayedCityID = Global.cityID;
			UpdateUpgradeItems();
		}
	}
}
