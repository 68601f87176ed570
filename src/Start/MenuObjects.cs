/*
 * The menu system object that the menu scene and every city scene hold: MenuSystem with every
 * MenuState on the one GameObject (the states reach each other with GetComponent), the shared
 * HUD, the clouds of the scene transitions, the text and notification popups and the screens
 * each state opens.
 */
using UnityEngine;
using UnityEngine.UI;

public static class MenuObjects
{
	public static MenuSystem menuSystem;
	public static GameObject hud;
	public static GameObject dailyQuestPanel;

	/// <summary>Builds the menu system; startState is the state entered when the scene starts.</summary>
	public static MenuSystem Build(StateID startState)
	{
		// The HUD over the menus: coins, gems and the player's level.
		hud = SceneKit.Screen("MenuHUD", null, true);
		// The daily quest button (trophy) of the maps.
		GameObject questPanel = SceneKit.Canvas("DailyQuestSystem", hud);
		Button questButton = SceneKit.Obj<Button>("DailyQuestButton", questPanel, false);
		questButton.onClick.AddListener(SceneServices.quests.OnClickShowUIButton);
		SceneServices.quests.go_DailyQuestSystem = questButton.gameObject;
		dailyQuestPanel = questPanel;
		// The floating starter pack button of the HUD, shown with its group.
		GameObject offerGroup = SceneKit.Obj("StarterPackOffer", hud, false);
		Button offer = SceneKit.Obj<Button>("Button", SceneKit.Obj("Frame", offerGroup));
		SceneServices.starterPacks.persistentStarterPackOfferButton = offer;
		SceneServices.starterPacks.persistentStarterPackOfferButtonLabel = SceneKit.Label("Label", offer.gameObject);
		SceneServices.starterPacks.starterPackTimerTextFloatyButton = SceneKit.Label("Timer", offer.gameObject);

		GameObject go = SceneKit.Obj("MenuSystem");
		menuSystem = go.AddComponent<MenuSystem>();
		menuSystem.startStateID = startState;
		// The clouds close over the screen during a transition and open on the next screen.
		GameObject clouds = SceneKit.Screen("Cloud");
		menuSystem.cloudObject = clouds;
		menuSystem.cloudAnimator = SceneKit.Add<Animator>(clouds);
		menuSystem.loadingScreen = SceneKit.Screen("LoadingScreen");
		menuSystem.starterPack = SceneKit.Screen("StarterPack");
		menuSystem.resetSyncPopUp = SceneKit.Screen("ResetSyncPopUp");
		menuSystem.fbLogoutPopUp = SceneKit.Screen("FBLogoutPopUp");
		menuSystem.dataSyncInProgressPopUp = SceneKit.Screen("DataSyncInProgressPopUp");

		MainMenu(go.AddComponent<MainMenuState>());
		go.AddComponent<CitySelectionState>();
		LevelSelection levels = go.AddComponent<LevelSelection>();
		// The level map's tooltip of the space street (its levels are counted on the map).
		levels.spaceStreetToolTip = SceneKit.Screen("SpaceStreetToolTip");
		SceneKit.Obj<Animator>("Arrow", levels.spaceStreetToolTip);
		levels.txt_ToolTipInSpaceSreetDescription = SceneKit.Label("Description", levels.spaceStreetToolTip);
		Upgrades(go.AddComponent<UpgradeMenuState>());
		go.AddComponent<ExteriorUpgradeState>();
		Store(go.AddComponent<StoreMenuState>());
		Achievements(go.AddComponent<AchievementsState>());
		go.AddComponent<SlotMachineState>();
		go.AddComponent<CareerState>();
		InGame(go.AddComponent<InGameState>());
		go.AddComponent<PauseMenuState>().pauseMenu = SceneKit.Screen("PauseMenu");
		LevelResult(go.AddComponent<LevelResultState>());
		go.AddComponent<SettingScript>().settingsScreen = SceneKit.Screen("SettingsScreen");

		// The city banners of the city-unlock popup, one per city.
		EnableCityBanner banner = SceneKit.Obj<EnableCityBanner>("EnableCityBanner");
		banner.cityBanners = SceneKit.Many("CityBanner", SceneServices.CityCount, banner.gameObject, false);
		return menuSystem;
	}

