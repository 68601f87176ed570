/*
 * The scene "MainMenu": the main menu, the city map with one tappable city per street, each
 * city's stat screen, and the level map whose buttons start a level. Its menu system starts in
 * MainMenuState.
 */
using UnityEngine;
using UnityEngine.UI;

public static class MainMenuScene
{
	/// <summary>The localization key of each street's name, by city id.</summary>
	public static readonly string[] CityKeys = { "pastaStreet", "pizzaStreet", "texMexStreet", "bakerStreet",
		"sandwichStreet", "orientalStreet", "bbqStreet", "breakfastStreet", "waffleStreet", "icecreamStreet",
		"bubbleteaStreet", "fishAndChipsStreet", "bratwurststreet", "tapasStreet", "spaceStreet", "ramenStreet", "tacoStreet" };

	/// <summary>Level buttons on the level map (the config's levels per city).</summary>
	public const int LevelsPerCity = 40;

	public static void Build()
	{
		SceneServices.Build();
		MenuSystem menu = MenuObjects.Build(StateID.MainMenuState);
		MainMenuState mainMenu = menu.GetComponent<MainMenuState>();
		// The main menu's Play opens the city map (the menu also goes there by itself once the
		// bundles are checked).
		Button play = SceneKit.Obj<Button>("PlayButton", mainMenu.mainMenuScreen);
		play.onClick.AddListener(() => mainMenu.StartCoroutine(mainMenu.OnClickPlayButton(0f)));
		SceneKit.Label("PlayText", play.gameObject, "Play");

		CityMap(menu.GetComponent<CitySelectionState>(), mainMenu);
		LevelMap(menu.GetComponent<LevelSelection>());
		AchievementRows(menu.GetComponent<AchievementsState>());
	}

	// The menu's achievements screen holds its own row under each slot of its grid (the row of
	// achievement i under slot i). The tutorial's claim prompt claims the first achievement.
	private static void AchievementRows(AchievementsState state)
	{
		for (int i = 0; i < state.achievementGrid.childCount; i++)
		{
			Transform slot = state.achievementGrid.GetChild(i);
			UIForAchievement row = Object.Instantiate(state.uiPrefab, slot).GetComponent<UIForAchievement>();
			row.achievementUI.id = i;
			row.achievementUI.achievementUIObject = slot.gameObject;
			if (i == 0)
				SceneKit.Add<Button>(SceneServices.onBoarding.inGameOnBoardingObjs[(int)InGameBoardingIDs.achievementClaimBtn]).onClick.AddListener(row.OnClickClaim);
		}
	}

	private static void CityMap(CitySelectionState map, MainMenuState mainMenu)
	{
		map.CityMapScreenCanvas = SceneKit.Screen("CityMapScreen");
		mainMenu.CityMapCanvas = map.CityMapScreenCanvas;
		map.menuHUD = MenuObjects.hud;
		map.cityKeys = (string[])CityKeys.Clone();
		map.cityNames = (string[])CityKeys.Clone();
		// What Global.dailyBonusAmount holds before the config is read (zeros): until the amounts
		// arrive, an ended countdown keeps the claim button hidden.
		map.defaultDailyBonusAmount = new int[SceneServices.CityCount];
		map.citiesEligibleForChallengeArray = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };

