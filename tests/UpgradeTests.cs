/*
 * Drives the kitchen and exterior upgrade screens through the Play command harness, then checks
 * the text dump that "show" returns, the currency statics and the saved PlayerPrefs keys. Each
 * test boots a returning player through ToTheCity, whose callback edits the fresh profile before
 * the upgrade data is read again. It then sends batches of commands, and each batch starts from
 * wherever the previous one left the game. The game keeps its state in statics that outlive a
 * test, so ToTheCity clears them before setup and Dispose clears them after each test.
 */
using System;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

// The kitchen upgrade screen (UpgradeMenuState) and the exterior upgrade screen
// (ExteriorUpgradeState) of Pasta Street, from a returning player's city map.
public class UpgradeTests : IDisposable
{
	// The buys here can leave a level-up pending and stars set in the statics: not for the next test.
	public void Dispose()
	{
		// xUnit makes a new instance for each test and calls Dispose after it, so these resets run
		// once per test even when an assertion fails.
		Global.isPlayerLevelUp = false;
		MenuSystem.isBackDisabled = false;
		// Zeroing the whole stars array in place keeps the same array object, which the game's
		// statics still refer to.
		Array.Clear(Global.starsAchievedPerLevel, 0, Global.starsAchievedPerLevel.Length);
	}

