/*
 * Tests drive the running game through Play: StartLevel and StartCityLevel build a returning
 * player's profile, clear static bundle state, then click from the city's signboard through the
 * stat screen and daily quest to a level, returning the text of the final "show" dump. Each test
 * keeps sending commands from wherever the game stands and asserts on the returned dumps and on
 * static game fields (Global, GameManager, the kitchen managers). Outputs are concatenated so one
 * "EXCEPTION" or "ERROR" check covers every step. Statics outlive a test, so some tests reset the
 * flags they set.
 */
using System;
using StandIn;
using UnityEngine;
using Xunit;

// A level played from the start, its payout, the pause menu and the result buttons.
public class LevelTests
{
	// A returning player (demo level and welcome done, the given levels of the pasta city starred)
	// who logs in as a guest and opens level levelNo of the pasta city.
	static string StartLevel(int levelNo, params int[] starredLevels)
	{
		// Level numbers are 1-based and the star keys 0-based: starring level 4 writes
		// "starsAchievedPerLevel3", the slot later read as Global.starsAchievedPerLevel[3].
		return StartCityLevel(1, levelNo, () =>
		{
			// With no starred levels given the loop writes nothing.
			foreach (int level in starredLevels)
				PlayerPrefs.SetInt("starsAchievedPerLevel" + (level - 1), Global.Shuffle(3));
		});
	}

	// Level levelNo of city cityNo (unlocked, setup run on the fresh profile) for a returning player, typed from the splash.
	internal static string StartCityLevel(int cityNo, int levelNo, Action setup = null)
	{
		// The setup lambda runs on the fresh profile. The returned string is the login output
		// followed by the dumps of the clicks below.
		return Play.ReturningPlayer(() =>
		{
			// The details are loaded first so that the save below writes them back with the unlock
			// and the setup's changes.
			Global.LoadCityDetails();
			// cityNo is 1-based: city 5 sets citiesUnlocked[4].
			Global.citiesUnlocked[cityNo - 1] = true;
			// A null setup is skipped, so callers such as StartSandwichLevel pass only city and
			// level.
			if (setup != null) setup();
			Global.SaveCityDetails();
			// A new process holds no city bundle and no download under way: a bundle or a download flag
			// kept from an earlier player skips the download that marks the city downloaded, and the
			// stat screen waits for it forever.
			Array.Clear(Game.myBundle, 0, Game.myBundle.Length);
			Array.Clear(Game.isLoaded, 0, Game.isLoaded.Length);
			Array.Clear(Game.isCoroutineRunning, 0, Game.isCoroutineRunning.Length);
			Game.isLoadCityImagesRunning = false;
			Game.makeReturn = false;
		}) + Play.Commands("click City_" + cityNo + "/Unlocked/Signboard/Frame/Play", "wait 1",
			"click StatPlayButton", "wait 2", "click DailyQuestButton", "click QuestCloseButton", "click Level_" + levelNo + "/LevelButton", "wait 2", "show");
	}

	/// <summary>
	/// City 5, level 1: the level the grill tests play, whose start dump shows scene City5.
	/// </summary>
	static string StartSandwichLevel() { return StartCityLevel(5, 1); }

	[Fact]
	public void ALevelCountsDownBringsItsCustomersAndFailsWhenNoneIsServed()
	{
		// No level starred: only level 1 is open.
		string start = StartLevel(1);
		Assert.Contains("scene: City1", start);
		Assert.Contains("state: InGameState", start);
		// The clock may have run a few seconds during the start's waits, so 01:20 to 01:30 is
		// accepted; the trailing \n keeps a longer value from matching.
		Assert.Matches(@"InGameHUD/Timer: 01:(2\d|30)\n", start);
		Assert.Contains("InGameHUD/CustomersLeft: 4", start);
		Assert.DoesNotContain("SpecialOrder", start);

		string later = Play.Commands("wait 10", "show");
		// Ten seconds later the clock sits between 01:10 and 01:20, and one customer has left the
		// count.
		Assert.Matches(@"InGameHUD/Timer: 01:(1\d|20)\n", later);
		Assert.Contains("InGameHUD/CustomersLeft: 3", later);

		// Ninety seconds is more than the at most 80 left, so the level ends with nobody served.
		string end = Play.Commands("wait 90", "show");
		Assert.Contains("state: LevelResultState", end);
		Assert.Contains("ResultScreen/Ribbon/LevelStatus: Level failed", end);
		Assert.Contains("ResultScreen/TotalEarnings/TotalBalance: 0", end);

		string home = Play.Commands("click HomeButton", "wait 3", "show");
		Assert.Contains("scene: MainMenu", home);
		Assert.Contains("state: CitySelectionState", home);
		// All four dumps are joined so a single check covers every step.
		Assert.DoesNotContain("EXCEPTION", start + later + end + home);
	}