		// One city per street: "City_N" (N 1-based) holds its unlocked and locked look, each a
		// container with an Animator three levels above the tappable Play or Lock object.
		map.cities = new CitySelectionState.CityObjects[SceneServices.CityCount];
		for (int i = 0; i < map.cities.Length; i++)
		{
			GameObject city = SceneKit.Obj("City_" + (i + 1), map.CityMapScreenCanvas);
			CitySelectionState.CityObjects c = new CitySelectionState.CityObjects();
			c.itemUnlocked = Sign(city, "Unlocked", "Play", out c.unlockedCityName, out c.unlockedStreetName, CityKeys[i]);
			c.itemLocked = Sign(city, "Locked", "Lock", out c.lockedCityName, out c.lockedStreetName, CityKeys[i]);
			GameObject count = SceneKit.Obj("LevelsCount", c.itemUnlocked);
			c.totalLevelsText = SceneKit.Label("TotalLevels", count);
			c.cityHighlight = SceneKit.Obj("Highlight", city, false);
			c.challangeButton = SceneKit.Obj("ChallengeButton", city, false);
			c.challangeImage = SceneKit.Obj("ChallengeImage", city, false);
			// The cook-off popup hides the map while it shows, so it lies outside it.
			c.challangeModepopup = SceneKit.Screen("ChallengeModePopup");
			// The weekly challenge: the cook-off button with its countdown, and its popup with the
			// buy-in, the reward and the participate buttons.
			int cityIndex = i;
			SceneKit.Add<Button>(c.challangeButton).onClick.AddListener(() => map.OnClickCookOffButton(cityIndex));
			c.TimeText = SceneKit.Label("TimeText", c.challangeButton);
			c.challangeModepopupProducts = SceneKit.Obj("Products", c.challangeModepopup, false);
			c.coincost = SceneKit.Label("CoinCost", c.challangeModepopup);
			c.gemcost = SceneKit.Label("GemCost", c.challangeModepopup);
			c.coinreward = SceneKit.Label("CoinReward", c.challangeModepopup);
			c.gemreward = SceneKit.Label("GemReward", c.challangeModepopup);
			c.complete15LevelText = SceneKit.Label("Complete15Levels", c.challangeModepopup);
			Button participate = SceneKit.Obj<Button>("ParticipateButton", c.challangeModepopup, false);
			participate.onClick.AddListener(map.OnClickPaticipate);
			c.challangeModeParticipateButtonEnabled = participate.gameObject;
			c.challangeModeParticipateButtonDisabled = SceneKit.Obj("ParticipateDisabled", c.challangeModepopup, false);
			c.challangeModeParticipateButtonDisabledText = SceneKit.Label("Requirement", c.challangeModeParticipateButtonDisabled);
			SceneKit.Obj<Button>("ChallengeCloseButton", c.challangeModepopup).onClick.AddListener(map.closechallangeModepopup);
			map.cities[i] = c;
		}

		// The stat screen of the chosen city; its Play opens the city's level map.
		map.stats = new CitySelectionState.StatScreenObjects();
		map.stats.statScreen = SceneKit.Screen("StatScreen");
		map.stats.statsScreenHeading = SceneKit.Label("StatHeading", map.stats.statScreen);
		map.stats.challangestatScreen = SceneKit.Obj("ChallengeStatScreen", map.stats.statScreen, false);
		// The help popup over the stat screen and its text.
		map.stats.levelRewardPopUp = SceneKit.Screen("LevelRewardPopUp");
		map.stats.infoText = SceneKit.Label("InfoText", map.stats.levelRewardPopUp);
		map.stats.dailyBonusClaimButton = SceneKit.Obj<Button>("DailyBonusClaimButton", map.stats.statScreen).gameObject;
		SceneKit.Label("ClaimText", map.stats.dailyBonusClaimButton, "Claim");
		map.stats.dailyBonusClaimButton.GetComponent<Button>().onClick.AddListener(map.OnClickDailyBonusClaimButton);
		map.stats.dailyBonusTimer = SceneKit.Label("DailyBonusTimer", map.stats.statScreen);
		map.stats.dailyBonusTimerProgressBar = SceneKit.Obj<Image>("DailyBonusTimerBar", map.stats.statScreen);
		map.stats.dailyBonusTimerProgressBarBG = SceneKit.Obj<Image>("DailyBonusTimerBarBG", map.stats.statScreen);
		map.stats.exteriorUpgradeIndicator = SceneKit.Obj("ExteriorUpgradeIndicator", map.stats.statScreen, false);
		map.stats.foodUpgradeIndicator = SceneKit.Obj("FoodUpgradeIndicator", map.stats.statScreen, false);
		Button play = SceneKit.Obj<Button>("StatPlayButton", map.stats.statScreen);
		play.onClick.AddListener(() => map.SetIsPlayButtonClicked(true));
		play.onClick.AddListener(map.OnClickStatPlayButton);
		SceneKit.Label("PlayText", play.gameObject, "Play");
		Button close = SceneKit.Obj<Button>("StatCloseButton", map.stats.statScreen);
		close.onClick.AddListener(map.OnClickHideStatButton);
		// The "?" buttons of the stat screen (0 the daily reward, 1 upgrades, 2 buying) and the
		// help popup's close.
		for (int i = 0; i < 3; i++)
		{
			int index = i;
			SceneKit.Obj<Button>("HelpButton" + (i + 1), map.stats.statScreen).onClick.AddListener(() => map.OnClickShowHelpPopUp(index));
		}
		SceneKit.Obj<Button>("HelpCloseButton", map.stats.levelRewardPopUp).onClick.AddListener(map.OnClickCloseHelpPopUp);