	// A returning player on Pasta Street's stat screen; setup runs on the fresh profile before the boot.
	internal static string ToTheCity(Action setup = null)
	{
		// Returns the boot output joined to the click output, so a caller can assert on the whole
		// boot, as AnInstallBoughtBeforeARestartCountsDownOnTheExteriorScreen does.
		return Play.ReturningPlayer(() =>
		{
			// A level-up left pending and stars of an earlier test stay in the statics.
			Global.isPlayerLevelUp = false;
			// The clears run before the callback, so stars that a test's setup writes survive; in
			// the other order they would be wiped before the boot.
			Array.Clear(Global.starsAchievedPerLevel, 0, Global.starsAchievedPerLevel.Length);
			// Setup runs before LoadUpgradeData, so levels, prices and unlock flags written here
			// are the ones the reload reads.
			if (setup != null) setup();
			// The upgrade tables and levels are read once per process: read them again for this profile.
			typeof(UpgradeManager).GetMethod("LoadUpgradeData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}) + Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1");
	}

	/// <summary>
	/// The onboarding flag is set so the first-visit tutorial, which blocks tabs and the back key,
	/// stays out of the way.
	/// </summary>
	[Fact]
	public void TheKitchenScreenShowsItsTabsAndTheBackKeyLeavesForTheLevelMap()
	{
		ToTheCity(() => Global.isUpgradeScreenOnBoardingDone = true);

		// LoadInteriorUpgradeScreen is called directly instead of clicking its button, and "wait
		// 3" lets the state change finish before the dump.
		string screen = Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3", "show");
		Assert.Contains("state: UpgradeMenuState", screen);
		// The appliances tab is the default, so the ingredients grid is not yet in the dump.
		Assert.Contains("UpgradeScreen/AppliancesGrid/Appliance_3/ItemInfo/CoinPrice/Coins: 200", screen);
		Assert.DoesNotContain("IngredientsGrid/", screen);

		// Tab index 1 swaps the grids, so only the ingredients and products grid is listed.
		string tab = Play.Commands("UpgradeMenuState.OnClickUpgradeType 1", "show");
		Assert.Contains("UpgradeScreen/IngredientsGrid/Ingredient_1/ItemInfo/CoinPrice/Coins: 150", tab);
		Assert.Contains("UpgradeScreen/IngredientsGrid/Product_1/ItemInfo/CoinPrice/Coins: 300", tab);
		Assert.DoesNotContain("AppliancesGrid/", tab);

		// The back key leaves the whole upgrade screen for the level map and does not step back to
		// the appliances tab.
		string back = Play.Commands("key Escape", "wait 3", "show");
		Assert.Contains("state: LevelSelectionState", back);
		Assert.DoesNotContain("UpgradeScreen/", back);
		Assert.DoesNotContain("EXCEPTION", screen + tab + back);
	}

	/// <summary>
	/// Prices and levels are traced from 1000 coins: 1000 - 200 = 800 after appliance index 2, then
	/// 800 - 150 - 300 = 350 after an ingredient and a product.
	/// </summary>
	[Fact]
	public void BuyingAnApplianceTakesItsPriceSavesItsLevelAndShowsTheNextPrice()
	{
		ToTheCity(() => { Global.isUpgradeScreenOnBoardingDone = true; GameManager.TC = 1000; });

		string bought = Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3",
			"UpgradeMenuState.OnApplianceBuyClick 2", "wait 1", "show");
		// Buy index 2 is zero-based and maps to appliance3 in the analytics item and to
		// Appliance_3 on screen; level_01 is the level just bought.
		Assert.Contains("[Swrve] purchase {item=upgrade.pasta_street.equipment.appliance3.level_01, currency=Coin, cost=200, quantity=1}", bought);
		Assert.Contains("MenuHUD/TotalCoins: 800", bought);
		// After one buy the card shows the next level's price, 600 coins plus 3 gems, in place of
		// the 200 just paid.
		Assert.Contains("Appliance_3/ItemInfo/CoinPrice/Coins: 600", bought);
		Assert.Contains("Appliance_3/ItemInfo/GemPrice/Gems: 3", bought);
		// The bought level is saved under a key that ends in the zero-based index.
		Assert.Equal(1, PlayerPrefs.GetInt("applianceUpgradeLevel2"));
		Assert.DoesNotContain("EXCEPTION", bought);

		// An ingredient and a product, on the ingredients tab.
		string tab = Play.Commands("UpgradeMenuState.OnClickUpgradeType 1", "UpgradeMenuState.OnIngredientsBuyClick 0",
			"UpgradeMenuState.OnProductsBuyClick 0", "wait 1", "show");
		// 800 - 150 (Ingredient_1) - 300 (Product_1) = 350.
		Assert.Contains("MenuHUD/TotalCoins: 350", tab);
		Assert.Contains("IngredientsGrid/Ingredient_1/ItemInfo/CoinPrice/Coins: 450", tab);
		Assert.Contains("IngredientsGrid/Product_1/ItemInfo/CoinPrice/Coins: 900", tab);
		Assert.Equal(1, PlayerPrefs.GetInt("ingredientUpgradeLevel0"));
		Assert.Equal(1, PlayerPrefs.GetInt("productUpgradeLevel0"));
		Assert.DoesNotContain("EXCEPTION", tab);

		// Level 2 wants 600 coins and 3 gems; 350 coins are left.
		string shortOfCoins = Play.Commands("UpgradeMenuState.OnClickUpgradeType 0", "UpgradeMenuState.OnApplianceBuyClick 2", "wait 1", "show");
		Assert.Contains("TextPopUp/PopupText: Not enough coins", shortOfCoins);
		Assert.Equal(350, GameManager.TC);
		Assert.Equal(1, PlayerPrefs.GetInt("applianceUpgradeLevel2"));
	}

	[Fact]
	public void TheGameConfigSetsTheProductXPTableAndTheDishBurnTime()
	{
		// The profile is reset before the splash boot, without the ToTheCity path.
		Play.Fresh();
		// The splash loads the config only while none is held: an earlier test's stays in the statics.
		Global.gameData = null;
		Products.mainBeverageXP = 0;
		Products.SpecialItem2_XP = 0;
		Global.dishBurnTime = 0;
		string splash;
		try
		{
			// The boot and the asserts sit inside try so that finally always puts the burn time
			// back at 10 for later tests, even when an assert fails or the boot throws.
			Player.Boot("Splash");
			splash = Play.Commands("wait 5");
			Assert.Equal(2, Products.mainBeverageXP);
			Assert.Equal(5, Products.SpecialItem2_XP);
			Assert.Equal(10, Global.dishBurnTime);
		}
		finally { Global.dishBurnTime = 10; }
		// This check runs after finally, so it needs splash to have been assigned inside the try.
		Assert.DoesNotContain("EXCEPTION", splash);
	}

	[Fact]
	public void TheFirstVisitTutorialWaitsForTheThirdAppliance()
	{
		// The onboarding flag is left false here, so the first-visit tutorial runs on the kitchen
		// screen.
		ToTheCity(() => GameManager.TC = 1000);

		// While the tutorial waits, the tab switch, the back key and a buy of appliance index 0
		// are all ignored: the appliances grid stays, the state stays and no coins are spent.
		string tutorial = Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3",
			"UpgradeMenuState.OnClickUpgradeType 1", "key Escape", "UpgradeMenuState.OnApplianceBuyClick 0", "show");
		Assert.Contains("UpgradeTutorialCard/ItemInfo/CoinPrice/Coins: 200", tutorial);
		Assert.Contains("state: UpgradeMenuState", tutorial);
		Assert.DoesNotContain("IngredientsGrid/", tutorial);
		// The tutorial card shows a 200-coin price, yet 1000 coins remain, which proves that the
		// index-0 buy did nothing.
		Assert.Equal(1000, GameManager.TC);

		// Only index 2, the third appliance, completes the tutorial: 1000 - 200 = 800, the ftue
		// topic subscription is sent and the onboarding stops playing.
		string done = Play.Commands("UpgradeMenuState.OnApplianceBuyClick 2", "wait 1", "show");
		Assert.Contains("[Topics] subscribe ftue_complete_players", done);
		Assert.Contains("MenuHUD/TotalCoins: 800", done);
		Assert.True(Global.isUpgradeScreenOnBoardingDone);
		Assert.False(OnBoarding.instance.onBoardingPlaying);
	}