	[Fact]
	public void CoinsLeftOnTheCounterArePaidWithTheBonusOfABonusLevel()
	{
		// Levels 1 to 3 starred leave level 4 open.
		string start = StartLevel(4, 1, 2, 3);
		Assert.Contains("scene: City1", start);
		// The fresh profile starts with no coins.
		Assert.Equal(0, GameManager.TC);
		// Three customers served (65 coins each, and their tips), their coins left on the counter.
		string served = Play.Serve(0, 1, 2);
		// Each customer pays 65 plus a tip. With tips of 10, earned is 205.
		int earned = 3 * 65 + Global.tipEarnedInCurrentLevel;

		string end = Play.Commands("wait 100", "show");
		// Against the targets 180/270/360 that lights one star; level 4 is the city's first bonus
		// level (200 coins).
		Assert.Contains("state: LevelResultState", end);
		// coins_earned includes the 200 bonus: with earned 205 it reads 405.
		Assert.Contains("content.level.won {location_name=Pasta Street, location_id=1, level_number=4, mode=campaign, stars_earned=1, coins_earned=" + (earned + 200) + "}", end);
		Assert.Contains("ResultScreen/Ribbon/LevelStatus: Level 4 Completed", end);
		// The score is 3 × 65 = 195, without tips or bonus.
		Assert.Contains("ResultScreen/Earning/Score: 195", end);
		Assert.Contains("ResultScreen/Bonus/BonusAmount: 200", end);
		Assert.Contains("ResultScreen/TotalEarnings/TotalBalance: " + (earned + 200), end);
		Assert.Contains("MenuHUD/TotalCoins: " + (earned + 200), end);
		// The payout reaches the wallet total as well as the HUD.
		Assert.Equal(earned + 200, GameManager.TC);
		// Index 3 is level 4.
		Assert.Equal(1, Global.starsAchievedPerLevel[3]);
		Assert.DoesNotContain("EXCEPTION", start + served + end);
	}

	[Fact]
	public void ALevelOfACityWithALevelStarredPastItsLastBonusLevelEndsOnItsResult()
	{
		// Levels 1 to 37 starred: the bonus walk goes past level 36, the last bonus level.
		int[] starred = new int[37];
		// starred holds 1 to 37.
		for (int i = 0; i < starred.Length; i++) starred[i] = i + 1;
		// The start's output is not needed here, only that the level runs.
		StartLevel(1, starred);

		// Nobody is served, so the level fails; the test only needs the result state reached
		// without an exception.
		string end = Play.Commands("wait 100", "show");
		Assert.Contains("state: LevelResultState", end);
		Assert.Contains("ResultScreen/Ribbon/LevelStatus: Level failed", end);
		Assert.DoesNotContain("EXCEPTION", end);
	}

