/*
 * Drives the first city's level map through Play's command strings and checks both the dumped
 * screen text and LevelSelection's fields, which are reached with FindObjectOfType and
 * GameObject.Find. ToTheLevelMap boots a returning player with a hook before the boot. A second
 * hook runs on the city map before the city is opened, which is the place for statics read when
 * the level map opens. The helper then passes through the stat screen's Play and opens and closes
 * the daily quest screen. Challenge and seasonal-event tests set game statics directly and reset
 * them in finally blocks, because those statics outlive each test; EndTheSeasonalEvent is internal
 * so that other test classes can reuse it.
 */
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The level map (LevelSelection), from a returning player's guest login and the stat screen's Play.
public class LevelMapTests
{
	// A returning player on the level map of the first city; setup runs on the fresh profile before the boot.
	static string ToTheLevelMap(Action setup = null, Action onTheCityMap = null)
	{
		// This schedules the same challenge as in the city map tests, before the optional setup
		// runs.
		string login = Play.ReturningPlayer(() =>
		{
			// Whatever the weekday: at player level 3 or above this week's challenge already scheduled
			// with its announcement (the 3 days before) not yet due.
			Global.ChallengeTriggerTime = DateTime.Now.AddDays(5).ToString();
			if (setup != null) setup();
		});
		// This hook runs after the boot but before the city is opened, so flags read when the
		// level map builds are already in place.
		if (onTheCityMap != null) onTheCityMap();
		// The daily quest screen is opened and closed before the final dump, so each test starts
		// on the map with it closed.
		return login + Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
			"click DailyQuestButton", "click QuestCloseButton", "show");
	}

	[Fact]
	public void ALevelTapStartsTheLevelAndALockedLevelDoesNot()
	{
		string map = ToTheLevelMap();
		Assert.Contains("state: LevelSelectionState", map);

		// On the returning profile Level_2 is still locked. Tapping it must not start a level or
		// log last_level_played.
		string locked = Play.Commands("click Level_2/LevelButton", "wait 1", "show");
		Assert.Contains("state: LevelSelectionState", locked);
		Assert.DoesNotContain("last_level_played", locked);

		string started = Play.Commands("click Level_1/LevelButton", "wait 2", "show");
		Assert.Contains("[Properties] last_level_played=1", started);
		Assert.Contains("scene: City1", started);
		Assert.Contains("state: InGameState", started);
		Assert.DoesNotContain("EXCEPTION", map + locked + started);
	}

	/// <summary>
	/// This is a thin wrapper over Unity's lookup by name or path, which returns null when nothing
	/// matches.
	/// </summary>
	static GameObject Find(string path) { return GameObject.Find(path); }

	[Fact]
	public void TheMapShowsStarsTheTruckOnTheNextLevelLockedLevelsAndItemCallOuts()
	{
		string map = ToTheLevelMap(() =>
		{
			// Three stars on level 1 and two on level 2 make index 2, Level_3, the next level.
			// This is checked below through nextLevelNo[0] == 2.
			Global.starsAchievedPerLevel[0] = 3;
			Global.starsAchievedPerLevel[1] = 2;
			Global.SaveStarsAchievedPerLevel();
			// 100000 coins is enough for an exterior upgrade, which is what lights the "!"
			// highlight.
			GameManager.TC = 100000;
			GameManager.TG = 1000;
			// A party bus that came back an hour ago.
			CoinToGemConverter.ConverterTimerStaredTime = DateTime.Now.AddHours(-5);
			CoinToGemConverter.ConverterTimerEndTime = DateTime.Now.AddHours(-1);
		});
		// The three-second wait lets the truck's teleport and the map's popups settle before the
		// fields are read.
		Play.Commands("wait 3");
		LevelSelection ls = UnityEngine.Object.FindObjectOfType<LevelSelection>();

		// Stars as earned; level 3 is next (truck teleported there), level 4 is greyed.
		Assert.True(ls.levelDetails[0].starsAchieved[2].activeSelf);
		Assert.True(ls.levelDetails[1].starsAchieved[1].activeSelf);
		Assert.False(ls.levelDetails[1].starsAchieved[2].activeSelf);
		Assert.Equal(2, Global.nextLevelNo[0]);
		Assert.True(ls.levelDetails[2].truckObj.activeSelf);
		Assert.False(ls.levelDetails[1].truckObj.activeSelf);
		Assert.Same(ls.unlockedButtonSprite, Find("Level_3/LevelButton").GetComponent<Image>().sprite);
		Assert.Same(ls.disabledButtonSprite, Find("Level_4/LevelButton").GetComponent<Image>().sprite);
		Assert.False(ls.levelDetails[3].disabledStars.activeSelf);

		// Pasta Street's item call-outs hang over levels 4, 8, 11, 12, 18 and 22; the fifth is the auto-cooker's.
		Assert.Equal("Level_4", ls.itemUnlockDetails.itemUnlockParent[0].parent.parent.name);
		Assert.Equal("Level_22", ls.itemUnlockDetails.itemUnlockParent[5].parent.parent.name);
		Assert.Same(ls.autoCookerCallOutImg, ls.itemUnlockDetails.itemUnlockParent[4].GetComponent<Image>().sprite);
		Assert.False(ls.itemUnlockDetails.itemUnlockParent[6].gameObject.activeSelf);

		// Coins enough for an exterior upgrade: the "!" shows.
		Assert.True(ls.exteriorUpgradeButtonHighlightObject.activeSelf);
		Assert.Equal("!", ls.exteriorUpgradeButtonHighlightObjectText.text);

		// The party bus is back: its banner shows once.
		Assert.True(ls.partyBusBanner.activeSelf);
		Assert.True(CoinToGemConverter.SeenBanner);
		Assert.DoesNotContain("EXCEPTION", map);
	}

	[Fact]
	public void TheDiscountPopupAndEscapeCloseOneThingPerPressThenTheMapGoesBack()
	{
		// Bay Street (location 6) is locked and its level reached: the discount is offered once.
		string map = ToTheLevelMap(null, () => { Global.isDiscountAvailableForCity = true; PlayerExperience.PL = 13; });
		string popup = Play.Commands("wait 1", "show");
		// A discount that has just started shows just under 8 hours, which is 0d:7h:59m.
		Assert.Contains("LocationDiscountPopUp/Timer: 0d:7h:59m", popup);
		Assert.True(Global.IsLocationDiscountShownNew);

		string first = Play.Commands("key Escape", "wait 1", "show");
		Assert.DoesNotContain("LocationDiscountPopUp/", first);
		Assert.Contains("state: LevelSelectionState", first);

		string second = Play.Commands("key Escape", "wait 2", "show");
		Assert.Contains("state: CitySelectionState", second);
		Assert.DoesNotContain("EXCEPTION", popup + first + second);
	}

	[Fact]
	public void TheMapButtonsOpenSettingsQuestsUpgradesAndTheCityMap()
	{
		ToTheLevelMap();
		SettingScript settings = UnityEngine.Object.FindObjectOfType<SettingScript>();

		// The event index picks the button: 0 opens the settings, 4 the quests, 3 the city map,
		// and 2 leaves the state unchanged within these waits.
		Play.Commands("LevelSelection.OnClickLevelSelectionEvents 0", "wait 1");
		Assert.True(settings.settingsScreen.activeInHierarchy);
		Play.Commands("SettingScript.OnSettingsBack");
		Assert.False(settings.settingsScreen.activeInHierarchy);

		string quests = Play.Commands("LevelSelection.OnClickLevelSelectionEvents 4", "wait 1", "show");
		Assert.Contains("state: AchievementState", quests);
		// This flag is what sends the quest screen's Escape back to the level map, as checked
		// next.
		Assert.True(AchievementsState.comefromLevelSelection);
		string back = Play.Commands("key Escape", "wait 2", "show");
		Assert.Contains("state: LevelSelectionState", back);

		string nothing = Play.Commands("LevelSelection.OnClickLevelSelectionEvents 2", "wait 2", "show");
		Assert.Contains("state: LevelSelectionState", nothing);

		string cityMap = Play.Commands("LevelSelection.OnClickLevelSelectionEvents 3", "wait 2", "show");
		Assert.Contains("state: CitySelectionState", cityMap);
		Assert.DoesNotContain("EXCEPTION", quests + back + nothing + cityMap);
	}

	[Fact]
	public void TheChallengeMapNeedsAConnectionThenStartsItsLevel()
	{
		// The challenge statics are reset even if an assertion inside fails.
		try { ChallengeMap(); }
		finally
		{
			// Game statics outlive the test: no challenge runs for the next one.
			Global.isChallangeUnlocked[0] = false;
			Global.isChallengeEnabled[0] = false;
			Global.challangeLevelNumber = 0;
		}
	}

	static void ChallengeMap()
	{
		ToTheLevelMap();
		// City 1's challenge runs; the city map's challenge button opens the city without Play.
		Global.cityIDForEnableChallenge = 0;
		Global.isChallangeUnlocked[0] = true;
		Global.isChallengeEnabled[0] = true;
		Play.Commands("LevelSelection.OnClickLevelSelectionEvents 3", "wait 2",
			"click City_1/Unlocked/Signboard/Frame/Play", "wait 1");
		// isPlayButtonClicked is cleared before OnClickStatPlayButton, so the stat screen opens
		// the challenge map instead of the regular one.
		string map = Play.Commands("CitySelectionState.SetIsPlayButtonClicked false",
			"CitySelectionState.OnClickStatPlayButton", "wait 2", "show");
		Assert.Contains("state: LevelSelectionState", map);
		Assert.True(GameObject.Find("ChallengeLevel_1/LevelButton").activeInHierarchy);

		string offline = Play.Commands("network off", "click ChallengeLevel_1/LevelButton", "wait 1", "show");
		Assert.Contains("NotificationPopUp/NotificationText: Go online to take part in the challenge.", offline);
		Assert.Contains("state: LevelSelectionState", offline);

		// Once back online, the same tap starts challenge level 1 in the City1 scene.
		string started = Play.Commands("network on", "click ChallengeLevel_1/LevelButton", "wait 2", "show");
		Assert.Equal(1, Global.challangeLevelNumber);
		Assert.Contains("scene: City1", started);
		Assert.Contains("state: InGameState", started);
		Assert.DoesNotContain("EXCEPTION", map + offline + started);
	}

	[Fact]
	public void TheQuestUIOpensOnRefreshAndLeavingTheMapHidesIt()
	{
		ToTheLevelMap();
		LevelSelection ls = UnityEngine.Object.FindObjectOfType<LevelSelection>();
		DailyQuestManager.isShowDailyQuestUIOnRefresh = true;

		// This snapshot of quest and onboarding state is added to the failure message, to explain
		// a missing QuestUI.
		string before = "ui " + DailyQuestUIHandler.Instance.isUIActive + " general " + Global.isDailyQuestGeneralOnBoardingDone + " ob " + OnBoarding.instance.onBoardingPlaying + " " + OnBoarding.instance.currentBoardingID;
		string refreshed = Play.Commands("LevelSelection.ShowQuestUIOnRefresh", "wait 1", "show");
		Assert.True(refreshed.Contains("QuestUI/AchievementsProgress: "), before + "\n" + refreshed);
		// ShowQuestUIOnRefresh consumes the request flag.
		Assert.False(DailyQuestManager.isShowDailyQuestUIOnRefresh);

		// Escape closes the quest screen first, then event 3 leaves for the city map.
		string left = Play.Commands("key Escape", "wait 1", "LevelSelection.OnClickLevelSelectionEvents 3", "wait 2", "show");
		Assert.Contains("state: CitySelectionState", left);
		Assert.DoesNotContain("LevelSelectScreen/", left);
		Assert.DoesNotContain("QuestUI/", left);
		Assert.False(ls.enabled);
		Assert.False(ls.partyBusBanner.activeSelf);
		// The teleport effect waits 26 above the truck for the next visit.
		Assert.Equal(ls.levelDetails[Global.currentLevelNo[0]].truckObj.transform.localPosition.y + 26f, ls.teleportEffect.transform.localPosition.y);
		Assert.DoesNotContain("EXCEPTION", refreshed + left);
	}

	[Fact]
	public void AFirstVisitAfterTheDemoPlaysTheTapLevel1Onboarding()
	{
		// The demo is done but not the map's welcome onboarding (player level 1, no star on level 2).
		string map = Play.ReturningPlayer(() => PlayerPrefsX.SetBool("isWelcomingOnBoardingDone", false)) +
			Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2", "show");
		Assert.Contains("state: LevelSelectionState", map);
		Assert.False(Global.isWelcomingOnBoardingDone);
		Assert.True(OnBoarding.instance.onBoardingPlaying);
		Assert.Equal(InGameBoardingIDs.LevelSelectionTapLevel1, OnBoarding.instance.currentBoardingID);
		Assert.True(OnBoarding.instance.inGameOnBoardingObjs[(int)InGameBoardingIDs.LevelSelectionTapLevel1].activeInHierarchy);
		// The first hint keeps the regular map: the challenge map waits.
		Assert.True(CitySelectionState.isPlayButtonClicked);
		Assert.DoesNotContain("EXCEPTION", map);
	}

	[Fact]
	public void TheSpaceStreetTooltipCountsItsStarsAndEscapeClosesTheNewsFeedThenThePopupThenTheMap()
	{
		// City 14 (the space street) holds levels 560-599 of the flat array: 2 + 3 stars so far.
		ToTheLevelMap(() =>
		{
			// Indices 560 and 561 are the first two levels of city 14 in the flat array, giving 2
			// + 3 = 5 stars for the tooltip.
			Global.starsAchievedPerLevel[560] = 2;
			Global.starsAchievedPerLevel[561] = 3;
			Global.SaveStarsAchievedPerLevel();
		}, () => { Global.isDiscountAvailableForCity = true; PlayerExperience.PL = 13; });
		LevelSelection ls = UnityEngine.Object.FindObjectOfType<LevelSelection>();
		Assert.Equal("5/90", ls.txt_ToolTipInSpaceSreetDescription.text);

		// The news feed over the discount popup: each Escape closes one of them, the third leaves the map.
		ls.go_NewsFeedPopUp.SetActive(true);
		string first = Play.Commands("wait 1", "key Escape", "wait 1", "show");
		Assert.False(ls.go_NewsFeedPopUp.activeSelf);
		Assert.Contains("LocationDiscountPopUp/Timer: ", first);
		string second = Play.Commands("key Escape", "wait 1", "show");
		Assert.DoesNotContain("LocationDiscountPopUp/", second);
		Assert.Contains("state: LevelSelectionState", second);
		string third = Play.Commands("key Escape", "wait 2", "show");
		Assert.Contains("state: CitySelectionState", third);
		Assert.DoesNotContain("EXCEPTION", first + second + third);
	}

	// The seasonal event has no switch in the game's code yet: the tests turn it on as the server would.
	internal static void EndTheSeasonalEvent()
	{
		// Every seasonal-event static is returned to its idle value, and the cleared stars are
		// saved so a later boot does not load them. The level number goes back to 1, and the
		// current and next level numbers go back to 0.
		SeasonalEventManager.isSeasonalEventRunning = false;
		SeasonalEventManager.IsSeasonalEventClicked = 0;
		Global.isSeasonalEventCompleted = false;
		for (int i = 0; i < Global.starsAchievedPerSeasonalEvent.Length; i++) Global.starsAchievedPerSeasonalEvent[i] = 0;
		Global.SaveEventStarsAchievedPerLevel();
		Global.seasonalEventCurrentLevelNo = Global.seasonalEventNextLevelNo = 0;
		Global.seasonalEventLevelNo = 1;
		GameManager.seasonalEventLevelNumber = 0;
	}

	static void EnterTheSeasonalEvent(int starredLevels)
	{
		// The event is marked as running and clicked. One star is given to each of the first
		// starredLevels event levels and saved; starredLevels must not exceed the event's stars
		// array.
		SeasonalEventManager.isSeasonalEventRunning = true;
		SeasonalEventManager.IsSeasonalEventClicked = 1;
		for (int i = 0; i < starredLevels; i++) Global.starsAchievedPerSeasonalEvent[i] = 1;
		Global.SaveEventStarsAchievedPerLevel();
	}

	/// <summary>
	/// This returns the sprite name of a button's image. It throws if no object matches the path.
	/// </summary>
	static string Sprite(string button) { return GameObject.Find(button + "/LevelButton").GetComponent<Image>().sprite.name; }

	[Fact]
	public void TheSeasonalMapShowsItsCandiesAndStartsTheNextEventLevel()
	{
		try
		{
			// The event's bundle comes with the city map; two event levels are done.
			string map = ToTheLevelMap(null, () => EnterTheSeasonalEvent(2));
			Assert.Contains("LevelSelectChallengeScreen/ChallengeLevelGrid/ChallengeLevel_15/LevelButton/LevelNumber: 15", map);
			Assert.DoesNotContain("LevelSelectScreen/LevelGrid/", map);
			LevelSelection ls = UnityEngine.Object.FindObjectOfType<LevelSelection>();
			// With two event levels starred, level 2 shows as done, level 3 as unlocked and level
			// 4 as disabled. The candy images of the second and third entries follow the same
			// split.
			Assert.Equal("EventLevelEnabled", Sprite("ChallengeLevel_2"));
			Assert.Equal("EventLevelUnlocked", Sprite("ChallengeLevel_3"));
			Assert.Equal("EventLevelDisabled", Sprite("ChallengeLevel_4"));
			Assert.Equal("CandyColoured", ls.challengeLevelDetails[1].disabledStars.transform.GetChild(1).GetComponent<Image>().sprite.name);
			Assert.Equal("CandyGrey", ls.challengeLevelDetails[2].disabledStars.transform.GetChild(1).GetComponent<Image>().sprite.name);
			// The value is zero-based, so 2 points to ChallengeLevel_3, the level started next.
			Assert.Equal(2, Global.seasonalEventNextLevelNo);

			string started = Play.Commands("click ChallengeLevel_3/LevelButton", "wait 2", "show");
			Assert.Contains("[Properties] last_level_played=3", started);
			Assert.Contains("state: InGameState", started);
			Assert.Equal(3, Global.seasonalEventLevelNo);
			Assert.DoesNotContain("EXCEPTION", map + started);
		}
		finally { EndTheSeasonalEvent(); }
	}

	[Fact]
	public void TheSeasonalMapStartsItsLevelWhileTheCitysChallengeIsEnabledButLocked()
	{
		try
		{
			ToTheLevelMap(null, () => EnterTheSeasonalEvent(2));
			Global.isChallengeEnabled[0] = true;
			// isPlayButtonClicked is cleared as in the challenge test, yet with the challenge
			// enabled but not unlocked the event level still starts.
			string started = Play.Commands("CitySelectionState.SetIsPlayButtonClicked false", "click ChallengeLevel_3/LevelButton", "wait 2", "show");
			Assert.Contains("[Properties] last_level_played=3", started);
			Assert.Equal(3, Global.seasonalEventLevelNo);
			Assert.DoesNotContain("EXCEPTION", started);
		}
		finally { Global.isChallengeEnabled[0] = false; EndTheSeasonalEvent(); }
	}

	[Fact]
	public void AFinishedCitysMapAndCity9sSeasonalMapPlaceTheTruckOnTheirOwnLevels()
	{
		// Every level of the first city starred, its truck past the last one: the map opens and closes.
		string map = ToTheLevelMap(() =>
		{
			// All 40 of the first city's levels get three stars. Current and next are set to 40,
			// one past the last zero-based index.
			for (int i = 0; i < 40; i++) Global.starsAchievedPerLevel[i] = 3;
			Global.SaveStarsAchievedPerLevel();
			Global.currentLevelNo[0] = Global.nextLevelNo[0] = 40;
			Global.SaveCurrentLevelOfCities();
		});
		Assert.Contains("state: LevelSelectionState", map);
		string left = Play.Commands("LevelSelection.OnClickLevelSelectionEvents 3", "wait 2", "show");
		Assert.Contains("state: CitySelectionState", left);

		// City 9's seasonal map, its regular truck on level 21: the event's truck stays on the event's levels.
		try
		{
			Global.cityID = 9;
			// City 9's regular truck is on level 21. After OnEnter, the event's current level must
			// still follow the event's own stars.
			Global.currentLevelNo[9] = 20;
			Global.SaveCurrentLevelOfCities();
			EnterTheSeasonalEvent(2);
			string seasonal = Play.Commands("LevelSelection.OnEnter", "wait 1");
			Assert.Equal(1, Global.seasonalEventCurrentLevelNo);
			Assert.DoesNotContain("EXCEPTION", map + left + seasonal);
		}
		finally
		{
			EndTheSeasonalEvent();
			Global.cityID = 0;
			// Statics a later player's first save would write back.
			Array.Clear(Global.starsAchievedPerLevel, 0, 40);
			Array.Clear(Global.currentLevelNo, 0, Global.currentLevelNo.Length);
			Array.Clear(Global.nextLevelNo, 0, Global.nextLevelNo.Length);
		}
	}

	[Fact]
	public void TheCompletedSeasonalEventShowsItsRewardAndEscapeClaimsIt()
	{
		try
		{
			string map = ToTheLevelMap(null, () =>
			{
				// All 15 event levels are starred and the event is marked complete. The reward
				// amounts are set directly, and the popup must show them.
				EnterTheSeasonalEvent(15);
				Global.isSeasonalEventCompleted = true;
				Global.seasonalEventCoinRewarded = 5000;
				Global.seasonalEventGemRewarded = 50;
			});
			LevelSelection ls = UnityEngine.Object.FindObjectOfType<LevelSelection>();
			// Fireworks for 3 s after half a second, then the reward.
			Play.Commands("wait 4");
			Assert.True(ls.SeasonalEventRewardPopup.activeSelf);
			Assert.Equal("5000", ls.seasonalEventRewardCoinText.text);
			Assert.Equal("50", ls.seasonalEventRewardGemText.text);

			string claimed = Play.Commands("key Escape", "wait 2", "show");
			Assert.False(ls.SeasonalEventRewardPopup.activeSelf);
			// Claiming through Escape clears the event's clicked flag and returns to the city map.
			Assert.Equal(0, SeasonalEventManager.IsSeasonalEventClicked);
			Assert.Contains("state: CitySelectionState", claimed);
			Assert.DoesNotContain("EXCEPTION", map + claimed);
		}
		finally { EndTheSeasonalEvent(); }
	}

	[Fact]
	public void TheCompletedChallengeShowsItsRewardAndEscapeClaimsIt()
	{
		try
		{
			ToTheLevelMap();
			Global.cityIDForEnableChallenge = 0;
			Global.isChallangeUnlocked[0] = true;
			Global.isChallengeEnabled[0] = true;
			// The completed challenge is opened through the stat screen as in ChallengeMap. The
			// test then reads the reward popup's coin and gem texts.
			Global.isChallangeCompleted[0] = true;
			Play.Commands("LevelSelection.OnClickLevelSelectionEvents 3", "wait 2",
				"click City_1/Unlocked/Signboard/Frame/Play", "wait 1");
			string map = Play.Commands("CitySelectionState.SetIsPlayButtonClicked false",
				"CitySelectionState.OnClickStatPlayButton", "wait 2", "show");
			Play.Commands("wait 4");
			LevelSelection ls = UnityEngine.Object.FindObjectOfType<LevelSelection>();
			Assert.Contains("LevelSelectChallengeScreen/", map);
			Assert.True(ls.challengeRewardPopup.activeSelf);
			Assert.Equal("2000", ls.challengeRewardCoinText.text);
			Assert.Equal("10", ls.challengeRewardGemText.text);

			// The timer flag is set first, to prove that Escape's claim clears it.
			Global.IsChallengeTimerStarted = true;
			string claimed = Play.Commands("key Escape", "wait 2", "show");
			Assert.False(Global.IsChallengeTimerStarted);
			Assert.False(ls.challengeRewardPopup.activeSelf);
			Assert.Contains("state: CitySelectionState", claimed);
			Assert.DoesNotContain("EXCEPTION", map + claimed);
		}
		finally
		{
			Global.isChallangeUnlocked[0] = false;
			Global.isChallengeEnabled[0] = false;
			Global.isChallangeCompleted[0] = false;
			Global.challangeLevelNumber = 0;
		}
	}
}