	[Fact]
	public void TheExteriorScreenSelectsAnItemOpensItsInfoAndLeavesOnBack()
	{
		// Only the exterior onboarding flag is set, because this screen checks a different flag
		// from the kitchen.
		ToTheCity(() => Global.isExteriorUpgradeOnBoardingDone = true);

		string screen = Play.Commands("CitySelectionState.LoadExteriorUpgradeScreen", "wait 3",
			"click ExteriorItem_1/Item", "show");
		Assert.Contains("state: ExteriorUpgradeState", screen);
		Assert.Contains("ExteriorItems/ExteriorItem_1/Name: Speakers", screen);
		Assert.Contains("ExteriorItems/ExteriorItem_1/Upgrad_Button/Coins: 500", screen);

		string info = Play.Commands("click ExteriorItem_1/Help_Button", "wait 1", "show");
		Assert.Contains("ExteriorInfoPopUp/Content/InfoBuyButton/Coins: 500", info);

		// Closing the info popup keeps the selection: the item's name is still shown.
		string closed = Play.Commands("click InfoCloseButton", "show");
		Assert.DoesNotContain("ExteriorInfoPopUp/", closed);
		Assert.Contains("ExteriorItem_1/Name: Speakers", closed);
		// With a slot selected, the back key only drops the selection.
		string deselected = Play.Commands("click ExteriorItem_1/Item", "key Escape", "show");
		Assert.Contains("state: ExteriorUpgradeState", deselected);
		Assert.DoesNotContain("ExteriorItem_1/Name: Speakers", deselected);
		// The next press leaves (a starter pack offer that opened with the screen closes first).
		string back = Play.Commands("key Escape", "wait 3", "show");
		// A second Escape is sent only while the state is still ExteriorUpgradeState, so the test
		// passes whether or not the starter pack offer opened.
		if (back.Contains("state: ExteriorUpgradeState")) back = Play.Commands("key Escape", "wait 3", "show");
		Assert.Contains("state: LevelSelectionState", back);
		Assert.DoesNotContain("ExteriorUpgradeScreen/", back);
		Assert.DoesNotContain("EXCEPTION", screen + info + closed + deselected + back);
	}