	[Fact]
	public void PauseStopsTheClockAndItsButtonsResumeRestartOnceAndQuit()
	{
		StartLevel(1);
		// Two dumps three seconds apart while paused.
		string paused = Play.Commands("click PauseButton", "show", "wait 3", "show");
		Assert.Contains("state: PauseMenuState", paused);
		// One timer line from each dump; equal lines mean the clock held still.
		string[] timers = Array.FindAll(paused.Split('\n'), l => l.Contains("InGameHUD/Timer: "));
		Assert.Equal(timers[0], timers[1]);

		// Escape on the pause menu goes back to the game.
		string back = Play.Commands("key Escape", "show");
		Assert.Contains("state: InGameState", back);
		// Back from settings returns to the pause menu, whose Resume then resumes.
		string settings = Play.Commands("click PauseButton", "click SettingsButton", "key Escape", "show");
		Assert.Contains("state: PauseMenuState", settings);
		string resumed = Play.Commands("click ResumeButton", "show");
		Assert.DoesNotContain("state: PauseMenuState", resumed);
		// Resume must also log no error.
		Assert.DoesNotContain("ERROR", resumed);

		// With the achievement and mission tutorials done, the pause shows the quest panel: a new
		// day's quests open the quest list there, and back closes it before the pause.
		PlayerPrefsX.SetBool("isAchievementOnBoardingDone", true);
		PlayerPrefsX.SetBool("isMissionOnBoardingDone", true);
		// A past quest date makes SetQuestDataOnGameStart treat this as a new day.
		Play.Commands("click PauseButton", "PlayerPrefs.SetString DailyQuestDate 2000-01-01", "DailyQuestManager.SetQuestDataOnGameStart");
		Assert.True(DailyQuestUIHandler.Instance.isUIActive);
		string quests = Play.Commands("key Escape", "show");
		Assert.False(DailyQuestUIHandler.Instance.isUIActive);
		Assert.Contains("state: PauseMenuState", quests);
		// A second Escape, with the quest list closed, leaves the pause.
		Assert.Contains("state: InGameState", Play.Commands("key Escape", "show"));

		string restart = Play.Commands("click PauseButton", "click RestartButton", "wait 3", "show");
		// Restarting logs the abandoned event for the left level before the new one starts.
		Assert.Contains("[Swrve] content.level.abandoned {location_name=Pasta Street, location_id=1, level_number=1, mode=campaign}", restart);
		Assert.Contains("state: InGameState", restart);
		// The restarted clock is accepted anywhere from 01:20 to 01:39.
		Assert.Matches(@"InGameHUD/Timer: 01:(2\d|3\d)\n", restart);
		// The restarted level's clock runs.
		string[] restarted = Array.FindAll((restart + Play.Commands("wait 3", "show")).Split('\n'), l => l.Contains("InGameHUD/Timer: "));
		Assert.NotEqual(restarted[0], restarted[1]);

		// Quit, like Home on the result screen, lands on the city selection state.
		string quit = Play.Commands("click PauseButton", "click QuitButton", "wait 3", "show");
		Assert.Contains("scene: MainMenu", quit);
		Assert.Contains("state: CitySelectionState", quit);
		Assert.DoesNotContain("EXCEPTION", paused + back + settings + resumed + restart + quit);
	}

	[Fact]
	public void GoToMenuLeavesTheLevelForTheMainMenu()
	{
		StartLevel(1);
		// GoToMenu is called directly. Unlike Quit and Home it ends on MainMenuState.
		string menu = Play.Commands("GameManager.GoToMenu", "wait 3", "show");
		Assert.Contains("scene: MainMenu", menu);
		Assert.Contains("state: MainMenuState", menu);
		Assert.DoesNotContain("EXCEPTION", menu);
	}

	[Fact]
	public void TheResultScreensButtonsShowTheBonusInfoRetryAndGoOnToTheLevelMap()
	{
		StartLevel(1);
		// Ninety seconds ends the level unserved, so the result screen and its help button are up.
		string info = Play.Commands("wait 90", "click BonusHelpButton", "show");
		Assert.Contains("ResultScreen/Bonus/BonusInfoPopup/Text: Earn a reward every 5 levels", info);
		string closed = Play.Commands("key Escape", "show");
		Assert.Contains("state: LevelResultState", closed);
		Assert.DoesNotContain("BonusInfoPopup", closed);
		// A failed level pays nothing into the wallet.
		Assert.Contains("MenuHUD/TotalCoins: 0", closed);

		// Retry reloads the same city level.
		string retry = Play.Commands("click RetryButton", "wait 3", "show");
		Assert.Contains("scene: City1", retry);
		Assert.Contains("state: InGameState", retry);

		// Next is enabled once the achievement onboarding is done; Escape leaves the same way.
		PlayerPrefsX.SetBool("isAchievementOnBoardingDone", true);
		// 95 seconds lets the retried level run out before Next is pressed.
		string next = Play.Commands("wait 95", "click NextButton", "wait 3", "show");
		Assert.Contains("state: LevelSelectionState", next);
		Assert.Contains("LevelGrid/Level_1/LevelButton/LevelNumber: 1", next);
		Assert.DoesNotContain("EXCEPTION", info + closed + retry + next);
	}