		map.cityUnlockInfoObjects = new CitySelectionState.CityUnlockInfoObjects();
		map.cityUnlockInfoObjects.cityLockedPopUp = SceneKit.Screen("CityLockedPopUp");
		map.cityUnlockInfoObjects.cityNameText = SceneKit.Label("CityName", map.cityUnlockInfoObjects.cityLockedPopUp);
		map.cityUnlockInfoObjects.coinsRequiredText = SceneKit.Label("CoinsRequired", map.cityUnlockInfoObjects.cityLockedPopUp);
		map.cityUnlockInfoObjects.gemsRequiredText = SceneKit.Label("GemsRequired", map.cityUnlockInfoObjects.cityLockedPopUp);
		SceneKit.Obj<Button>("UnlockCityButton", map.cityUnlockInfoObjects.cityLockedPopUp).onClick.AddListener(map.OnClickUnlockCityButton);
		SceneKit.Obj<Button>("CityLockedCloseButton", map.cityUnlockInfoObjects.cityLockedPopUp).onClick.AddListener(map.OnClickCloseCityNotUnlockedPopUp);
		map.cityNotUnlockedPopUp = SceneKit.Screen("CityNotUnlockedPopUp");
		map.cityNotImplementedName = SceneKit.Label("CityName", map.cityNotUnlockedPopUp);
		map.cityNotImplementedDesc = SceneKit.Label("Description", map.cityNotUnlockedPopUp);
		SceneKit.Obj<Button>("NotUnlockedCloseButton", map.cityNotUnlockedPopUp).onClick.AddListener(map.OnClickCloseCityNotUnlockedPopUp);

		map.downloadCityPopup = SceneKit.Screen("DownloadCityPopup");
		map.internetDownloadCityPopup = SceneKit.Obj("WithInternet", map.downloadCityPopup, false);
		map.noInternetDownloadCityPopup = SceneKit.Obj("NoInternet", map.downloadCityPopup, false);
		map.downloadPopupHeader = SceneKit.Label("Header", map.downloadCityPopup);
		SceneServices.game.progressBar = SceneKit.Obj<Image>("ProgressBar", map.internetDownloadCityPopup);
		SceneServices.game.progressText = SceneKit.Label("ProgressText", map.internetDownloadCityPopup);