	[Fact]
	public void AnExteriorItemInstallsOverTimeOrAtOnceForGems()
	{
		// 3000 coins and 20 gems cover the 500-coin buy and the 2-gem speed-up, with totals of
		// 2500 and 18 afterwards.
		ToTheCity(() => { Global.isExteriorUpgradeOnBoardingDone = true; GameManager.TC = 3000; GameManager.TG = 20; });

		string bought = Play.Commands("CitySelectionState.LoadExteriorUpgradeScreen", "wait 3",
			"click ExteriorItem_1/Item", "click ExteriorItem_1/Upgrad_Button", "wait 1", "show");
		Assert.Contains("MenuHUD/TotalCoins: 2500", bought);
		// Only a prefix of the countdown is matched, so the last seconds digit can tick during the
		// waits.
		Assert.Contains("ExteriorItem_1/Timer/InstallTimer: 00:04:5", bought);
		Assert.Contains("ExteriorItem_1/Timer_Button/Gems: 2", bought);

		string instant = Play.Commands("click ExteriorItem_1/Timer_Button", "wait 1", "show");
		// Paying 2 gems finishes the install at once: 20 - 2 = 18, and the card moves on to the
		// next level's 1500-coin price.
		Assert.Contains("[Swrve] purchase {item=upgrade.pasta_street.external.speed_up.speakers.level_01, currency=Gem, cost=2, quantity=1}", instant);
		Assert.Contains("MenuHUD/TotalGems: 18", instant);
		Assert.Contains("ExteriorItem_1/Upgrad_Button/Coins: 1500", instant);
		// Index 0 of the city table and index 0 of its items match ExteriorItem_1, the speakers,
		// now at level 1.
		Assert.Equal(1, UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeLevel);

		string next = Play.Commands("click ExteriorNextButton", "wait 3", "show");
		Assert.Contains("state: LevelSelectionState", next);

		// The speakers are counted when the next scene's screen wakes: in the level.
		Assert.Equal(0, Global.totalNooFSpeakersOwned);
		// The daily quest popup is opened and closed on the way, before Level_1 is clicked.
		string level = Play.Commands("click DailyQuestButton", "click QuestCloseButton", "click Level_1/LevelButton", "wait 2",
			"show");
		Assert.Contains("state: InGameState", level);
		Assert.Equal(1, Global.totalNooFSpeakersOwned);
		Assert.DoesNotContain("EXCEPTION", bought + instant + next + level);
	}

	[Fact]
	public void TooFewCoinsForAnExteriorItemOfferTheStore()
	{
		// 100 coins fall short of the 500-coin speakers, so the buy is refused and the total stays
		// at 100.
		ToTheCity(() => { Global.isExteriorUpgradeOnBoardingDone = true; GameManager.TC = 100; });

		string shortOfCoins = Play.Commands("CitySelectionState.LoadExteriorUpgradeScreen", "wait 3",
			"click ExteriorItem_1/Item", "click ExteriorItem_1/Upgrad_Button", "wait 1", "show");
		Assert.Contains("TextPopUp/PopupText: Not enough coins", shortOfCoins);
		Assert.Equal(100, GameManager.TC);

		// The OK button of this shortfall popup leads to the store state.
		string store = Play.Commands("click ExteriorStoreOkButton", "wait 3", "show");
		Assert.Contains("state: StoreMenuState", store);
		Assert.DoesNotContain("EXCEPTION", shortOfCoins + store);
	}