	[Fact]
	public void ARawSauceOnAPanCooksAfterThePansPreparationTimeAndBurnsAfterTheBurnTime()
	{
		// Level 16: its customers keep the level going past the burnt minute.
		StartLevel(16, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15);
		// A tomato sauce put raw on the first pan, named as the kitchen names it while it cooks.
		FryingPanDetails pan = KitchenManager.instance.fryingPan[0];
		Transform sauce = pan.transform.GetChild(0);
		// The red sauce's upgrade level picks both the name suffix and the cooked sprite.
		int red = UpgradeManager.ingredientUpgardePerCity[0].ingredientUpgrade[(int)PastaKitchenManager.Ingredients.raw_redSauce].upgradeLevel;
		ApplianceUpgrade pot = UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[(int)PastaKitchenManager.Appliances.Pan];
		// The pan's preparation time is indexed by its own upgrade level.
		float preparation = pot.preprationTime[pot.upgradeLevel];
		// The kitchen reads a dish's state from its name, so naming it "…Cooking" puts it
		// mid-cook.
		sauce.name = "Ingredient1_Raw" + red + "Cooking";
		sauce.GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.redSauceCooked[red];
		Assert.NotNull(sauce.GetComponent<SpriteRenderer>().sprite);
		// A player past the burnt-sauce tutorial (it would hold the pans' clocks) and without the
		// burnt-meal achievement yet.
		Global.isBurnedPastaOnBoardingDone = true;
		Global.leaveBurntMealMoreThanAMinute = false;
		// startNow starts the pan's clock with the dish set up above.
		pan.startNow();

		// Half a second before the preparation time it is still cooking; one more second passes
		// it.
		Play.Commands("wait " + (preparation - 0.5f));
		Assert.Equal("Ingredient1_Raw" + red + "Cooking", sauce.name);
		string cooked = Play.Commands("wait 1");
		Assert.Equal("Ingredient1_Cooked" + red, sauce.name);
		// Once cooked the dish carries the Ingredient1 ID; burnt, its ID is -1.
		Assert.Equal((int)PastaKitchenManager.Ingredients.Ingredient1, sauce.GetComponent<IngredientDetails>().ID);

		// The burn time counts from the moment the dish is cooked.
		string burnt = Play.Commands("wait " + Global.dishBurnTime);
		Assert.Equal("Ingredient1_Burn" + red, sauce.name);
		Assert.Equal(-1, sauce.GetComponent<IngredientDetails>().ID);

		// Left burnt on the pan for a minute (60 ticks a little over a second apart): the custom
		// achievement.
		string minute = Play.Commands("wait 65");
		Assert.True(Global.leaveBurntMealMoreThanAMinute);
		Assert.Contains("[Firebase] achievement_cleared", minute);

		// Thrown away: the pan is empty again.
		string reset = Play.Commands("FryingPanDetails.ResetAfterPuttingInRightPlace", "wait 1");
		// The test does not rely on which pan was reset, only that one pan is now empty.
		FryingPanDetails emptied = Array.Find(KitchenManager.instance.fryingPan, p => p.isEmpty);
		Assert.NotNull(emptied);
		Assert.Equal("Cooking Ingredient", emptied.transform.GetChild(0).name);
		Assert.False(emptied.transform.GetChild(0).gameObject.activeSelf);
		// The flag is static and would carry into later tests.
		Global.isBurnedPastaOnBoardingDone = false;
		Assert.DoesNotContain("EXCEPTION", cooked + burnt + minute + reset);
	}