	private static void MainMenu(MainMenuState state)
	{
		state.mainMenuScreen = SceneKit.Screen("MainMenuScreen");
		state.menuHudTotalCoins = SceneKit.Label("TotalCoins", hud);
		state.menuHudTotalGolds = SceneKit.Label("TotalGems", hud);
		state.menuHudPlayerXpLevel = SceneKit.Label("PlayerLevel", hud);
		state.menuHudPlayerXpCurrentProgress = SceneKit.Label("PlayerXP", hud);
		state.menuHudPlayerXpProgressBar = SceneKit.Obj<Image>("PlayerXPBar", hud);

		state.cruiseRoyalObject = SceneKit.Label("CruiseRoyalText", state.mainMenuScreen).gameObject;
		state.loadingTextData = new LoadingTextData();
		state.loadingTextData.Tips = new string[] { "tip1", "tip2", "tip3", "tip4", "tip5" };

		// The bundle update screen, with its online and offline panels.
		state.assetDownloadingScreen = SceneKit.Screen("AssetDownloadingScreen");
		state.assetDownloadingScreenWithInternet = SceneKit.Obj("WithInternet", state.assetDownloadingScreen, false);
		state.assetDownloadingScreenNoInternet = SceneKit.Obj("NoInternet", state.assetDownloadingScreen, false);
		state.tiptxt = SceneKit.Label("TipText", state.assetDownloadingScreen);
		SceneServices.game.progressBarAllPatchDownloads = SceneKit.Obj<Image>("ProgressBar", state.assetDownloadingScreenWithInternet);
		SceneServices.game.progressTextAllPatchDownloads = SceneKit.Label("ProgressText", state.assetDownloadingScreenWithInternet);

		state.playerLevelUpScreen = SceneKit.Screen("PlayerLevelUpScreen");
		state.newCityUnlockLevelUpScreen = SceneKit.Screen("NewCityUnlockLevelUpScreen");
		state.textPopUp = SceneKit.Screen("TextPopUp");
		state.popupText = SceneKit.Label("PopupText", state.textPopUp);
		state.textPopUpOkButtons = SceneKit.Many("TextPopUpOkButton", 3, state.textPopUp, false);
		state.notificationPopUp = SceneKit.Screen("NotificationPopUp");
		state.notificationTitleText = SceneKit.Label("NotificationTitleText", state.notificationPopUp);
		state.notificationText = SceneKit.Label("NotificationText", state.notificationPopUp);
		state.multipleDeviceOnlinePopUp = SceneKit.Screen("MultipleDeviceOnlinePopUp");
	}

