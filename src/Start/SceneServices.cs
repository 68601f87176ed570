/*
 * The game's managers that the menu scene and the city scenes both hold, each on an object of
 * its own: sound, tutorial prompts, upgrades, ads, achievements, missions, quests, events, offers
 * and the store, the phone bridges, and Game with the city bundles' download addresses.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CompleteProject;

public static class SceneServices
{
	/// <summary>Cities on the map and city scenes (City1..City17).</summary>
	public const int CityCount = 17;

	/// <summary>The starter pack offer of the scene being built.</summary>
	public static PersistentStarterPackSystem starterPacks;

	/// <summary>The older starter and offer pack pitch of the scene being built.</summary>
	public static PitchSystem pitch;

	/// <summary>The daily quest panel of the scene being built.</summary>
	public static DailyQuestUIHandler quests;

	/// <summary>The ad manager of the scene being built.</summary>
	public static AdManager adManager;

	/// <summary>The tutorial prompts of the scene being built.</summary>
	public static OnBoarding onBoarding;

	/// <summary>The Game of the scene being built.</summary>
	public static Game game;

	/// <summary>The download address of a bundle file shipped in Resources/Bundles.</summary>
	public static string BundleURL(string fileName)
	{
		return new Uri(Path.Combine(AppContext.BaseDirectory, "Resources", "Bundles", fileName)).AbsoluteUri;
	}

	public static void Build()
	{
		SceneKit.Obj<EventSystem>("EventSystem");
		SceneKit.Obj<AndroidNative>("AndroidNative");
		SceneKit.Obj<FacebookManager>("FacebookManager");
		SceneKit.Obj<GooglePlayServices>("GooglePlayServices");
		SceneKit.Obj<SoundManager>("SoundManager");

		// One prompt object per InGameBoardingIDs value (the level map reads index 263), all
		// hidden until a tutorial step shows one.
		onBoarding = SceneKit.Obj<OnBoarding>("OnBoarding");
		GameObject prompts = SceneKit.Canvas("OnBoardingPrompts", onBoarding.gameObject);
		onBoarding.inGameOnBoardingObjs = new GameObject[264];
		// A tap on a prompt: On Click MainMenuState.OnTapOnBoarding.
		for (int i = 0; i < onBoarding.inGameOnBoardingObjs.Length; i++)
		{
			onBoarding.inGameOnBoardingObjs[i] = SceneKit.Obj("OnBoarding" + i, prompts, false);
			SceneKit.Add<Button>(onBoarding.inGameOnBoardingObjs[i]).onClick.AddListener(() => MainMenuState.instance.OnTapOnBoarding());
		}

		SceneKit.Obj<UpgradeManager>("UpgradeManager");
		adManager = SceneKit.Obj<AdManager>("AdManager");
		SceneKit.Obj<GPAchievementManager>("GPAchievementManager");
		SceneKit.Obj<CustomAchievementsManager>("CustomAchievementsManager");
		SceneKit.Obj<NewMissionManager>("NewMissionManager");
		SceneKit.Obj<MissionSystemManager>("MissionSystemManager");
		SceneKit.Obj<CustomQuestManager>("CustomQuestManager");
		SceneKit.Obj<DailyQuestManager>("DailyQuestManager");
		SceneKit.Obj<DailyQuestServerHandler>("DailyQuestServerHandler");
		quests = SceneKit.Obj<DailyQuestUIHandler>("DailyQuestUIHandler");
		quests.go_QuestUI = SceneKit.Screen("QuestUI", quests.gameObject);
		SceneKit.Obj<Button>("QuestCloseButton", quests.go_QuestUI).onClick.AddListener(quests.OnBack);
		quests.achievementsProgressText = SceneKit.Label("AchievementsProgress", quests.go_QuestUI);
		quests.go_UnClaimedQuestUI = SceneKit.Screen("UnClaimedQuestUI", quests.gameObject);
		quests.go_partyBusRewardpopUp = SceneKit.Screen("PartyBusRewardPopUp", quests.gameObject);
		quests.go_GrandRewardPopUp = SceneKit.Screen("GrandRewardPopUp", quests.gameObject);
		quests.go_PopUpEffect = SceneKit.Obj("PopUpEffect", quests.gameObject, false);
		SceneKit.Obj<SeasonalEventManager>("SeasonalEventManager");
		SceneKit.Obj<GenerateCollectableCoins>("GenerateCollectableCoins");
		SceneKit.Obj<CoinToGemConverter>("CoinToGemConverter");
		DailyRewardSystem dailyReward = SceneKit.Obj<DailyRewardSystem>("DailyRewardSystem");
		dailyReward.dailyRewardPopUp = SceneKit.Screen("DailyRewardPopUp", dailyReward.gameObject);

		// The seasonal event's art comes from a bundle of its own.
		BundleScript bundles = SceneKit.Obj<BundleScript>("BundleScript");
		bundles.seasonalBundleURL = BundleURL("seasonalEvent");

		// Offers and the store.
		GameObject iap = SceneKit.Obj("InAppPurchaseScript");
		InAppPurchaseScript purchase = iap.AddComponent<InAppPurchaseScript>();
		purchase.thanksGivingEvent = iap.AddComponent<ThanksGivingEvent>();
		// The purchase loading overlay and the sale popups are closed until shown.
		purchase.thanksGivingEvent.loadingScreen = SceneKit.Screen("IAPLoadingScreen");
		purchase.thanksGivingEvent.thanksGivingOfferPopUp = SceneKit.Screen("ThanksGivingOfferPopUp");
		purchase.thanksGivingEvent.cyberMondayOfferPopUp = SceneKit.Screen("CyberMondayOfferPopUp");
		SceneKit.Obj<Purchaser>("Purchaser");
		starterPacks = SceneKit.Obj<PersistentStarterPackSystem>("PersistentStarterPackSystem");
		starterPacks.starterPack = SceneKit.Screen("StarterPackPopup", starterPacks.gameObject);
		starterPacks.starterPackTimerText = SceneKit.Label("Timer", starterPacks.starterPack);
		if (SessionHandler.instance != null)
			starterPacks.serverDataConfigHandler = SessionHandler.instance.serverDataConfigHandler;
		// The popup sells the coin, gem and combo packs of the day.
		starterPacks.btnCoinPack = SceneKit.Obj<Button>("StarterCoinPack", starterPacks.starterPack);
		starterPacks.starterCoinPackValue = SceneKit.Label("Amount", starterPacks.btnCoinPack.gameObject);
		starterPacks.starterCoinPackPrice = SceneKit.Label("Price", starterPacks.btnCoinPack.gameObject);
		starterPacks.btnGemPack = SceneKit.Obj<Button>("StarterGemPack", starterPacks.starterPack);
		starterPacks.starterGemPackValue = SceneKit.Label("Amount", starterPacks.btnGemPack.gameObject);
		starterPacks.starterGemPackPrice = SceneKit.Label("Price", starterPacks.btnGemPack.gameObject);
		starterPacks.btnComboPack = SceneKit.Obj<Button>("StarterComboPack", starterPacks.starterPack);
		starterPacks.starterComboCoinPackValue = SceneKit.Label("Coins", starterPacks.btnComboPack.gameObject);
		starterPacks.starterComboGemPackValue = SceneKit.Label("Gems", starterPacks.btnComboPack.gameObject);
		starterPacks.starterComboPackPrice = SceneKit.Label("Price", starterPacks.btnComboPack.gameObject);
		GameObject events = SceneKit.Obj("SeasonalOffers");
		events.AddComponent<ChristmasOffer>();
		ChineseNewYearEvent chinese = events.AddComponent<ChineseNewYearEvent>();
		// The server's offer popup (autoPopupData), its HUD icon (picture at child 4's child 0) and
		// the offer-ended popup (text at child 0's child 1), all closed until shown.
		chinese.chineseOfferPopUp = SceneKit.Screen("OfferPopup", events);
		ServerAutoPopup autoPopup = chinese.chineseOfferPopUp.AddComponent<ServerAutoPopup>();
		autoPopup.titleText = SceneKit.Label("Title", chinese.chineseOfferPopUp);
		autoPopup.descriptionText = SceneKit.Label("Description", chinese.chineseOfferPopUp);
		autoPopup.offerImage = SceneKit.Obj<Image>("Picture", chinese.chineseOfferPopUp);
		SceneKit.Obj<Button>("OfferPopupCloseButton", chinese.chineseOfferPopUp).onClick.AddListener(() => chinese.DisableChineseOfferPopUp(true));
		chinese.chineseOfferButton = SceneKit.Obj<Button>("OfferIconButton", SceneKit.Canvas("OfferIconCanvas", events), false).gameObject;
		SceneKit.Label("OfferIconText", chinese.chineseOfferButton, "Offer");
		SceneKit.Many("OfferIconPart", 3, chinese.chineseOfferButton);
		SceneKit.Obj<Image>("Icon", SceneKit.Obj("IconFrame", chinese.chineseOfferButton));
		chinese.menuHUDCoinOffer = SceneKit.Obj("CoinOfferTag", chinese.chineseOfferButton.transform.parent.gameObject, false);
		chinese.menuHUDGemOffer = SceneKit.Obj("GemOfferTag", chinese.chineseOfferButton.transform.parent.gameObject, false);
		chinese.chineseOfferEventEndPopup = SceneKit.Screen("OfferEndedPopup", events);
		GameObject endPanel = SceneKit.Obj("Panel", chinese.chineseOfferEventEndPopup);
		SceneKit.Obj("Header", endPanel);
		SceneKit.Label("Text", endPanel);
		SceneKit.Obj<Button>("OfferEndedCloseButton", chinese.chineseOfferEventEndPopup).onClick.AddListener(chinese.DisableEventOverPopUp);
		pitch = SceneKit.Obj<PitchSystem>("PitchSystem");
		pitch.starterPack = SceneKit.Screen("PitchStarterPackPopup", pitch.gameObject);
		pitch.offerPopup = SceneKit.Screen("PitchOfferPopup", pitch.gameObject);
		// The mini store: its first child is the popup panel that DisplayMiniStore opens, with the
		// game config's titles and a label per pack.
		MiniStoreScript miniStore = SceneKit.Canvas("MiniStoreScript").AddComponent<MiniStoreScript>();
		GameObject miniPopup = SceneKit.Obj("MiniStorePopup", miniStore.gameObject, false);
		miniStore.titleText = SceneKit.Label("Title", miniPopup);
		miniStore.subTitleText = SceneKit.Label("SubTitle", miniPopup);
		miniStore.infoText = SceneKit.Label("Info", miniPopup);
		miniStore.lableOneText = SceneKit.Label("Label", SceneKit.Obj("PackOne", miniPopup));
		miniStore.lableTwoText = SceneKit.Label("Label", SceneKit.Obj("PackTwo", miniPopup));
		SceneKit.Obj<InitPlugins>("InitPlugins");

		// The city art: one bundle file per city, downloaded into persistentDataPath.
		game = SceneKit.Obj<Game>("Game");
		game.bundleURL = new string[CityCount];
		for (int i = 0; i < CityCount; i++)
			game.bundleURL[i] = BundleURL(game.bundleFileName[i]);
		game.exteriorPrefab = new GameObject[CityCount];
		game.gameplayPrefab = new GameObject[CityCount];
		// Each city's exterior art, hidden until its screen opens: the background takes the
		// bundle sprite of its name.
		for (int i = 0; i < CityCount; i++)
		{
			game.exteriorPrefab[i] = SceneKit.Obj("CityExterior" + (i + 1), null, false);
			SceneKit.Obj<Image>("Background", game.exteriorPrefab[i]).gameObject.AddComponent<SpriteBundle>().spriteName = "city" + (i + 1) + "Background";
		}
	}
}