	[Fact]
	public void ASandwichOnTheGrillGrillsAfterThePreparationTimeAndBurnsAfterTheBurnTime()
	{
		string start = StartSandwichLevel();
		Assert.Contains("scene: City5", start);

		// Bread and cheese on a grill (the key ends with a comma, as the kitchen writes it).
		string grill = Play.Commands("FryingPanDetails.StartSandwichGrill 0,1,");
		// The grill that received the sandwich is the one whose item became active.
		FryingPanDetails pan = Array.Find(SandwichKitchenManager.instance.fryingPan, p => p.item.gameObject.activeSelf);
		Assert.NotNull(pan);
		// Children 0, 6 and 7 are the layers this key shows; child 1 must stay hidden.
		Transform bread = pan.item.GetChild(0), cheese = pan.item.GetChild(6), bottom = pan.item.GetChild(7);
		Assert.True(bread.gameObject.activeSelf && cheese.gameObject.activeSelf && bottom.gameObject.activeSelf);
		Assert.False(pan.item.GetChild(1).gameObject.activeSelf);
		// Index 4 is city 5. The pasta Pan enum value selects the grill's appliance entry.
		ApplianceUpgrade appliance = UpgradeManager.applianceUpgradePerCity[4].applianceUpgrade[(int)PastaKitchenManager.Appliances.Pan];
		float preparation = appliance.preprationTime[appliance.upgradeLevel];
		// Ingredient 0's upgrade level picks which cooked bread sprite is expected.
		int breadLevel = UpgradeManager.ingredientUpgardePerCity[4].ingredientUpgrade[0].upgradeLevel;

		Play.Commands("wait " + (preparation - 0.5f));
		Assert.False(pan.item.GetComponent<ProductManager>().isItemPrepared);
		string grilled = Play.Commands("wait 1");
		Assert.True(pan.item.GetComponent<ProductManager>().isItemPrepared);
		// Assert.Same checks the exact sprite object, not only its name.
		Assert.Same(SandwichKitchenManager.instance.breadSpritesCooked[breadLevel], bread.GetComponent<SpriteRenderer>().sprite);

		string burnt = Play.Commands("wait " + Global.dishBurnTime);
		Assert.False(pan.item.GetComponent<ProductManager>().isItemPrepared);
		// Burnt cheese uses the sprite at index 0 of the burnt set.
		Assert.Same(SandwichKitchenManager.instance.cheeseSpritesBurnt[0], cheese.GetComponent<SpriteRenderer>().sprite);
		Assert.DoesNotContain("EXCEPTION", start + grill + grilled + burnt);
	}

	[Fact]
	public void CheeseOnARostiMeltsAndMakesItReady()
	{
		// City 13, level 1, the rosti kitchen.
		string start = StartCityLevel(13, 1);
		Assert.Contains("scene: City13", start);

		string melt = Play.Commands("FryingPanDetails.MeltCheese");
		// The pan that MeltCheese acted on is the one whose cheese object is showing.
		FryingPanDetails pan = Array.Find(AlpineKitchenManager.instance.fryingPan, p => p.cheese.activeSelf);
		Assert.NotNull(pan);
		Assert.Equal("Cooking Ingredient", pan.transform.GetChild(0).name);

		// Two seconds later the cheese is gone and the rosti is named ready.
		string melted = Play.Commands("wait 2");
		// Index 12 is city 13. The rosti's upgrade level selects its sprite combination.
		int rosti = UpgradeManager.ingredientUpgardePerCity[12].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.Rosti].upgradeLevel;
		Assert.False(pan.cheese.activeSelf);
		Assert.Equal("RostiReady", pan.transform.GetChild(0).name);
		// Entry 2 of that combination is the ready sprite.
		Assert.Same(AlpineKitchenManager.instance.fryingPanRostiCombination[rosti].sprite[2], pan.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
		Assert.DoesNotContain("EXCEPTION", start + melt + melted);
	}

	[Fact]
	public void ASandwichStillCarriedWhenTheLevelEndsIsPutBackShownOnItsGrill()
	{
		string start = StartSandwichLevel();
		Assert.Contains("scene: City5", start);

		// A grilled sandwich of bread and cheese picked up: its layers hidden while it is carried.
		Play.Commands("FryingPanDetails.StartSandwichGrill 0,1,", "wait 10");
		FryingPanDetails pan = Array.Find(SandwichKitchenManager.instance.fryingPan, p => p.item.gameObject.activeSelf);
		Transform bread = pan.item.GetChild(0), cheese = pan.item.GetChild(6);
		// Carrying is set directly: the flag raised and the layers' renderers turned off.
		pan.isIngredientInHand = true;
		bread.GetComponent<SpriteRenderer>().enabled = false;
		cheese.GetComponent<SpriteRenderer>().enabled = false;

		// The level ends with it still in hand: it is put back on its grill, shown again.
		string end = Play.Commands("wait 100", "show");
		Assert.Contains("state: LevelResultState", end);
		Assert.False(pan.isIngredientInHand);
		Assert.True(bread.GetComponent<SpriteRenderer>().enabled);
		Assert.True(cheese.GetComponent<SpriteRenderer>().enabled);
		// Child 1 was never added, so ending the level must not show it.
		Assert.False(pan.item.GetChild(1).GetComponent<SpriteRenderer>().enabled && pan.item.GetChild(1).gameObject.activeSelf);
		Assert.DoesNotContain("EXCEPTION", start + end);
	}