	// The upgrade screen: one cell per appliance, ingredient and product of the city's tables,
	// each cell holding the item's info panel and its level indicators.
	private static void Upgrades(UpgradeMenuState state)
	{
		state.upgradeScreen = SceneKit.Screen("UpgradeScreen");
		SceneKit.Add<Animator>(state.upgradeScreen);
		state.appliancesGrid = SceneKit.Obj("AppliancesGrid", state.upgradeScreen).GetComponent<RectTransform>();
		state.ingredientsGrid = SceneKit.Obj("IngredientsGrid", state.upgradeScreen).GetComponent<RectTransform>();
		GameObject productsGrid = SceneKit.Obj("ProductsGrid", state.upgradeScreen);
		// Tabs: 0 equipment, 1 ingredients, 2 products.
		state.availabilityIndicators = new AvailabilityIndicators();
		state.availabilityIndicators.indicators = SceneKit.Many("Available", 3, state.upgradeScreen, false);
		state.upgradeCategory = new UiButtonsUpgradeMenu();
		state.upgradeCategory.buttons = new GameObject[] { state.appliancesGrid.gameObject, state.ingredientsGrid.gameObject, productsGrid };
		state.enableButtons = new UiButtonsUpgradeMenu();
		state.enableButtons.buttons = SceneKit.Many("TabEnabled", 3, state.upgradeScreen);
		state.disableButtons = new UiButtonsUpgradeMenu();
		state.disableButtons.buttons = SceneKit.Many("TabDisabled", 3, state.upgradeScreen);

		state.kitchenUpgradeDetails = new KitchenUpgradeDetails[] { new KitchenUpgradeDetails() };
		state.kitchenUpgradeDetails[0].upgradeDetailsForKitchen = new UpgradeDetailsForKitchen[8];
		for (int i = 0; i < 8; i++)
		{
			UpgradeDetailsForKitchen d = new UpgradeDetailsForKitchen();
			d.id = i;
			d.name = "appliance" + (i + 1);
			d.itemInfo = UpgradeCell("Appliance_" + (i + 1), state.appliancesGrid.gameObject);
			d.itemSpriteName = new string[0];
			d.itemSprite = new Sprite[4];
			d.itemDescription = new string[] { string.Empty };
			d.itemInfoString = new string[] { string.Empty };
			d.upgradeLevelIndicator = SceneKit.Many("Level", 3, d.itemInfo.transform.parent.gameObject);
			GameObject cell = d.itemInfo.transform.parent.gameObject;
			d.itemImage = SceneKit.Obj<Image>("Image", cell);
			d.coinForUpgrade = SceneKit.Label("Coins", cell);
			d.goldForUpgrade = SceneKit.Label("Gems", cell);
			d.xpText = SceneKit.Label("XP", cell);
			d.itemDescriptionText = SceneKit.Label("Description", d.itemInfo);
			d.itemInfoText = SceneKit.Label("Info", d.itemInfo);
			state.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i] = d;
		}
		state.ingredientUpgradeDetails = new IngredientUpgradeDetails[] { new IngredientUpgradeDetails() };
		state.ingredientUpgradeDetails[0].upgradeDetailsForIngredients = new UpgradeDetailsForIngredients[8];
		for (int i = 0; i < 8; i++)
		{
			UpgradeDetailsForIngredients d = new UpgradeDetailsForIngredients();
			d.itemInfo = UpgradeCell("Ingredient_" + (i + 1), state.ingredientsGrid.gameObject);
			d.itemSpriteName = new string[0];
			d.itemSprite = new Sprite[4];
			d.upgradeLevelIndicator = SceneKit.Many("Level", 3, d.itemInfo.transform.parent.gameObject);
			GameObject cell = d.itemInfo.transform.parent.gameObject;
			d.itemImage = SceneKit.Obj<Image>("Image", cell);
			d.coinForUpgrade = SceneKit.Label("Coins", cell);
			d.goldForUpgrade = SceneKit.Label("Gems", cell);
			d.xpText = SceneKit.Label("XP", cell);
			state.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i] = d;
		}
		state.productUpgradeDetails = new ProductUpgradeDetails[] { new ProductUpgradeDetails() };
		state.productUpgradeDetails[0].upgradeDetailsForProduct = new UpgradeDetailsForProduct[6];
		for (int i = 0; i < 6; i++)
		{
			UpgradeDetailsForProduct d = new UpgradeDetailsForProduct();
			d.itemInfo = UpgradeCell("Product_" + (i + 1), productsGrid);
			d.itemSpriteName = new string[0];
			d.itemSprite = new Sprite[4];
			d.upgradeLevelIndicator = SceneKit.Many("Level", 3, d.itemInfo.transform.parent.gameObject);
			GameObject cell = d.itemInfo.transform.parent.gameObject;
			d.itemImage = SceneKit.Obj<Image>("Image", cell);
			d.coinForUpgrade = SceneKit.Label("Coins", cell);
			d.goldForUpgrade = SceneKit.Label("Gems", cell);
			d.xpText = SceneKit.Label("XP", cell);
			d.gemForRefill = SceneKit.Label("RefillGems", cell);
			state.productUpgradeDetails[0].upgradeDetailsForProduct[i] = d;
		}
	}

	// A cell of an upgrade grid and its info panel (the panel's last child is its lock note).
	private static GameObject UpgradeCell(string name, GameObject grid)
	{
		GameObject cell = SceneKit.Obj(name, grid);
		GameObject info = SceneKit.Obj("ItemInfo", cell);
		SceneKit.Label("Faster Text", info);
		SceneKit.Obj("Lock", info, false);
		return info;
	}

	private static void Store(StoreMenuState store)
	{
		store.menuHUD = hud;
		store.FakeBG = SceneKit.Screen("FakeBG");
		store.iapScreen = SceneKit.Screen("IAPScreen");
		IAPMenuUIElements ui = store.iapScreen.AddComponent<IAPMenuUIElements>();
		ui.priceLabel = new Text[12];
		ui.coinValueText = new Text[6];
		ui.gemValueText = new Text[6];
		ui.starterCoinValueText = new Text[2];
		ui.starterGemValueText = new Text[2];
		ui.comboCoinValueText = new Text[3];
		ui.comboGemValueText = new Text[3];
		ui.starterPackPrice = new Text[2];
		ui.offerPackPrice = new Text[4];
		ui.coinStartPos = new Transform[7];
		ui.coinPackExtraLabel = new GameObject[5];
		ui.gemPackExtraLabel = new GameObject[5];
		ui.offerPackExtraCoinLabel = new GameObject[2];
		ui.offerPackExtraGemLabel = new GameObject[2];
		ui.coinElements = new IAPElement[7];
		ui.gemElements = new IAPElement[7];
		// Free packs: 0 Facebook login, 1 invite, 2 unused, 3 page like, 4 follow, 5 Google Play.
		store.freePacks = new FreePacks[6];
		GameObject freeMenu = SceneKit.Obj("FreePackMenu", store.iapScreen, false);
		store.freePackMenu = freeMenu;
		for (int i = 0; i < store.freePacks.Length; i++)
		{
			GameObject pack = SceneKit.Obj("FreePack" + (i + 1), freeMenu);
			FreePacks p = new FreePacks();
			p.freePackButton = SceneKit.Obj<Button>("Button", pack).gameObject;
			p.inactiveButton = SceneKit.Obj("InactiveButton", pack, false);
			p.freePackTaskTick = SceneKit.Obj("Tick", pack, false);
			p.freePackCoinRewardText = SceneKit.Label("CoinReward", p.freePackButton);
			p.freePackGemRewardText = SceneKit.Label("GemReward", p.freePackButton);
			p.inactiveFreePackCoinRewardText = SceneKit.Label("CoinReward", p.inactiveButton);
			p.inactiveFreePackGemRewardText = SceneKit.Label("GemReward", p.inactiveButton);
			store.freePacks[i] = p;
		}
		store.freePackCoinValues = new int[6];
		store.freePackGemValues = new int[6];
	}

	private static void Achievements(AchievementsState state)
	{
		// The row prefab, kept under an inactive holder as a prefab sits outside the scene.
		GameObject prefabs = SceneKit.Obj("Prefabs", null, false);
		state.uiPrefab = AchievementRow("AchievementRow", prefabs);
		state.uiPrefabForArabic = AchievementRow("AchievementRowArabic", prefabs);
		// The achievements and missions tabs: a slot per row in each grid (the grid's grandparent
		// scrolls it).
		state.achievementScreen = SceneKit.Screen("AchievementScreen");
		SceneKit.Add<Animator>(state.achievementScreen);
		state.achievementGrid = Grid("AchievementGrid", state.achievementScreen, 57);
		state.missionGrid = Grid("MissionGrid", state.achievementScreen, 20);
		state.claimIndicators = new GameObject[10];
		for (int i = 0; i < state.claimIndicators.Length; i++)
		{
			state.claimIndicators[i] = SceneKit.Obj("ClaimIndicator" + (i + 1), null, false);
			SceneKit.Label("Count", state.claimIndicators[i]);
		}
		state.categories = new GameObject[3];
		state.enableButtons = new GameObject[3];
		state.disableButtons = new GameObject[3];
	}

	private static RectTransform Grid(string name, GameObject screen, int slots)
	{
		GameObject scroll = SceneKit.Obj(name + "Scroll", screen);
		SceneKit.Add<ScrollRect>(scroll);
		GameObject grid = SceneKit.Obj(name, SceneKit.Obj("Viewport", scroll));
		SceneKit.Many("Slot", slots, grid);
		return grid.GetComponent<RectTransform>();
	}

	// One row of the achievements or missions tab, with its texts, bar, tick and claim button.
	private static GameObject AchievementRow(string name, GameObject parent)
	{
		UIForAchievement row = SceneKit.Obj<UIForAchievement>(name, parent);
		AchievementUI ui = row.achievementUI;
		GameObject claim = SceneKit.Obj("ClaimButton", row.gameObject);
		SceneKit.Obj<Button>("Button", claim);
		ui.claimButtonObject = claim;
		ui.claimInfoObject = SceneKit.Obj("ClaimInfo", row.gameObject);
		ui.tickObject = SceneKit.Obj("Tick", row.gameObject, false);
		ui.achievementProgressBar = SceneKit.Obj<Image>("ProgressBar", row.gameObject);
		ui.titleText = SceneKit.Label("Title", row.gameObject);
		ui.descriptionText = SceneKit.Label("Description", row.gameObject);
		ui.currentProgressText = SceneKit.Label("Progress", row.gameObject);
		ui.rewardText = SceneKit.Label("Reward", row.gameObject);
		ui.statusText = SceneKit.Label("Status", row.gameObject);
		ui.xpText = SceneKit.Label("XP", row.gameObject);
		return row.gameObject;
	}

	private static void InGame(InGameState state)
	{
		state.inGameHUD = SceneKit.Screen("InGameHUD");
		state.refillPopup = SceneKit.Screen("RefillPopup");
		state.pauseBtn = SceneKit.Obj<Button>("PauseButton", state.inGameHUD).gameObject;
		state.missionButton = SceneKit.Obj("MissionButton", state.inGameHUD);
		SceneKit.Obj<Button>("Button", state.missionButton);
		state.goldTicketEnable = SceneKit.Obj("GoldTicket", state.inGameHUD, false);
		state.bgOverlay = SceneKit.Screen("BGOverlay");
		MainMenuState mainMenu = state.GetComponent<MainMenuState>();
		mainMenu.inGameHudPlayerXpLevel = SceneKit.Label("PlayerLevel", state.inGameHUD);
		mainMenu.inGameHudPlayerXpCurrentProgress = SceneKit.Label("PlayerXP", state.inGameHUD);
		mainMenu.inGameHudPlayerXpProgressBar = SceneKit.Obj<Image>("PlayerXPBar", state.inGameHUD);
		mainMenu.refillPopupTotalGolds = SceneKit.Label("TotalGems", state.refillPopup);
	}

	private static void LevelResult(LevelResultState state)
	{
		state.menuHUD = hud;
		// Names of the seasonal event's sprites (the seasonal bundle).
		state.CandyBlankName = "CandyBlank";
		state.CandyPrizeName = "CandyPrize";
		state.CandyRedName = "CandyRed";
		state.bgOverlay = SceneKit.Screen("ResultBGOverlay");
		state.resultScreen = SceneKit.Screen("ResultScreen");
		SceneKit.Add<Animator>(state.resultScreen);
		SceneKit.Obj<Button>("ChineseEventOfferButton", state.resultScreen, false);
		GameObject ribbon = SceneKit.Obj("Ribbon", state.resultScreen);
		state.levelRibben = SceneKit.Add<Image>(ribbon);
		state.levelStatus = SceneKit.Label("LevelStatus", ribbon);
		// The rows: earnings, tips, customers served, bonus and the total.
		state.earning = SceneKit.Obj("Earning", state.resultScreen);
		state.scoreText = SceneKit.Label("Label", state.earning);
		state.scoreLabel = SceneKit.Label("Score", state.earning);
		state.tips = SceneKit.Obj("Tips", state.resultScreen);
		state.tipsEarnedLable = SceneKit.Label("Label", state.tips);
		state.tipsEarned = SceneKit.Label("TipsEarned", state.tips);
		state.customersSvd = SceneKit.Obj("Customers", state.resultScreen);
		state.customersServedLable = SceneKit.Label("Label", state.customersSvd);
		state.customersServed = SceneKit.Label("CustomersServed", state.customersSvd);
		state.Bonus = SceneKit.Obj("Bonus", state.resultScreen);
		state.bonusAmountLabel = SceneKit.Label("BonusAmount", state.Bonus);
		state.bonusStatusLabel = SceneKit.Label("BonusStatus", state.Bonus);
		state.bonusLockImage = SceneKit.Obj<Image>("BonusLock", state.Bonus);
		state.bonusHelpButton = SceneKit.Obj<Button>("BonusHelpButton", state.Bonus).gameObject;
		state.bonusInfoPopup = SceneKit.Obj("BonusInfoPopup", state.Bonus, false);
		state.bonusInfoPopupLabel = SceneKit.Label("Text", state.bonusInfoPopup);
		state.totalEarnings = SceneKit.Obj("TotalEarnings", state.resultScreen);
		state.youEarnedText = SceneKit.Label("Label", state.totalEarnings);
		state.totalBalanceText = SceneKit.Label("TotalLabel", state.totalEarnings);
		state.totalBalanceLabel = SceneKit.Label("TotalBalance", state.totalEarnings);
		state.rewardAmount = SceneKit.Label("RewardAmount", state.totalEarnings);
		state.missionButton = SceneKit.Obj<Button>("MissionButton", SceneKit.Obj("Frame", SceneKit.Obj("Missions", state.resultScreen)));
		state.RateUspopup = SceneKit.Screen("RateUsPopup");
		state.resultScreenStars = SceneKit.Many("ResultStar", 3, state.resultScreen, false);
		state.starParticles = new ParticleSystem[3];
		state.startDisable = SceneKit.Many("StarDisabled", 3, state.resultScreen);
		foreach (GameObject star in state.startDisable)
			SceneKit.Add<Image>(star);
		state.redStarSilheoute = new Sprite[3];
		state.buttonsParent = SceneKit.Obj("Buttons", state.resultScreen);
		SceneKit.Add<Animator>(state.buttonsParent);
		state.homeButton = SceneKit.Obj<Image>("HomeButton", state.buttonsParent);
		SceneKit.Add<Button>(state.homeButton.gameObject).onClick.AddListener(state.OnClickCitySelectionButton);
		state.retryButton = SceneKit.Obj<Image>("RetryButton", state.buttonsParent);
		SceneKit.Add<Button>(state.retryButton.gameObject).onClick.AddListener(state.Retry);
		state.resultScreenNextButton = SceneKit.Obj<Button>("NextButton", state.buttonsParent);
		state.resultScreenNextButton.onClick.AddListener(state.ExitInGame);
		// The particle of a won level, shown with its parent.
		GameObject success = SceneKit.Screen("LevelSuccess");
		state.levelSuccessParticle = SceneKit.Add<ParticleSystem>(success);
	}
}