	[Fact]
	public void TheCheesecakeUnlocksAndIsRefilledForGemsFromTheMenu()
	{
		// 20 gems cover the 10-gem cheesecake unlock, which leaves 10 for the refill step.
		ToTheCity(() => { Global.isUpgradeScreenOnBoardingDone = true; GameManager.TG = 20; });

		string unlocked = Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3",
			"UpgradeMenuState.UnlockSpecialItems 5", "wait 1", "show");
		Assert.Contains("[Swrve] purchase {item=special_item.pasta_street.cheese_cake.outside_gameplay, currency=Gem, cost=10,", unlocked);
		// Unlocking also fills the count to the maximum and queues the hint that the cheesecake
		// can be served.
		Assert.Equal(UpgradeManager.maxSI2, Global.SI_2_Count);
		Assert.Equal(InGameBoardingIDs.youCanServeCheeseCakeUI, OnBoarding.instance.currentBoardingID);

		// The message is tapped away; the cheesecakes run out.
		Global.SI_2_Count = 0;
		string refilled = Play.Commands("OnBoarding.HideInGameOnBoarding youCanServeCheeseCakeUI",
			"UpgradeMenuState.RefillSpecialItem2", "wait 1", "show");
		Assert.Equal(UpgradeManager.maxSI2, Global.SI_2_Count);
		// 20 - 10 for the unlock leaves 10 gems, and the first refill takes refillCostSI2[0] from
		// that.
		Assert.Equal(10 - UpgradeManager.refillCostSI2[0], GameManager.TG);
		Assert.True(PlayerPrefsX.GetBool("refilledOnceSI2"));