	[Fact]
	public void ATapOnAnIngredientPutsItRawOnAFreePanWhereItCooks()
	{
		StartLevel(1);
		FryingPanDetails[] pans = KitchenManager.instance.fryingPan;
		// White sauce fills the first free pan and red sauce the next; only the first two pans are
		// checked.
		string taps = Play.Commands("click Ingredients/WhiteSauce", "click Ingredients/RedSauce", "click Ingredients/RedSauce");
		// The raw names carry the upgrade level 0 of each sauce.
		Assert.Equal("Ingredient5_Raw0_0Cooking", pans[0].item.name);
		Assert.Equal("Ingredient1_Raw0Cooking", pans[1].item.name);
		Assert.True(pans[0].item.gameObject.activeSelf && !pans[0].isEmpty && pans[0].enabled);

		// Seven seconds is enough for both sauces to cook.
		string cooked = Play.Commands("wait 7");
		Assert.Equal("Ingredient5_Cooked0_0", pans[0].item.name);
		Assert.Equal((int)PastaKitchenManager.Ingredients.Ingredient5, pans[0].item.GetComponent<IngredientDetails>().ID);
		Assert.Equal("Ingredient1_Cooked0", pans[1].item.name);
		Assert.DoesNotContain("EXCEPTION", taps + cooked);
	}

	[Fact]
	public void AServedCustomerLeavesItsCoinsOnTheCounterAndAWrongDishIsRefused()
	{
		StartLevel(1);
		// The first customer orders red sauce: a white one is taken, refused and put back on its pan.
		CustomerDetail first = CustomerHandler.instance.customerDetails[0];
		FryingPanDetails pan = KitchenManager.instance.fryingPan[0];
		// Clicking the cooked white sauce on Pan1 picks it up.
		string wrong = Play.Commands("click Ingredients/WhiteSauce", "wait 7", "click Pan1/Ingredient5_Cooked0_0");
		Assert.True(pan.isIngredientInHand);
		// Customer1 wants red sauce, so the white one is refused.
		wrong += Play.Commands("click Customer1");
		// Refused, it is neither served nor still in hand, and it is back on its pan.
		Assert.False(first.IsServed || pan.isIngredientInHand || pan.isEmpty);

		// Play.Serve(0) serves the order from the red-sauce pan, leaving pan 1 empty.
		string served = Play.Serve(0);
		Assert.True(first.IsServed);
		Assert.Equal(1, Global.noOfCustomersServedInCurrentLevel);
		Assert.True(KitchenManager.instance.fryingPan[1].isEmpty);
		int tip = Global.tipEarnedInCurrentLevel;
		// The tip lands between 1 and 20 coins.
		Assert.InRange(tip, 1, 20);
		CoinValue coin = GameManager.instance.coins[0].GetComponent<CoinValue>();
		Assert.True(coin.gameObject.activeInHierarchy);
		// The coin holds the 53 price plus the tip: a tip of 7 gives 60.
		Assert.Equal(53 + tip, coin.amount);
		// Each served dish gives 2 XP.
		Assert.Equal(2, coin.XP);
		Assert.True(GameObject.Find("Customer1").GetComponent<MoveCustomer>().isGoing);
		Assert.DoesNotContain("EXCEPTION", wrong + served);
	}

	[Fact]
	public void ACustomerOrdersTheUnlockedCheesecakeAndPaysOnceItAndItsDishAreServed()
	{
		// The setup unlocks the cheesecake and fills its stock before the level loads, so
		// Customer1 orders it.
		string start = StartCityLevel(1, 1, () => { Global.IsSpecialItem_2_Unlocked = 1; Global.SI_2_Count = UpgradeManager.maxSI2; });
		Assert.Contains("Street/Customer1/SpecialOrder: Cheese Cake", start);
		CustomerDetail first = CustomerHandler.instance.customerDetails[0];
		string play = Play.Serve(0);
		Assert.True(first.IsServed);
		// With the special order still open, no coin has been left yet.
		Assert.False(GameManager.instance.coins[0].activeInHierarchy);

		play += Play.Commands("click SpecialItem2", "click Customer1", "show");
		Assert.True(first.IsServedSpecialItem);
		// Only the last dump, after its final "scene:", must lack the special order.
		Assert.DoesNotContain("SpecialOrder", play.Substring(play.LastIndexOf("scene:")));
		Assert.Equal(UpgradeManager.maxSI2 - 1, Global.SI_2_Count);
		// The stock child at index maxSI2 - 1 is hidden: with a maximum of 3 that is child 2.
		Assert.False(GameObject.Find("SpecialItem2").transform.GetChild(UpgradeManager.maxSI2 - 1).gameObject.activeSelf);
		CoinValue coin = GameManager.instance.coins[0].GetComponent<CoinValue>();
		// The coin adds the cheesecake's price and XP to the dish's 53 coins and 2 XP.
		Assert.Equal(53 + Global.tipEarnedInCurrentLevel + Products.SpecialItem2_Price, coin.amount);
		Assert.Equal(2 + Products.SpecialItem2_XP, coin.XP);
		Assert.DoesNotContain("EXCEPTION", start + play);
	}

