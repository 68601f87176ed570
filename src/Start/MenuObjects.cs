/*
 * The menu system object that the menu scene and every city scene hold: MenuSystem with every
 * MenuState on the one GameObject (the states reach each other with GetComponent), the shared
 * HUD, the clouds of the scene transitions, the text and notification popups and the screens
 * each state opens.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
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
		offer.onClick.AddListener(SceneServices.starterPacks.EnableOfferPopup);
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
		// The space street's news feed on the map (its back key closes it first).
		levels.go_NewsFeedPopUp = SceneKit.Screen("NewsFeedPopUp");
		Upgrades(go.AddComponent<UpgradeMenuState>());
		Exterior(go.AddComponent<ExteriorUpgradeState>());
		Store(go.AddComponent<StoreMenuState>());
		Achievements(go.AddComponent<AchievementsState>());
		go.AddComponent<SlotMachineState>();
		go.AddComponent<CareerState>();
		InGame(go.AddComponent<InGameState>());
		go.AddComponent<PauseMenuState>().pauseMenu = SceneKit.Screen("PauseMenu");
		LevelResult(go.AddComponent<LevelResultState>());
		go.AddComponent<SettingScript>().settingsScreen = SceneKit.Screen("SettingsScreen");
		RewardObjects.Build(go);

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
		// Its retry runs the download check again: online, the stopped downloads start over.
		SceneKit.Obj<Button>("DownloadRetryButton", state.assetDownloadingScreenNoInternet).onClick.AddListener(SceneServices.game.CheckDownloading);
		state.tiptxt = SceneKit.Label("TipText", state.assetDownloadingScreen);
		SceneServices.game.progressBarAllPatchDownloads = SceneKit.Obj<Image>("ProgressBar", state.assetDownloadingScreenWithInternet);
		SceneServices.game.progressTextAllPatchDownloads = SceneKit.Label("ProgressText", state.assetDownloadingScreenWithInternet);

		// The level-up popups: the new level and the close button (On Click DisableLevelUpButton).
		state.playerLevelUpScreen = SceneKit.Screen("PlayerLevelUpScreen");
		state.playerLevelText = SceneKit.Label("LevelText", state.playerLevelUpScreen);
		SceneKit.Obj<Button>("LevelUpCloseButton", state.playerLevelUpScreen).onClick.AddListener(state.DisableLevelUpButton);
		state.newCityUnlockLevelUpScreen = SceneKit.Screen("NewCityUnlockLevelUpScreen");
		state.playerLevelTextCityUnlock = SceneKit.Label("LevelText", state.newCityUnlockLevelUpScreen);
		SceneKit.Obj<Button>("CityUnlockCloseButton", state.newCityUnlockLevelUpScreen).onClick.AddListener(state.DisableLevelUpButton);
		state.textPopUp = SceneKit.Screen("TextPopUp");
		state.popupText = SceneKit.Label("PopupText", state.textPopUp);
		state.textPopUpOkButtons = SceneKit.Many("TextPopUpOkButton", 3, state.textPopUp, false);
		// Each OK button closes the popup (DisableTextPopUp opens what follows a shortfall or an ended offer).
		foreach (GameObject ok in state.textPopUpOkButtons)
			SceneKit.Add<Button>(ok).onClick.AddListener(state.DisableTextPopUp);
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
		// The products sit in the ingredients row, after the ingredients.
		GameObject productsGrid = state.ingredientsGrid.gameObject;
		// Tabs: 0 equipment, 1 ingredients (with the products), each with its notify dot.
		// The shortfall's store button: the store on the tab CitySelectionState.storeID names.
		state.storeOkButton = SceneKit.Obj<Button>("UpgradeStoreOkButton", state.upgradeScreen, false).gameObject;
		state.storeOkButton.GetComponent<Button>().onClick.AddListener(() => CitySelectionState.instance.OnStoreClick());
		state.storeOkButton.GetComponent<Button>().onClick.AddListener(() => state.storeOkButton.SetActive(false));
		state.availabilityIndicators = new AvailabilityIndicators();
		state.availabilityIndicators.indicators = SceneKit.Many("Available", 2, state.upgradeScreen, false);
		state.upgradeCategory = new UiButtonsUpgradeMenu();
		state.upgradeCategory.buttons = new GameObject[] { state.appliancesGrid.gameObject, state.ingredientsGrid.gameObject };
		state.enableButtons = new UiButtonsUpgradeMenu();
		state.enableButtons.buttons = SceneKit.Many("TabEnabled", 2, state.upgradeScreen);
		state.disableButtons = new UiButtonsUpgradeMenu();
		state.disableButtons.buttons = SceneKit.Many("TabDisabled", 2, state.upgradeScreen);

		state.kitchenUpgradeDetails = new KitchenUpgradeDetails[] { new KitchenUpgradeDetails() };
		state.kitchenUpgradeDetails[0].upgradeDetailsForKitchen = new UpgradeDetailsForKitchen[8];
		for (int i = 0; i < 8; i++)
		{
			UpgradeDetailsForKitchen d = Cell<UpgradeDetailsForKitchen>("Appliance_" + (i + 1), state.appliancesGrid.gameObject);
			d.id = i;
			d.name = "appliance" + (i + 1);
			d.itemDescription = new string[] { string.Empty };
			d.itemInfoString = new string[] { string.Empty };
			d.itemDescriptionText = Part(d.itemInfo, "DescriptionBox/Description").GetComponent<Text>();
			d.itemInfoText = Part(d.itemInfo, "Info").GetComponent<Text>();
			state.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i] = d;
		}
		state.ingredientUpgradeDetails = new IngredientUpgradeDetails[] { new IngredientUpgradeDetails() };
		state.ingredientUpgradeDetails[0].upgradeDetailsForIngredients = new UpgradeDetailsForIngredients[8];
		for (int i = 0; i < 8; i++)
		{
			state.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i] = Cell<UpgradeDetailsForIngredients>("Ingredient_" + (i + 1), state.ingredientsGrid.gameObject);
		}
		state.productUpgradeDetails = new ProductUpgradeDetails[] { new ProductUpgradeDetails() };
		state.productUpgradeDetails[0].upgradeDetailsForProduct = new UpgradeDetailsForProduct[6];
		for (int i = 0; i < 6; i++)
		{
			UpgradeDetailsForProduct d = Cell<UpgradeDetailsForProduct>("Product_" + (i + 1), productsGrid);
			d.gemForRefill = SceneKit.Label("RefillGems", d.itemInfo.transform.parent.gameObject);
			state.productUpgradeDetails[0].upgradeDetailsForProduct[i] = d;
		}
		// Pasta Street's auto cooker: a cell of the appliance row, shown once its offer is unlocked,
		// with its buy button (gem price and offer countdown) or its on/off toggle, and the popup
		// that tells of the offer.
		state.autoCookerPanel = SceneKit.Obj("AutoCooker", state.appliancesGrid.gameObject, false);
		Button unlock = SceneKit.Obj<Button>("AutoCookerUnlockButton", state.autoCookerPanel);
		unlock.onClick.AddListener(state.UnlockAutoCookerForPasta);
		state.autoCookerUnlockButton = unlock.gameObject;
		state.autoCookerGemCost = SceneKit.Label("GemCost", state.autoCookerUnlockButton, "15").gameObject;
		state.timerObject = SceneKit.Obj("Timer", state.autoCookerUnlockButton);
		state.autoCookerTimerLable = SceneKit.Label("TimeLeft", state.timerObject);
		state.autoCookerXPObj = SceneKit.Obj("XP", state.autoCookerPanel).transform;
		Button toggle = SceneKit.Obj<Button>("AutoCookerToggleButton", state.autoCookerPanel, false);
		toggle.onClick.AddListener(state.ToggleAutoCooker);
		state.autoCookerToggleButton = toggle.gameObject;
		state.autoCookerOnButton = SceneKit.Label("On", state.autoCookerToggleButton, "ON").gameObject;
		state.autoCookerOffButton = SceneKit.Label("Off", state.autoCookerToggleButton, "OFF").gameObject;
		state.autoCookerUnlockInfoPopup = SceneKit.Screen("AutoCookerUnlockInfoPopup");
		state.timerObjectUnlockInfoPopup = SceneKit.Obj("Timer", state.autoCookerUnlockInfoPopup);
		state.autoCookerUnlockInfoPopupTimerLable = SceneKit.Label("TimeLeft", state.timerObjectUnlockInfoPopup);
		state.autoCookerUnlockInfoPopupXPObj = SceneKit.Obj("XP", state.autoCookerUnlockInfoPopup).transform;
		SceneKit.Obj<Button>("AutoCookerInfoCloseButton", state.autoCookerUnlockInfoPopup).onClick.AddListener(state.DisableAutoCookerUnlockInfoPopup);
		// The pans the pasta cooker stands in for while it runs.
		state.redSaucePanPanel = SceneKit.Obj("RedSaucePanPanel", state.appliancesGrid.gameObject, false);
		state.whiteSaucePanPanel = SceneKit.Obj("WhiteSaucePanPanel", state.appliancesGrid.gameObject, false);
		// The other cities' cookers and ovens, each with its gem price and its handlers.
		AutoCooker(state, state.autoCookerTexMex = new AutoCookerTexMex(), "TexMex", 30, state.UnlockAutoCookerForTexMex, state.DisableAutoCookerUnlockInfoPopupTexMex);
		AutoCooker(state, state.autoCookerAsian = new AutoCookerAsianCafe(), "Asian", 30, state.UnlockAutoCookerForAsian, state.DisableAutoCookerUnlockInfoPopupAsian);
		AutoCooker(state, state.autoOvenBBQ = new AutoOvenBBQ(), "BBQ", 15, state.UnlockAutoOvenForBBQ, state.DisableAutoOvenUnlockInfoPopupBBQ);
		AutoCooker(state, state.autoCookerBreakFast = new AutoCookerBreakFast(), "BreakFast", 50, state.UnlockAutoCookerForBreakFast, state.DisableAutoCookerUnlockInfoPopupBreakFast);
		AutoCooker(state, state.autoCookerIceCream = new AutoCookerIceCream(), "IceCream", 30, state.UnlockAutoCookerForIceCream, state.DisableAutoCookerUnlockInfoPopupIceCream);
		AutoCooker(state, state.autoCookerBubbleTea = new AutoCookerBubbleTea(), "BubbleTea", 40, state.UnlockAutoCookerForBubbleTea, state.DisableAutoCookerUnlockInfoPopupBubbleTea);
		AutoCooker(state, state.autoCookerAlpine = new AutoCookerAlpine(), "Alpine", 30, state.UnlockAutoCookerForAlpine, state.DisableAutoCookerUnlockInfoPopupAlpine);
		AutoCooker(state, state.autoCookerTapas = new AutoCookerTapas(), "Tapas", 40, state.UnlockAutoCookerForTapas, state.DisableAutoCookerUnlockInfoPopupTapas);
		AutoCooker(state, state.autoCookerSpaceStreet = new AutoCookerSpaceStreet(), "SpaceStreet", 20, state.UnlockAutoCookerForSpaceStreet, state.DisableAutoCookerUnlockInfoPopupSpaceStreet);
		AutoCooker(state, state.autoOvenRamenStreet = new AutoOvenRamenStreet(), "RamenStreet", 20, state.UnlockAutoOvenForRamenStreet, state.DisableAutoOvenUnlockInfoPopupRamenStreet);
		AutoCooker(state, state.autoCookerTacoStreet = new AutoCookerTaco(), "Taco", 40, state.UnlockAutocookerForTacoStreet, state.DisableAutoOvenUnlockInfoPopupTacoStreet);

		// The tutorial's card: appliance 2 as a cell of its own, on the prompt of its onboarding step.
		UpgradeDetailsForKitchen card = new UpgradeDetailsForKitchen();
		card.itemInfo = UpgradeCell("UpgradeTutorialCard", SceneServices.onBoarding.inGameOnBoardingObjs[(int)InGameBoardingIDs.tapOnTheUpgradeBtn]);
		card.highLight = Part(card.itemInfo, "../HighLight").gameObject;
		card.itemImage = Part(card.itemInfo, "../Image").GetComponent<Image>();
		card.coinForUpgrade = Part(card.itemInfo, "CoinPrice/Coins").GetComponent<Text>();
		card.goldForUpgrade = Part(card.itemInfo, "GemPrice/Gems").GetComponent<Text>();
		card.xpText = Part(card.itemInfo, "XP").GetComponent<Text>();
		card.itemDescriptionText = Part(card.itemInfo, "DescriptionBox/Description").GetComponent<Text>();
		card.itemInfoText = Part(card.itemInfo, "Info").GetComponent<Text>();
		state.tutorialForUpgrade = card;
	}

	// A city's cooker (or oven) built as pasta's: a cell of the appliance row named AutoCooker<city>
	// with its buy button (gem price, offer countdown) or on/off toggle, its offer popup
	// AutoCookerUnlockInfoPopup<city>, and the pans it stands in for (the holder's other panels).
	// The holder's fields are named autoCooker/autoOven + part + the city's suffix.
	private static void AutoCooker(UpgradeMenuState state, object holder, string city, int gems, UnityAction unlock, UnityAction closePopup)
	{
		GameObject grid = state.appliancesGrid.gameObject;
		GameObject panel = SceneKit.Obj("AutoCooker" + city, grid, false);
		Button unlockButton = SceneKit.Obj<Button>("AutoCookerUnlockButton", panel);
		unlockButton.onClick.AddListener(unlock);
		Button toggle = SceneKit.Obj<Button>("AutoCookerToggleButton", panel, false);
		toggle.onClick.AddListener(state.ToggleAutoCooker);
		GameObject timer = SceneKit.Obj("Timer", unlockButton.gameObject);
		GameObject popup = SceneKit.Screen("AutoCookerUnlockInfoPopup" + city);
		GameObject popupTimer = SceneKit.Obj("Timer", popup);
		SceneKit.Obj<Button>("AutoCookerInfoCloseButton", popup).onClick.AddListener(closePopup);
		Dictionary<string, object> parts = new Dictionary<string, object>
		{
			{ "Panel", panel }, { "UnlockButton", unlockButton.gameObject }, { "ToggleButton", toggle.gameObject },
			{ "GemCost", SceneKit.Label("GemCost", unlockButton.gameObject, gems.ToString()).gameObject },
			{ "timerObject", timer }, { "TimerLable", SceneKit.Label("TimeLeft", timer) },
			{ "XPObj", SceneKit.Obj("XP", panel).transform },
			{ "OnButton", SceneKit.Label("On", toggle.gameObject, "ON").gameObject },
			{ "OffButton", SceneKit.Label("Off", toggle.gameObject, "OFF").gameObject },
			{ "UnlockInfoPopup", popup }, { "timerObjectUnlockInfoPopup", popupTimer },
			{ "UnlockInfoPopupTimerLable", SceneKit.Label("TimeLeft", popupTimer) },
			{ "UnlockInfoPopupXPObj", SceneKit.Obj("XP", popup).transform },
		};
		foreach (FieldInfo field in holder.GetType().GetFields())
		{
			string part = field.Name.Replace("autoCooker", "").Replace("autoOven", "");
			if (part.EndsWith(city))
				part = part.Substring(0, part.Length - city.Length);
			if (parts.ContainsKey(part))
				field.SetValue(holder, parts[part]);
			else if (part.EndsWith("Panel"))
				field.SetValue(holder, SceneKit.Obj(char.ToUpper(part[0]) + part.Substring(1), grid, false));
		}
	}

	// A cell of an upgrade grid: its image, level pips, highlight and info panel. The panel holds
	// the texts, the coin and gem prices (each in a holder shown or hidden with its price), the XP,
	// the "Faster Text" note, the buy glow lit while the next level is affordable (its second-to-last
	// child) and the new-item tag that some cities hide after a purchase (its last child).
	/// <summary>An upgrade cell of the grid with the parts that every cell has.</summary>
	private static T Cell<T>(string name, GameObject grid) where T : UpgradeDetailsForIngredients, new()
	{
		T d = new T();
		d.itemInfo = UpgradeCell(name, grid);
		d.itemSpriteName = new string[0];
		d.itemSprite = new Sprite[4];
		d.upgradeLevelIndicator = Levels(d.itemInfo);
		d.highLight = Part(d.itemInfo, "../HighLight").gameObject;
		d.itemImage = Part(d.itemInfo, "../Image").GetComponent<Image>();
		d.coinForUpgrade = Part(d.itemInfo, "CoinPrice/Coins").GetComponent<Text>();
		d.goldForUpgrade = Part(d.itemInfo, "GemPrice/Gems").GetComponent<Text>();
		d.xpText = Part(d.itemInfo, "XP").GetComponent<Text>();
		return d;
	}

	private static GameObject UpgradeCell(string name, GameObject grid)
	{
		GameObject cell = SceneKit.Obj(name, grid);
		SceneKit.Obj<Image>("Image", cell);
		SceneKit.Many("Level", 3, SceneKit.Obj("Levels", cell), false);
		SceneKit.Obj("HighLight", cell, false);
		GameObject info = SceneKit.Obj("ItemInfo", cell);
		SceneKit.Label("Description", SceneKit.Obj("DescriptionBox", info));
		SceneKit.Label("Info", info);
		SceneKit.Label("Coins", SceneKit.Obj("CoinPrice", info));
		SceneKit.Label("Gems", SceneKit.Obj("GemPrice", info));
		SceneKit.Label("XP", info);
		SceneKit.Label("Faster Text", info);
		SceneKit.Obj("BuyGlow", info, false);
		SceneKit.Obj("NewTag", info);
		return info;
	}

	// The level pips of the cell of info.
	private static GameObject[] Levels(GameObject info)
	{
		Transform levels = Part(info, "../Levels");
		GameObject[] pips = new GameObject[levels.childCount];
		for (int i = 0; i < pips.Length; i++)
			pips[i] = levels.GetChild(i).gameObject;
		return pips;
	}

	// The object at path from info ("../" steps up to the cell).
	private static Transform Part(GameObject info, string path)
	{
		Transform t = info.transform;
		if (path.StartsWith("../"))
		{
			t = t.parent;
			path = path.Substring(3);
		}
		return t.Find(path);
	}

	// The exterior upgrade screen: the city's street with one slot per exterior item (10 per city),
	// each slot's buttons named as ExteriorUpgradeTapIssue reads them, and the item info popup.
	private static void Exterior(ExteriorUpgradeState state)
	{
		state.exteriorUpgradeScreen = SceneKit.Screen("ExteriorUpgradeScreen");
		state.exteriorUpgradePerCity = SceneKit.Obj("ExteriorItems", state.exteriorUpgradeScreen);
		state.gridPos = state.exteriorUpgradePerCity;
		state.screenScroll = SceneKit.Add<ScrollRect>(state.exteriorUpgradeScreen);
		SceneKit.Obj<Button>("Background", state.exteriorUpgradeScreen).onClick.AddListener(state.OnClickBackground);
		state.nextButton = SceneKit.Obj<Button>("ExteriorNextButton", state.exteriorUpgradeScreen);
		state.nextButton.onClick.AddListener(state.OnClickNextButton);
		state.storeOkButton = SceneKit.Obj<Button>("ExteriorStoreOkButton", state.exteriorUpgradeScreen, false).gameObject;
		state.storeOkButton.GetComponent<Button>().onClick.AddListener(state.OnStoreClick);
		state.alphaValue = new float[] { 0.5f, 1f, 0.3f };
		state.tourTime = 4f;
		state.exteriorUpgradeDetails = new ExteriorUpgradeDetails[] { new ExteriorUpgradeDetails() };
		state.exteriorUpgradeDetails[0].exteriorUpgradeItems = new ExteriorUpgradeItemsUI[10];
		for (int i = 0; i < 10; i++)
			state.exteriorUpgradeDetails[0].exteriorUpgradeItems[i] = ExteriorSlot("ExteriorItem_" + (i + 1), state.exteriorUpgradePerCity, i);
		// The first-visit tutorial: its intro prompt closes on a tap, the "select an item" prompt's
		// tap shows the tutorial's copy of slot 1, whose buttons buy and speed up the item.
		state.tutorialItem = ExteriorSlot("ExteriorTutorialItem", SceneKit.Obj("ExteriorTutorial", state.exteriorUpgradeScreen), 0);
		OnBoarding onBoarding = SceneServices.onBoarding;
		SceneKit.Obj<Button>("ExteriorTutorialOkButton", onBoarding.inGameOnBoardingObjs[(int)InGameBoardingIDs.buyExteriorUpgrades])
			.onClick.AddListener(() => onBoarding.HideInGameOnBoarding(InGameBoardingIDs.buyExteriorUpgrades));
		SceneKit.Obj<Button>("ExteriorTutorialSelectButton", onBoarding.inGameOnBoardingObjs[(int)InGameBoardingIDs.selectAnExteriorItem])
			.onClick.AddListener(state.SetAndShowTutorialItem);
		state.exteriorShadowUI = new ExteriorShadowUI();
		state.exteriorShadowUI.shadowImage = new Image[5];
		for (int i = 0; i < 5; i++)
			state.exteriorShadowUI.shadowImage[i] = SceneKit.Obj<Image>("SharedShadow" + (i + 1), state.exteriorUpgradePerCity);
		state.exteriorShadowUI.updatedShadowSprite = new Sprite[5];

		// The info popup: the effect bars now ([0]) and at the next level ([1]).
		state.infoPopUp = SceneKit.Screen("ExteriorInfoPopUp");
		state.infoContent = SceneKit.Obj("Content", state.infoPopUp);
		SceneKit.Obj<Button>("InfoCloseButton", state.infoContent).onClick.AddListener(state.OnClickItemInfoClose);
		ExteriorUpgradeItemInfo info = new ExteriorUpgradeItemInfo();
		info.itemName = SceneKit.Label("ItemName", state.infoContent);
		info.itemImageInPopUp = SceneKit.Obj<Image>("ItemImage", state.infoContent);
		info.extraCustomerBar = Bars("ExtraCustomers", state.infoContent);
		info.extraWaitTimeBar = Bars("ExtraWaitTime", state.infoContent);
		info.extraTipAmountBar = Bars("ExtraTipAmount", state.infoContent);
		info.extraTipTimeBar = Bars("ExtraTipTime", state.infoContent);
		info.upgradeMaxedOut = SceneKit.Obj("MaxedOut", state.infoContent, false);
		info.upgradeButtonObj = SceneKit.Obj<Button>("InfoBuyButton", state.infoContent).gameObject;
		info.upgradeButtonObj.GetComponent<Button>().onClick.AddListener(state.OnClickBuyItem);
		info.coinCostInPopUp = SceneKit.Label("Coins", info.upgradeButtonObj);
		info.goldCostInPopUp = SceneKit.Label("Gems", info.upgradeButtonObj);
		info.xpTextInPopUp = SceneKit.Label("XP", state.infoContent);
		info.timeBarObj = SceneKit.Obj("TimeBar", state.infoContent, false);
		info.timeProgress = SceneKit.Obj<Image>("Progress", info.timeBarObj);
		info.installTimer = SceneKit.Label("InstallTimer", info.timeBarObj);
		Button speedUp = SceneKit.Obj<Button>("InfoInstantInstallButton", info.timeBarObj);
		speedUp.onClick.AddListener(state.OnClickInstantInstall);
		info.instantInstallCostInPopUp = SceneKit.Label("Gems", speedUp.gameObject);
		info.upgradeLevelIndicator = SceneKit.Many("Level", 3, SceneKit.Obj("Levels", state.infoContent), false);
		state.itemInfo = info;
	}

	// One exterior slot: the item (its Button is switched off during the tutorial's tour), its
	// shadow, name and level pips, and the buttons ExteriorUpgradeTapIssue routes by name.
	private static ExteriorUpgradeItemsUI ExteriorSlot(string name, GameObject parent, int id)
	{
		GameObject slot = SceneKit.Obj(name, parent);
		ExteriorUpgradeItemsUI ui = new ExteriorUpgradeItemsUI();
		ui.itemImage = SceneKit.Obj<Image>("Item", slot);
		SceneKit.Add<Button>(ui.itemImage.gameObject);
		ui.shadowImage = SceneKit.Obj<Image>("Shadow", slot);
		ui.nameText = SceneKit.Label("Name", slot);
		ui.upgradeLevelIndicator = SceneKit.Many("Level", 3, SceneKit.Obj("Levels", slot), false);
		ui.itemSprite = new Sprite[4];
		ui.itemSpriteName = new string[0];
		ui.updatedShadowImage = new Sprite[4];
		ui.updatedShadowImageName = new string[0];
		ui.upgradeButtonObj = SceneKit.Obj("Upgrad_Button", slot, false);
		ui.coinForUpgrade = SceneKit.Label("Coins", ui.upgradeButtonObj);
		ui.goldForUpgrade = SceneKit.Label("Gems", ui.upgradeButtonObj);
		ui.freeTextObj = SceneKit.Label("FreeText", ui.upgradeButtonObj).gameObject;
		ui.timerObject = SceneKit.Obj("Timer", slot, false);
		ui.timeProgressBar = SceneKit.Obj<Image>("Progress", ui.timerObject);
		ui.installTimer = SceneKit.Label("InstallTimer", ui.timerObject);
		ui.instantInstallButtonObj = SceneKit.Obj("Timer_Button", slot, false);
		ui.instantInstallCost = SceneKit.Label("Gems", ui.instantInstallButtonObj);
		ui.itemInfoButtonObj = SceneKit.Obj("Help_Button", slot, false);
		ui.notifyIcon = SceneKit.Obj("NotifyIcon", slot, false);
		ui.upgradeMaxedOut = SceneKit.Obj("MaxedOut", slot, false);
		// A tap anywhere on the slot reaches its ExteriorUpgradeTapIssue (Unity passes a click up
		// to the first handler; here each tappable part carries one).
		foreach (GameObject part in new GameObject[] { slot, ui.itemImage.gameObject, ui.upgradeButtonObj, ui.instantInstallButtonObj, ui.itemInfoButtonObj })
			part.AddComponent<ExteriorUpgradeTapIssue>().ItemID = id;
		return ui;
	}

	// The two bars of an effect in the info popup: now and at the next level.
	private static Image[] Bars(string name, GameObject parent)
	{
		GameObject row = SceneKit.Obj(name, parent);
		return new Image[] { SceneKit.Obj<Image>("Now", row), SceneKit.Obj<Image>("Next", row) };
	}

	private static void Store(StoreMenuState store)
	{
		store.menuHUD = hud;
		store.FakeBG = SceneKit.Screen("FakeBG");
		store.iapScreen = SceneKit.Screen("IAPScreen");
		SceneKit.Add<Animator>(store.iapScreen);
		IAPMenuUIElements ui = store.iapScreen.AddComponent<IAPMenuUIElements>();
		ui.priceLabel = new Text[14];
		ui.coinValueText = new Text[7];
		ui.gemValueText = new Text[7];
		ui.offerPackPrice = new Text[4];
		ui.coinStartPos = new Transform[7];
		ui.coinPackExtraLabel = new GameObject[5];
		ui.gemPackExtraLabel = new GameObject[5];
		ui.offerPackExtraCoinLabel = new GameObject[2];
		ui.offerPackExtraGemLabel = new GameObject[2];
		ui.coinElements = new IAPElement[7];
		ui.gemElements = new IAPElement[7];
		// The coin and gem tabs: a tile per pack (0-4 packs 1-5, 5 the combo, 6 pack 6), each with
		// its price (priceLabel: coins 0-6, gems 7-13), its amount and its buy button
		// (InAppPurchaseScript.PurchaseCoinItem / PurchaseGemItem with the tile index).
		store.coinPackMenu = SceneKit.Obj("CoinPackMenu", store.iapScreen);
		store.gemPackMenu = SceneKit.Obj("GemPackMenu", store.iapScreen, false);
		for (int i = 0; i < 7; i++)
		{
			int index = i;
			ui.coinElements[i] = PackTile("CoinPack" + (i + 1), store.coinPackMenu);
			ui.priceLabel[i] = SceneKit.Label("Price", ui.coinElements[i].element);
			ui.coinValueText[i] = SceneKit.Label("Amount", ui.coinElements[i].element);
			ui.coinElements[i].element.GetComponent<Button>().onClick.AddListener(() => InAppPurchaseScript.instance.PurchaseCoinItem(index));
			ui.gemElements[i] = PackTile("GemPack" + (i + 1), store.gemPackMenu);
			ui.priceLabel[7 + i] = SceneKit.Label("Price", ui.gemElements[i].element);
			ui.gemValueText[i] = SceneKit.Label("Amount", ui.gemElements[i].element);
			ui.gemElements[i].element.GetComponent<Button>().onClick.AddListener(() => InAppPurchaseScript.instance.PurchaseGemItem(index));
		}
		// The combo tile of each tab shows its coins and gems: the tile's amount is one of the two.
		ui.comboCoinValueText = new Text[] { ui.coinValueText[5], SceneKit.Label("Coins", ui.gemElements[5].element) };
		ui.comboGemValueText = new Text[] { SceneKit.Label("Gems", ui.coinElements[5].element), ui.gemValueText[5] };
		// Each tab's extra slot: the game config's slot texts, with pack 2's price.
		ui.elementExtraSlot = new IAPExtraSlot[] { ExtraSlot(store.coinPackMenu), ExtraSlot(store.gemPackMenu) };
		ui.coinOfferPrice = SceneKit.Label("Price", ui.elementExtraSlot[0].title.transform.parent.gameObject);
		ui.gemsOfferPrice = SceneKit.Label("Price", ui.elementExtraSlot[1].title.transform.parent.gameObject);
		// The older pitch's starter pack popup: its coin and gem packs with their amounts and prices.
		GameObject starterCoins = SceneKit.Obj("PitchCoinPack", SceneServices.pitch.starterPack);
		GameObject starterGems = SceneKit.Obj("PitchGemPack", SceneServices.pitch.starterPack);
		ui.starterCoinValueText = new Text[] { SceneKit.Label("Amount", starterCoins) };
		ui.starterGemValueText = new Text[] { SceneKit.Label("Amount", starterGems) };
		ui.starterPackPrice = new Text[] { SceneKit.Label("Price", starterCoins), SceneKit.Label("Price", starterGems) };
		// The offers tab: the offer cards go into the slots of its grid.
		store.specialOfferMenu = SceneKit.Obj("SpecialOfferMenu", store.iapScreen, false);
		ui.gridSpecialOfferPack = Grid("SpecialOfferGrid", store.specialOfferMenu, 8);
		ui.specialOfferScrollRect = ui.gridSpecialOfferPack.parent.parent.GetComponent<ScrollRect>();
		// The starter pack cards have a grid of their own on the tab (slots 1..n; slot 0 unused).
		SceneServices.starterPacks.iAPMenuUIElements = ui;
		SceneServices.starterPacks.gridSpecialOfferPack = Grid("StarterPackGrid", store.specialOfferMenu, 4);
		SceneServices.starterPacks.specialOfferScrollRect = SceneServices.starterPacks.gridSpecialOfferPack.parent.parent.GetComponent<ScrollRect>();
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
		// The rewards the scene gave each free pack (login, invite, -, page like, follow, Google Play).
		store.freePackCoinValues = new int[] { 500, 250, 0, 300, 300, 500 };
		store.freePackGemValues = new int[] { 5, 0, 0, 3, 3, 5 };
		store.likeButton = store.freePacks[3].freePackButton.GetComponent<Button>();
		ui.inviteDisabledText = SceneKit.Label("DisabledText", store.freePacks[1].inactiveButton);
		ui.likeDisabledText = SceneKit.Label("DisabledText", store.freePacks[3].inactiveButton);
		store.invitePopUp = SceneKit.Screen("InvitePopUp");
	}

	private static IAPExtraSlot ExtraSlot(GameObject menu)
	{
		GameObject go = SceneKit.Obj("ExtraSlot", menu);
		IAPExtraSlot slot = new IAPExtraSlot();
		slot.title = SceneKit.Label("Title", go);
		slot.subTitle = SceneKit.Label("SubTitle", go);
		slot.buttonText = SceneKit.Label("ButtonText", go);
		return slot;
	}

	private static IAPElement PackTile(string name, GameObject menu)
	{
		IAPElement tile = new IAPElement();
		tile.element = SceneKit.Obj<Button>(name, menu).gameObject;
		tile.bg = SceneKit.Add<Image>(tile.element);
		tile.coinOrGemImage = SceneKit.Obj<Image>("Icon", tile.element);
		return tile;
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
		// Each slot has its placeholder picture, which the offer code hides when a card sits in it.
		foreach (GameObject slot in SceneKit.Many("Slot", slots, grid))
			SceneKit.Add<Image>(slot);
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
		// The special item's refill popup: its anchor, and the refill button with its gem cost.
		state.refillPopupPos = SceneKit.Obj("RefillPopupPos").transform;
		Button refill = SceneKit.Obj<Button>("RefillButton", state.refillPopup);
		refill.onClick.AddListener(state.GetComponent<UpgradeMenuState>().RefillSpecialItem2);
		state.refillButtonGemCostText = SceneKit.Label("GemCost", refill.gameObject);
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
		SceneKit.Add<ResultScreenAnimation>(state.resultScreen).missionButton = state.missionButton;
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
		// The level-earning booster under the earnings: the watch-ad button, or the disabled one
		// while no ad is available (AdManager shows one of the two).
		GameObject booster = SceneKit.Obj("EarningBooster", state.resultScreen);
		LevelEarningBoosterObjects boosterObjects = new LevelEarningBoosterObjects();
		boosterObjects.adEnabledButtton = SceneKit.Obj<Button>("WatchAdButton", booster, false).gameObject;
		boosterObjects.adEnabledButttonTextBg = SceneKit.Obj("TextBg", boosterObjects.adEnabledButtton);
		boosterObjects.watchAndEarnText = SceneKit.Label("WatchAndEarn", boosterObjects.adEnabledButttonTextBg);
		boosterObjects.rewardAmountText = SceneKit.Label("RewardAmount", boosterObjects.adEnabledButttonTextBg);
		boosterObjects.adDisabledButtton = SceneKit.Obj("NoAdButton", booster, false);
		boosterObjects.adDisabledButttonTextBg = SceneKit.Obj("TextBg", boosterObjects.adDisabledButtton);
		boosterObjects.moreAdsLaterText = SceneKit.Label("MoreAdsLater", boosterObjects.adDisabledButttonTextBg);
		boosterObjects.levelResultState = state;
		SceneServices.adManager.levelEarningBoosterObjects = boosterObjects;
		// The particle of a won level, shown with its parent.
		GameObject success = SceneKit.Screen("LevelSuccess");
		state.levelSuccessParticle = SceneKit.Add<ParticleSystem>(success);
	}
}