		// Out again, with no gems left for it.
		Global.SI_2_Count = 0;
		// With 0 gems the refill is refused: the count stays at 0 and the shortfall popup appears.
		GameManager.TG = 0;
		string shortOfGems = Play.Commands("UpgradeMenuState.RefillSpecialItem2", "wait 1", "show");
		Assert.Contains("TextPopUp/PopupText: Not enough gems", shortOfGems);
		Assert.Equal(0, Global.SI_2_Count);
		Assert.DoesNotContain("EXCEPTION", unlocked + refilled + shortOfGems);
	}

	[Fact]
	public void TheCheesecakeIsRefilledForGemsFromTheRefillPopupInALevel()
	{
		// The profile starts with the cheesecake unlocked and empty, so the first tap on the tray
		// in the level finds none.
		ToTheCity(() => { Global.isUpgradeScreenOnBoardingDone = true; GameManager.TG = 10; Global.IsSpecialItem_2_Unlocked = 1; Global.SI_2_Count = 0; });
		string level = Play.Commands("click StatPlayButton", "wait 2", "click DailyQuestButton", "click QuestCloseButton",
			"click Level_1/LevelButton", "wait 5", "show");
		Assert.Contains("state: InGameState", level);

		// The cheesecakes ran out: the tray's tap shows the hint, holding the game, and the refill popup.
		string popup = Play.Commands("click SpecialItem2", "show");
		Assert.Contains("RefillPopup/RefillButton/GemCost: 2", popup);
		Assert.Equal(InGameBoardingIDs.ranOutOfCheeseCakes, OnBoarding.instance.currentBoardingID);
		// A time scale of 0 is how the hint holds the game.
		Assert.Equal(0f, Time.timeScale);

		string refilled = Play.Commands("click RefillButton", "wait 1", "show");
		Assert.Contains("[Swrve] purchase {item=special_item.pasta_street.cheese_cake.during_gameplay, currency=Gem, cost=2, quantity=1}", refilled);
		// 10 - 2 = 8 gems after the in-level refill.
		Assert.Contains("MenuHUD/TotalGems: 8", refilled);
		Assert.DoesNotContain("RefillPopup/", refilled);
		Assert.Equal(UpgradeManager.maxSI2, Global.SI_2_Count);
		// The refill also completes the ran-out onboarding, hides it and sets the time scale back
		// to 1, all checked in one assert.
		Assert.True(Global.isRanOutOfCheeseOnBoardingDone && !OnBoarding.instance.onBoardingPlaying && Time.timeScale == 1f);
		// The next cheesecake is taken in hand.
		refilled += Play.Commands("click SpecialItem2");
		Assert.Equal(Products.SpecialItem2, KitchenManager.specialItemInHand);
		Assert.DoesNotContain("EXCEPTION", level + popup + refilled);
	}

	[Fact]
	public void TheAutoCookerOfferCountsDownIsBoughtForGemsAndToggles()
	{
		ToTheCity(() =>
		{
			Global.isUpgradeScreenOnBoardingDone = true;
			GameManager.TG = 20;
			// The first 17 levels of Pasta Street have stars.
			for (int i = 0; i < 17; i++) Global.starsAchievedPerLevel[i] = 3;
			Global.SaveStarsAchievedPerLevel();
		});

		string offer = Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3", "show");
		// 2d:23h:59m is just under 72 hours, so the countdown has only just started.
		Assert.Contains("AutoCookerUnlockInfoPopup/Timer/TimeLeft: 2d:23h:59m", offer);
		Assert.Contains("AppliancesGrid/AutoCooker/AutoCookerUnlockButton/GemCost: 15", offer);

		string bought = Play.Commands("click AutoCookerInfoCloseButton", "click AutoCookerUnlockButton", "wait 1", "show");
		Assert.Contains("[Swrve] purchase {item=upgrade.pasta_street.auto_cooker, currency=Gem, cost=15, quantity=1}", bought);
		// 20 - 15 = 5 gems after the unlock, and the cooker starts switched ON.
		Assert.Contains("MenuHUD/TotalGems: 5", bought);
		Assert.Contains("AutoCooker/AutoCookerToggleButton/On: ON", bought);
		Assert.DoesNotContain("AutoCookerUnlockInfoPopup/", bought);

		// One tap on the toggle turns the cooker OFF and clears the pasta enabled flag.
		string off = Play.Commands("click AutoCookerToggleButton", "wait 1", "show");
		Assert.Contains("AutoCooker/AutoCookerToggleButton/Off: OFF", off);
		Assert.False(Global.isAutoCookerEnabledForPasta);
		Assert.DoesNotContain("EXCEPTION", offer + bought + off);
	}

	[Fact]
	public void TheAutoCookerOfferEndsAfter72Hours()
	{
		ToTheCity(() =>
		{
			Global.isUpgradeScreenOnBoardingDone = true;
			for (int i = 0; i < 17; i++) Global.starsAchievedPerLevel[i] = 3;
			Global.SaveStarsAchievedPerLevel();
			Global.isAutoCookerUnlockedForPasta = true;
			// The saved start is 73 hours back, one hour past the 72-hour offer, so on load the
			// screen removes the cooker, clears the unlock flag and marks the timer ended.
			PlayerPrefs.SetString("startDateAutoCookerTimer", DateTime.Now.AddHours(-73).ToString());
		});

		string ended = Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3", "show");
		Assert.DoesNotContain("AutoCooker/", ended);
		Assert.False(Global.isAutoCookerUnlockedForPasta);
		Assert.True(Global.isAutoCookerPurchasedTimerEnd);
		Assert.DoesNotContain("EXCEPTION", ended);
	}

	[Fact]
	public void TheExteriorTutorialToursTheStreetAndBuysTheFirstItem()
	{
		ToTheCity(() => GameManager.TC = 1000);

		// A tap on an item and the back key do nothing while the intro prompt is up.
		string intro = Play.Commands("CitySelectionState.LoadExteriorUpgradeScreen", "wait 2",
			"click ExteriorItem_1/Item", "key Escape", "wait 1", "show");
		Assert.Contains("state: ExteriorUpgradeState", intro);
		Assert.DoesNotContain("ExteriorItem_1/Name: Speakers", intro);
		Assert.Equal(InGameBoardingIDs.buyExteriorUpgrades, OnBoarding.instance.currentBoardingID);

		string tour = Play.Commands("click ExteriorTutorialOkButton", "wait 5", "click ExteriorTutorialSelectButton", "wait 1", "show");
		Assert.Contains("ExteriorTutorial/ExteriorTutorialItem/Upgrad_Button/Coins: 500", tour);
		Assert.Equal(InGameBoardingIDs.purchaseExteriorItem, OnBoarding.instance.currentBoardingID);

		string bought = Play.Commands("click ExteriorTutorialItem/Upgrad_Button", "wait 1", "show");
		Assert.Contains("MenuHUD/TotalCoins: 500", bought);
		Assert.Contains("ExteriorTutorialItem/Timer_Button/Gems: 2", bought);
		Assert.True(Global.isExteriorUpgradeOnBoardingDone);
		Assert.DoesNotContain("EXCEPTION", intro + tour + bought);
	}

	// Installs after a restart, the XP counter, the shortfall's buttons, special item
	// prices, every city's auto-cooker and the items each city has.
	[Fact]
	public void AnInstallBoughtBeforeARestartCountsDownOnTheExteriorScreen()
	{
		string boot = ToTheCity(() =>
		{
			Global.isExteriorUpgradeOnBoardingDone = true;
			// The started flag and the start date saved under keys for city 0, item 0 stand for an
			// install that began ten seconds before this boot.
			PlayerPrefs.SetInt("exteriorUpgrade0_0_started", 1);
			PlayerPrefs.SetString("exteriorUpgrade0_0_startDate", DateTime.Now.AddSeconds(-10).ToString());
		});
		string screen = Play.Commands("CitySelectionState.LoadExteriorUpgradeScreen", "wait 3", "show");
		// Ten seconds have already passed, so the countdown reads 00:04:4x, one tens digit below
		// the fresh install in AnExteriorItemInstallsOverTimeOrAtOnceForGems.
		Assert.Contains("ExteriorItem_1/Timer/InstallTimer: 00:04:4", screen);
		Assert.DoesNotContain("EXCEPTION", boot + screen);
	}

	[Fact]
	public void TheHUDShowsTheXPOfABuyOnceItsIconsLand()
	{
		ToTheCity(() => { Global.isUpgradeScreenOnBoardingDone = true; GameManager.TC = 1000; });
		string bought = Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3",
			"UpgradeMenuState.OnApplianceBuyClick 2", "wait 2", "show");
		Assert.Equal(5, PlayerExperience.PX);
		// Buying appliance index 2 gives 5 XP, and the HUD shows it against 100.
		Assert.Contains("MenuHUD/PlayerXP: 5/100", bought);
	}

	[Fact]
	public void AKitchenShortfallsOkClosesThePopupAndItsStoreButtonOpensTheStore()
	{
		// With 0 coins every appliance buy fails, which makes the shortfall popup appear each
		// time.
		ToTheCity(() => { Global.isUpgradeScreenOnBoardingDone = true; GameManager.TC = 0; });
		string closed = Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3",
			"UpgradeMenuState.OnApplianceBuyClick 2", "click TextPopUpOkButton1", "show");
		Assert.DoesNotContain("PopupText: Not enough coins", closed);

		// The buy is repeated to bring the popup back, and its store button then moves to the
		// store state.
		string store = Play.Commands("UpgradeMenuState.OnApplianceBuyClick 2", "click UpgradeStoreOkButton", "wait 3", "show");
		Assert.Contains("state: StoreMenuState", store);
		Assert.DoesNotContain("EXCEPTION", closed + store);
	}

	[Fact]
	public void ASpecialItemIsRefusedWhenShortOfItsGemPrice()
	{
		// 9 gems are one short of the 10-gem unlock, so the item stays locked and the gems are
		// untouched.
		ToTheCity(() => { Global.isUpgradeScreenOnBoardingDone = true; GameManager.TG = 9; });
		string shortOfGems = Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3",
			"UpgradeMenuState.UnlockSpecialItems 5", "wait 1", "show");
		Assert.Contains("TextPopUp/PopupText: Not enough gems", shortOfGems);
		Assert.Equal(0, Global.IsSpecialItem_2_Unlocked);
		Assert.Equal(9, GameManager.TG);
	}

	[Fact]
	public void TexMexShowsItsAutoCookerOfferWhichIsBoughtForGemsAndToggles()
	{
		ToTheCity(() =>
		{
			Global.isUpgradeScreenOnBoardingDone = true;
			GameManager.TG = 40;
			// With the CUL2 flag set, City_3 can be entered from the map.
			PlayerPrefsX.SetBool("CUL2", true);
			// 21 levels of Tex-Mex (levels 80-119 of the flat array) have stars.
			for (int i = 80; i < 101; i++) Global.starsAchievedPerLevel[i] = 3;
			Global.SaveStarsAchievedPerLevel();
		});
		// The stat screen is closed first, and City_3 is entered instead of the default city.
		string offer = Play.Commands("click StatCloseButton", "click City_3/Unlocked/Signboard/Frame/Play", "wait 2",
			"CitySelectionState.LoadInteriorUpgradeScreen", "wait 3", "show");
		Assert.Contains("AutoCookerUnlockInfoPopupTexMex/Timer/TimeLeft: 2d:23h:59m", offer);
		Assert.Contains("AutoCookerTexMex/AutoCookerUnlockButton/GemCost: 30", offer);

		string bought = Play.Commands("click AutoCookerUnlockInfoPopupTexMex/AutoCookerInfoCloseButton",
			"click AutoCookerTexMex/AutoCookerUnlockButton", "wait 1", "click AutoCookerTexMex/AutoCookerToggleButton", "wait 1", "show");
		// 40 - 30 = 10 gems after the Tex-Mex cooker, whose price is double the pasta one.
		Assert.Contains("MenuHUD/TotalGems: 10", bought);
		Assert.Contains("AutoCookerTexMex/AutoCookerToggleButton/Off: OFF", bought);
		Assert.DoesNotContain("AutoCookerUnlockInfoPopupTexMex/", bought);
		Assert.DoesNotContain("EXCEPTION", offer + bought);
	}

	[Fact]
	public void EachCityShowsOnlyTheItemsItsLockCodeNames()
	{
		// The CUL1 flag lets the test reach City_2 later without another boot.
		ToTheCity(() => { Global.isUpgradeScreenOnBoardingDone = true; PlayerPrefsX.SetBool("CUL1", true); });
		string pasta = Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3", "show",
			"UpgradeMenuState.OnClickUpgradeType 1", "show");
		Assert.Contains("AppliancesGrid/Appliance_3/", pasta);
		Assert.DoesNotContain("Appliance_8/", pasta);
		Assert.Contains("IngredientsGrid/Product_1/", pasta);
		Assert.DoesNotContain("Product_3/", pasta);
		Assert.DoesNotContain("Product_5/", pasta);

		// changeState returns to city selection without a new boot, so the profile and the statics
		// carry over.
		string pizza = Play.Commands("MenuSystem.changeState CitySelectionState false", "wait 3", "click City_2/Unlocked/Signboard/Frame/Play", "wait 2",
			"CitySelectionState.LoadInteriorUpgradeScreen", "wait 3", "show");
		Assert.Contains("AppliancesGrid/Appliance_4/", pizza);
		Assert.DoesNotContain("Appliance_5/", pizza);
		// City index 1's item table holds 10 entries.
		Assert.Equal(10, UpgradeManager.exteriorUpgradePerCity[1].interiorUpgrade.Length);
		Assert.DoesNotContain("EXCEPTION", pasta + pizza);
	}
}