	[Fact]
	public void ServingEveryCustomerAndCollectingTheirCoinsWinsTheLevel()
	{
		StartLevel(1);
		// Experience totals are read before play so that the gains can be compared.
		int px = PlayerExperience.PX, xp = Global.totalXPEarned;
		string play = Play.Serve(0) + Play.Commands("click CoinPlace1/Coin", "show");
		// One customer pays 53 plus the level's tip so far.
		int earned = 53 + Global.tipEarnedInCurrentLevel;
		Assert.Equal(earned, GameManager.coinsCollected);
		Assert.Contains("InGameHUD/Earning: " + earned, play);
		// Collecting the coin adds the 2 XP it holds.
		Assert.Equal(px + 2, PlayerExperience.PX);
		Assert.True(CustomerHandler.instance.customerDetails[0].IsCoinCollected);
		Assert.False(GameManager.instance.coins[0].activeInHierarchy);

		// Serving the other four of the five customers finishes the level's queue.
		play += Play.Serve(1, 2, 3, 4);
		// Five seconds after the last serve the result screen is up.
		string end = Play.Commands("wait 5", "show");
		Assert.Contains("state: LevelResultState", end);
		Assert.Contains("ResultScreen/Ribbon/LevelStatus: Level 1 Completed", end);
		Assert.Contains("ResultScreen/Customers/CustomersServed: 5/5", end);
		// The tip field holds the tips of all five customers.
		Assert.Equal(5 * 53 + Global.tipEarnedInCurrentLevel, GameManager.TC);
		Assert.Equal(xp + 5 * 2, Global.totalXPEarned);
		Assert.Equal(3, Global.starsAchievedPerLevel[0]);
		// Winning level 1 opens level 2 in the first city.
		Assert.Equal(2, Global.latestLevelUnlocked[0]);
		Assert.DoesNotContain("EXCEPTION", play + end);
	}

	[Fact]
	public void TexMexDishesCookOnItsPansAndItsCustomersAreServed()
	{
		string start = StartCityLevel(3, 1);
		Assert.Contains("scene: City3", start);
		// Two Tex-Mex customers served and both coins collected.
		string play = Play.Serve(0, 1) + Play.Commands("click CoinPlace1/Coin", "click CoinPlace2/Coin", "show");
		Assert.Equal(2, Global.noOfCustomersServedInCurrentLevel);
		Assert.Contains("InGameHUD/Earning: " + GameManager.coinsCollected, play);
		// With tips, two customers earn more than twice the base coins per customer.
		Assert.True(GameManager.coinsCollected > 2 * LevelData.coinsPerCustomer);
		Assert.DoesNotContain("EXCEPTION", start + play);
	}

	[Fact]
	public void ABurntDishThrownInTheDustbinEmptiesItsPanWhichCooksAgain()
	{
		StartCityLevel(3, 1);
		FryingPanDetails pan = MaxiconKitchenManager.instance.fryingPan[0];
		// Thirty seconds leaves the quesadilla burnt, and clicking it picks it up.
		string burnt = Play.Commands("click Ingredients/Quesadilla", "wait 30", "click Pan1/Quesadilla_Burnt");
		Assert.True(pan.isIngredientInHand);
		// The dustbin takes the burnt dish and empties its pan.
		string thrown = Play.Commands("click Dustbin");
		Assert.True(pan.isEmpty);
		// Eight seconds cooks a fresh quesadilla on the same pan, and clicking it picks it up
		// again.
		string again = Play.Commands("click Ingredients/Quesadilla", "wait 8", "click Pan1/Quesadilla");
		Assert.Same(pan, CityKitchen.panInHand);
		Assert.DoesNotContain("ERROR", burnt + thrown + again);
	}
}