		map.ChallangeModeFineshPopup = SceneKit.Screen("ChallengeModeFinishPopup");
		map.carnivalAnouncementTimerPopup = SceneKit.Screen("CarnivalAnnouncementTimerPopup");
		map.carnivalAnouncementTimerButton = SceneKit.Obj("CarnivalAnnouncementTimerButton", map.CityMapScreenCanvas, false);
		// The challenge announcement: its countdown on the map button and in the popup, the reward,
		// and the challenge's countdown on the stat screen and its finish popup.
		SceneKit.Add<Button>(map.carnivalAnouncementTimerButton).onClick.AddListener(map.DisplayCarnivalAnnouncementPopup);
		map.carnivalAnouncementTimerText = SceneKit.Label("Timer", map.carnivalAnouncementTimerButton);
		map.carnivalAnouncementTimerTextForPopup = SceneKit.Label("Timer", map.carnivalAnouncementTimerPopup);
		map.obj_NormalRewardOnChallengeAnnouncement = SceneKit.Obj("Reward", map.carnivalAnouncementTimerPopup);
		map.challengeCoinRewardText = SceneKit.Label("CoinReward", map.obj_NormalRewardOnChallengeAnnouncement);
		map.challengeGemRewardText = SceneKit.Label("GemReward", map.obj_NormalRewardOnChallengeAnnouncement);
		map.obj_ExtraRewardOnChallengeAnnouncement = SceneKit.Obj("ExtraReward", map.carnivalAnouncementTimerPopup, false);
		map.ChallengeCoinReward_MultiplierText = SceneKit.Label("CoinReward", map.obj_ExtraRewardOnChallengeAnnouncement);
		map.ChallengeGemReward_MultiplierText = SceneKit.Label("GemReward", map.obj_ExtraRewardOnChallengeAnnouncement);
		map.txt_carnivalAnouncementPercentage = SceneKit.Label("Percentage", map.obj_ExtraRewardOnChallengeAnnouncement);
		SceneKit.Obj<Button>("AnnouncementCloseButton", map.carnivalAnouncementTimerPopup).onClick.AddListener(map.CloseCarnivalAnnouncementPopup);
		map.stats.challangeTimer = SceneKit.Label("ChallengeTimer", map.stats.challangestatScreen);
		map.stats.challangeTimerProgressBar = SceneKit.Obj<Image>("ChallengeTimerBar", map.stats.challangestatScreen);
		// The challenge stat screen's Play opens the city's challenge levels.
		Button challengePlay = SceneKit.Obj<Button>("ChallengePlayButton", map.stats.challangestatScreen);
		challengePlay.onClick.AddListener(() => map.SetIsPlayButtonClicked(false));
		challengePlay.onClick.AddListener(map.OnClickStatPlayButton);
		SceneKit.Obj<Button>("ChallengeFinishCloseButton", map.ChallangeModeFineshPopup).onClick.AddListener(map.closeChallengeOverPopUp);
		map.SeasonalEventAnnouncementPopUp = SceneKit.Screen("SeasonalEventAnnouncementPopUp");
		map.allLevelsCompletedPopUp = SceneKit.Screen("AllLevelsCompletedPopUp");
		map.allLevelsCompletePopUpText = SceneKit.Label("Text", map.allLevelsCompletedPopUp);
		map.allLevelsCompletePopUpStars = SceneKit.Many("Star", 3, map.allLevelsCompletedPopUp, false);
		map.customerSupportPopup = SceneKit.Screen("CustomerSupportPopup");
		map.welcomeBackRewardPopUp = SceneKit.Screen("WelcomeBackRewardPopUp");
		map.loadingScreen = SceneKit.Screen("CityLoadingScreen");
		map.fortuneWheelGameObject = SceneKit.Screen("FortuneWheel", map.CityMapScreenCanvas);
		// The wheel opens the fortune wheel screen; the trophy opens the achievements.
		SceneKit.Add<Button>(map.fortuneWheelGameObject).onClick.AddListener(() => MenuSystem.instance.changeState(StateID.SlotMachineState, true));
		SceneKit.Obj<Button>("CityMapAchievementButton", map.CityMapScreenCanvas).onClick.AddListener(map.OnClickCustomAchievementButton);
		map.cruiseRoyalShip = SceneKit.Obj("CruiseRoyalShip", map.CityMapScreenCanvas, false);
		map.cruiseRoyaltext = new Text[] { SceneKit.Label("CruiseRoyalText1", map.cruiseRoyalShip), SceneKit.Label("CruiseRoyalText2", map.cruiseRoyalShip) };
		// The seasonal event's entry, shown while the event runs, with city slot 6's event labels.
		SeasonalEventManager events = Object.FindObjectOfType<SeasonalEventManager>();
		events.seasonalEventButton = SceneKit.Obj<Button>("SeasonalEventButton", map.CityMapScreenCanvas, false).gameObject;
		events.seasonalEventButton.GetComponent<Button>().onClick.AddListener(events.OnClickSeasonalEvent);
		map.cities[6].challengeText = SceneKit.Label("ChallengeText", events.seasonalEventButton);
		map.cities[6].carnivalText = SceneKit.Label("EventName", events.seasonalEventButton);
		map.forSaleDiscountTag = SceneKit.Obj("ForSaleDiscountTag", map.CityMapScreenCanvas, false);
		map.cityUnlockPopUpDiscountTimerObject = SceneKit.Obj("DiscountTimer", map.cityUnlockInfoObjects.cityLockedPopUp, false);
		map.cityUnlockPopUpDiscountTimer = SceneKit.Label("Timer", map.cityUnlockPopUpDiscountTimerObject);
		map.discountTagOffText = SceneKit.Localized("DiscountOffText", map.forSaleDiscountTag, "");
		map.underConstructiontext = SceneKit.Localized("UnderConstructionText", map.cityNotUnlockedPopUp, "");
		map.newQuestAvailableText = SceneKit.Localized("NewQuestAvailableText", map.CityMapScreenCanvas, "");
		map.menuHUDCoinOfferLabel = SceneKit.Localized("CoinOfferLabel", MenuObjects.hud, "");
		map.menuHUDGemOfferLabel = SceneKit.Localized("GemOfferLabel", MenuObjects.hud, "");
		map.thanksgivingBestValue = SceneKit.Localized("ThanksgivingBestValue", MenuObjects.hud, "");
		map.chineseOfferBestValue = SceneKit.Localized("ChineseOfferBestValue", MenuObjects.hud, "");
		map.cyberMondayBestValue = SceneKit.Localized("CyberMondayBestValue", MenuObjects.hud, "");
		map.christmasOfferBestValue = SceneKit.Localized("ChristmasOfferBestValue", MenuObjects.hud, "");
	}

	// city/container/Signboard/Frame/button: the container holds the name labels and has the
	// Animator that a tap plays.
	private static GameObject Sign(GameObject city, string container, string button, out UiLocalize cityName, out UiLocalize streetName, string key)
	{
		GameObject holder = SceneKit.Obj(container, city, false);
		SceneKit.Add<Animator>(holder);
		GameObject frame = SceneKit.Obj("Frame", SceneKit.Obj("Signboard", holder));
		SceneKit.Obj<SelectCity>(button, frame);
		cityName = SceneKit.Localized("CityName", holder, key);
		streetName = SceneKit.Localized("StreetName", holder, string.Empty);
		return holder;
	}

	// One level of a map: "<prefix>N" holds the tappable button (tagged as LevelSelection finds it) and
	// the level's stars and truck.
	private static LevelDetails Level(string prefix, int number, string tag, GameObject grid)
	{
		GameObject level = SceneKit.Obj(prefix + number, grid);
		GameObject button = SceneKit.Obj("LevelButton", level);
		button.tag = tag;
		SceneKit.Add<Image>(button);
		SceneKit.Add<Animator>(button);
		button.AddComponent<SelectLevel>();
		SceneKit.Label("LevelNumber", button, number.ToString());
		LevelDetails details = new LevelDetails();
		details.disabledStars = SceneKit.Obj("DisabledStars", level, false);
		SceneKit.Obj<Image>("StarsBG", details.disabledStars);
		SceneKit.Obj<Image>("Stars", details.disabledStars);
		details.truckObj = SceneKit.Obj<Image>("Truck", level, false).gameObject;
		details.starsAchieved = SceneKit.Many("Star", 3, level, false);
		return details;
	}

	private static GameObject MapButton(string name, LevelSelection levels, int index)
	{
		Button button = SceneKit.Obj<Button>(name, levels.levelSelectScreen);
		button.onClick.AddListener(() => levels.OnClickLevelSelectionEvents(index));
		return button.gameObject;
	}

	public static void LevelMap(LevelSelection levels)
	{
		levels.menuHUD = MenuObjects.hud;
		levels.dailyQuestSystemScreen = MenuObjects.dailyQuestPanel;
		levels.levelSelectScreen = SceneKit.Screen("LevelSelectScreen");
		levels.levelSelectChallangeScreen = SceneKit.Screen("LevelSelectChallengeScreen");
		levels.scrollGrid = SceneKit.Obj("LevelGrid", levels.levelSelectScreen).GetComponent<RectTransform>();
		levels.levelSelectionScrollRect = SceneKit.Add<ScrollRect>(levels.levelSelectScreen);
		// The map's buttons, each an OnClickLevelSelectionEvents index: 1 kitchen upgrades, 5 the
		// exterior, 3 back to the city map, 4 the achievements (the mission button).
		levels.upgradeButton = MapButton("UpgradeButton", levels, 1);
		levels.exteriorUpgradeButton = MapButton("ExteriorUpgradeButton", levels, 5);
		levels.BackButton = MapButton("LevelMapBackButton", levels, 3);
		levels.AchievementButton = MapButton("AchievementButton", levels, 4);

		// "Level_N" (N 1-based) holds the tappable button and the level's stars and truck.
		levels.levelDetails = new LevelDetails[LevelsPerCity];
		for (int i = 0; i < LevelsPerCity; i++)
			levels.levelDetails[i] = Level("Level_", i + 1, "Level Button City 1", levels.scrollGrid.gameObject);
		// The challenge (and seasonal-event) map: 15 levels laid out as on the regular map, the
		// star slot's second child the candy image the seasonal map swaps.
		GameObject challengeGrid = SceneKit.Obj("ChallengeLevelGrid", levels.levelSelectChallangeScreen);
		levels.challengeLevelDetails = new LevelDetails[15];
		for (int i = 0; i < levels.challengeLevelDetails.Length; i++)
			levels.challengeLevelDetails[i] = Level("ChallengeLevel_", i + 1, "Challange Level Button City 1", challengeGrid);

		levels.itemUnlockDetails = new ItemUnlockDetails();
		levels.itemUnlockDetails.itemUnlockParent = new Transform[12];
		levels.itemUnlockDetails.itemUnlockImage = new Image[12];
		// Item call-outs (a background with the item's image), hidden until hung over a level button.
		for (int i = 0; i < 12; i++)
		{
			Image callOut = SceneKit.Obj<Image>("ItemCallOut" + (i + 1), levels.scrollGrid.gameObject, false);
			levels.itemUnlockDetails.itemUnlockParent[i] = callOut.transform;
			levels.itemUnlockDetails.itemUnlockImage[i] = SceneKit.Obj<Image>("ItemImage", callOut.gameObject);
		}
		levels.itemUnlockDetails.itemSprites = new Sprite[12];
		levels.itemUnlockDetails.itemSpritesName = new string[0];
		levels.levelButtonSpriteForEvent = new LevelButtonSpriteForEvent();
		levels.levelButtonSpriteForEvent.disableButtonName = "EventLevelDisabled";
		levels.levelButtonSpriteForEvent.enableButtonName = "EventLevelEnabled";
		levels.levelButtonSpriteForEvent.unlockButtonName = "EventLevelUnlocked";
		levels.SeasonalEventCandyGreyName = "CandyGrey";
		levels.SeasonalEventCandyColName = "CandyColoured";
		// The discount offered on a locked street, with its 8-hour countdown and its close button.
		levels.locationDiscountPopUp = SceneKit.Screen("LocationDiscountPopUp");
		levels.locationDiscountPopUpTimer = SceneKit.Label("Timer", levels.locationDiscountPopUp);
		SceneKit.Obj<Button>("LocationDiscountCloseButton", levels.locationDiscountPopUp).onClick.AddListener(levels.DisableLocationDiscountPopUp);
	}
}
