using Xunit;

// Tutorial prompts that move on when tapped, the level-up popup, tutorial flags saved with the profile.
// The quest introduction, the first quest's claim and the special items' hints move on when tapped.
public class TutorialTests
{
	[Fact]
	public void AfterTheDemoATapOnTheHintLetsLevel1Start()
	{
		// The demo is done but not the map's welcome onboarding: its hint holds the level taps.
		string held = Play.ReturningPlayer(() => PlayerPrefsX.SetBool("isWelcomingOnBoardingDone", false)) +
			Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
				"click Level_1/LevelButton", "wait 2", "show");
		Assert.Contains("state: LevelSelectionState", held);

		// OnBoarding7 is LevelSelectionTapLevel1: the tap moves it to LevelSelectionTapLevel1Again.
		string started = Play.Commands("click OnBoarding7", "click Level_1/LevelButton", "wait 3", "show");
		Assert.Contains("scene: City1", started);
		Assert.True(Global.isWelcomingOnBoardingDone);
		Assert.DoesNotContain("EXCEPTION", held + started);
	}

	[Fact]
	public void ALevelUpShowsTheNewLevelAndItsButtonClosesItOnceBothMessagesAreTapped()
	{
		Play.ReturningPlayer();
		string up = Play.Commands("PlayerExperience.set_PX 150", "PlayerExperience.IncreaseXPForSourceAndSync",
			"MainMenuState.ShowPlayerLevelUp", "wait 2", "click LevelUpCloseButton", "show");
		Assert.Contains("PlayerLevelUpScreen/LevelText: 2", up);

		// levelUpMsg1 (OnBoarding30) then levelUpMsg2 (OnBoarding31) end the tutorial.
		string closed = Play.Commands("click OnBoarding30", "click OnBoarding31", "click LevelUpCloseButton", "show");
		Assert.DoesNotContain("PlayerLevelUpScreen/", closed);
		Assert.False(Global.isPlayerLevelUp);
		Assert.DoesNotContain("ERROR", up + closed);
	}

	[Fact]
	public void TheQuestTutorialStaysDoneAfterARestartAndTheNewDaysQuestsShow()
	{
		string data = Play.Fresh();
		Play.ReturningPlayer(null, data);
		Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
			"click DailyQuestButton", "click QuestCloseButton", "quit");

		// The next session is on a new day: the level map opens that day's quests by itself.
		Play.ReturningPlayer(() => UnityEngine.PlayerPrefs.SetString("DailyQuestDate", ""), data);
		string again = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2", "show");
		Assert.False(OnBoarding.instance.onBoardingPlaying);
		Assert.Contains("QuestUI/AchievementsProgress: ", again);

		// The flag is the profile's: a new player has not done it.
		Play.Fresh();
		Assert.False(Global.isDailyQuestGeneralOnBoardingDone);
	}

	[Fact]
	public void TheBurntSauceTutorialHoldsTheLevelUntilTheSauceIsInTheDustbin()
	{
		LevelTests.StartCityLevel(1, 1);
		OnBoarding onBoarding = OnBoarding.instance;
		Play.Commands("click Ingredients/RedSauce", "wait 20");
		Assert.True(onBoarding.disableTimer);
		float held = CustomerHandler.instance.time;

		// Back, as a tap on the prompt, shows the dustbin step; the burnt sauce thrown away ends the hold.
		string taps = Play.Commands("wait 5", "key Escape", "wait 0.1");
		Assert.True(onBoarding.inGameOnBoardingObjs[(int)InGameBoardingIDs.dropSauceInDustbinMsg].activeSelf);
		taps += Play.Commands("click Pan1/Ingredient1_Burn0", "click Dustbin", "wait 2");
		Assert.False(onBoarding.disableTimer || onBoarding.onBoardingPlaying);
		Assert.False(onBoarding.inGameOnBoardingObjs[(int)InGameBoardingIDs.dropSauceInDustbinMsg].activeSelf);
		Assert.True(KitchenManager.instance.fryingPan[0].isEmpty);
		Assert.InRange(CustomerHandler.instance.time - held, 1.8f, 2.2f);
		Assert.True(Global.isBurnedPastaOnBoardingDone);
		Assert.DoesNotContain("ERROR", taps);

		Play.Fresh();
		Assert.False(Global.isBurnedPastaOnBoardingDone);
	}

	[Fact]
	public void TheQuestIntroductionLeadsThroughTheTrophyToTheQuestTabThenLevel1AndStaysDone()
	{
		string data = Play.Fresh();
		Play.ReturningPlayer(() => { Global.shouldActivateQuestForPlayer = true; PlayerPrefsX.SetBool("CUL1", true); }, data);
		string held = Play.Commands("click City_2/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
			"click Level_1/LevelButton", "wait 1", "show");
		Assert.Contains("state: LevelSelectionState", held);

		// OnBoarding18 YouWillGet3QuestsEveryday, then the trophy; OnBoarding1 EachQuestBarShows ends it.
		string quests = Play.Commands("click OnBoarding18", "click AchievementButton", "wait 1", "click OnBoarding1", "click QuestsTab/Off", "show");
		Assert.Contains("QuestTab/QuestRow1/Description: ", quests);
		string level = Play.Commands("click AchievementCloseButton", "wait 1", "click DailyQuestButton", "click QuestCloseButton",
			"click Level_1/LevelButton", "wait 3", "show", "quit");
		Assert.Contains("scene: City2", level);

		Play.ReturningPlayer(null, data);
		// The next launch: the introduction is done.
		Play.Commands("click City_2/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2");
		Assert.False(OnBoarding.instance.onBoardingPlaying);
		Assert.DoesNotContain("EXCEPTION", held + quests + level);
	}

	[Fact]
	public void AfterALevelTheFirstQuestDoneLeadsToTheResultScreensTrophyAndItsClaim()
	{
		UpgradeTests.ToTheCity(() => { Global.shouldActivateQuestForPlayer = Global.IsQuestActivatedOnBoardingDone = Global.isUpgradeScreenOnBoardingDone = true; GameManager.TC = 100000; });
		// Two kitchen upgrades complete a quest; the level then ends on the result screen.
		string result = Play.Commands("click StatPlayButton", "wait 2", "click DailyQuestButton", "click QuestCloseButton", "click UpgradeButton", "wait 3",
			"UpgradeMenuState.OnApplianceBuyClick 2", "UpgradeMenuState.OnClickUpgradeType 1", "UpgradeMenuState.OnIngredientsBuyClick 0",
			"key Escape", "wait 3", "click Level_1/LevelButton", "wait 3", "wait 95");

		// OnBoarding4 GreatWorkCompletedFirstQuest, then OnBoarding15 points at the trophy.
		string claim = Play.Commands("click OnBoarding4", "click Missions/Frame/MissionButton", "wait 1", "click QuestsTab/Off", "show");
		Assert.Contains("QuestTab/QuestRow3/Progress: 2/2", claim);
		Assert.True(Global.IsQuestClaimedOnBoardingDone);
		Assert.False(OnBoarding.instance.onBoardingPlaying);
		Assert.DoesNotContain("EXCEPTION", result + claim);
	}

	[Fact]
	public void ATapClosesASpecialItemsHintAndTheNextOneShowsItsShortText()
	{
		UpgradeTests.ToTheCity(() => { Global.isUpgradeScreenOnBoardingDone = true; GameManager.TC = 5000; GameManager.TG = 100; });
		// OnBoarding57 youCanServeCheeseCakeUI: once tapped, the screen's buys go through.
		Play.Commands("CitySelectionState.LoadInteriorUpgradeScreen", "wait 3", "UpgradeMenuState.UnlockSpecialItems 5",
			"click OnBoarding57", "UpgradeMenuState.OnApplianceBuyClick 1");
		Assert.Equal(4800, GameManager.TC);

		// The bruschetta's hint is then the short one, OnBoarding32 onceBruschettaMsgUI.
		string bruschetta = Play.Commands("UpgradeMenuState.UnlockSpecialItems 4", "click OnBoarding32");
		Assert.DoesNotContain("ERROR", bruschetta);
		Assert.True(Global.isBruschettaOnBoardingDone);
	}
}
