using System;
using StandIn;
using UnityEngine;
using Xunit;

// The result screen after a level (LevelResultState.OnEnter).
public class ResultTests
{
	// A returning player whose pasta city has the given levels starred and unlocked up to
	// latestLevel, who logs in as a guest and opens level levelNo of the pasta city.
	static string StartLevel(int levelNo, int latestLevel, params int[] starredLevels)
	{
		return Play.ReturningPlayer(() =>
		{
			foreach (int level in starredLevels)
				PlayerPrefs.SetInt("starsAchievedPerLevel" + (level - 1), Global.Shuffle(3));
			Global.LoadCityDetails();
			Global.latestLevelUnlocked[0] = latestLevel;
			Global.SaveCityDetails();
		}) + Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1",
			"click StatPlayButton", "wait 2", "click Level_" + levelNo + "/LevelButton", "wait 2", "show");
	}

	[Fact]
	public void AWonLevelShowsItsStarsSavesThemUnlocksTheNextLevelAndAsksForARating()
	{
		string start = StartLevel(5, 5, 1, 2, 3, 4);
		Assert.Contains("scene: City1", start);
		Assert.Contains("state: InGameState", start);
		// The server switch of the rating popup (off in the shipped config).
		Global.isRateEnabledFromServer = true;
		LevelResultState.WinStreak = 0;
		// The process keeps the achievements: another test's win may have earned this one.
		CustomAchievementsManager.customAchievements[(int)CustomAchievementsIDs.earn200MoreCoinsThanTheTargetScore].isUnlocked = false;
		// All six customers served (71 coins each, and their tips) against level 5's targets
		// 200/300/400: three stars, over 200 above the target.
		string served = Play.Serve(0, 1, 2, 3, 4, 5);
		int earned = 6 * 71 + Global.tipEarnedInCurrentLevel;

		string end = Play.Commands("wait 5", "show");
		LevelResultState result = MenuSystem.instance.GetComponent<LevelResultState>();
		Assert.Contains("state: LevelResultState", end);
		Assert.Contains("ResultScreen/Ribbon/LevelStatus: Level 5 Completed", end);
		Assert.Contains("ResultScreen/Earning/Score: 426", end);
		Assert.Contains("ResultScreen/Customers/CustomersServed: 6/6", end);
		Assert.Contains("ResultScreen/TotalEarnings/TotalBalance: " + earned, end);
		// Stars saved, the next level unlocked (and kept), the achievement of a high score.
		Assert.Equal(3, Global.starsAchievedPerLevel[4]);
		Assert.Equal(6, Global.latestLevelUnlocked[0]);
		Global.LoadCityDetails();
		Assert.Equal(6, Global.latestLevelUnlocked[0]);
		Assert.Contains("[Swrve] content.achievement.completed {achievement_name=earn200MoreCoinsThanTheTargetScore}", end);
		Assert.Contains("[Properties] stat_pasta_level=5", end);
		// No ad: the earning booster shows its disabled button. A win adds to the win streak.
		Assert.False(AdManager.instance.levelEarningBoosterObjects.adEnabledButtton.activeInHierarchy);
		Assert.True(AdManager.instance.levelEarningBoosterObjects.adDisabledButtton.activeInHierarchy);
		Assert.Equal(1, LevelResultState.WinStreak);
		// The fifth pasta level won: the rating popup, once.
		Assert.True(result.RateUspopup.activeInHierarchy);
		Assert.True(Global.IsRatingPopUpShown);
		Assert.Contains("star_rating_pitch_shown", end);

		// The stars come one by one.
		Play.Commands("wait 2");
		Assert.All(result.resultScreenStars, star => Assert.True(star.activeSelf));
		Global.isRateEnabledFromServer = false;
		Assert.DoesNotContain("EXCEPTION", served + end);
	}

	[Fact]
	public void ALevelReplayedForFewerStarsKeepsItsRecordAndUnlocksNothing()
	{
		string start = StartLevel(4, 5, 1, 2, 3, 4);
		Assert.Contains("state: InGameState", start);
		// Three customers served against level 4's targets 180/270/360: one star.
		Play.Serve(0, 1, 2);

		string end = Play.Commands("wait 100", "show");
		Assert.Contains("state: LevelResultState", end);
		Assert.Contains("ResultScreen/Ribbon/LevelStatus: Level 4 Completed", end);
		Assert.Contains("content.level.won {location_name=Pasta Street, location_id=1, level_number=4, mode=campaign, stars_earned=1", end);
		Assert.Equal(3, Global.starsAchievedPerLevel[3]);
		Assert.Equal(5, Global.latestLevelUnlocked[0]);
		Assert.DoesNotContain("EXCEPTION", end);
	}

	[Fact]
	public void AWonChallengeLevelPaysItsCoinsWithoutBonusAndSavesItsTicket()
	{
		try { ChallengeLevel(); }
		finally
		{
			// Game statics outlive the test: no challenge runs for the next one.
			Global.isChallangeUnlocked[0] = false;
			Global.isChallengeEnabled[0] = false;
			Global.challangeLevelNumber = 0;
			Array.Clear(Global.starsAchievedPerChallangeLevel, 0, Global.starsAchievedPerChallangeLevel.Length);
		}
	}

	static void ChallengeLevel()
	{
		// A player at level 3 bought into the pasta city's challenge, which began an hour ago.
		string start = ChallengeTests.ToTheMap(() =>
		{
			Array.Clear(Global.totalCoinsEarnedPerChallengeLocation, 0, Global.totalCoinsEarnedPerChallengeLocation.Length);
			Global.ChallengeTriggerTime = DateTime.Now.AddHours(-1).ToString();
			PlayerPrefsX.SetBool("isChallangeUnlocked0", true);
			PlayerPrefsX.SetBool("isChallengeEnabled0", true);
		}) + Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1",
			"click ChallengePlayButton", "wait 2", "click DailyQuestButton", "click QuestCloseButton", "click ChallengeLevel_1/LevelButton", "wait 2", "show");
		Assert.Contains("scene: City1", start);
		Assert.Contains("state: InGameState", start);
		Assert.Equal(1, Global.challangeLevelNumber);
		// The challenge's own first level: seven customers.
		Assert.Equal(7, LevelData.maxCustomer);
		int tc = GameManager.TC;
		string served = Play.Serve(0, 1, 2);
		int earned = 3 * LevelData.coinsPerCustomer + Global.tipEarnedInCurrentLevel;

		string end = Play.Commands("wait 120", "show");
		// Three customers' coins against the ticket target: paid as they are, no progression bonus, the ticket saved.
		Assert.Contains("state: LevelResultState", end);
		Assert.Equal(tc + earned, GameManager.TC);
		Assert.Contains("custom_attrib_1=Challenge Level Complete Reward, custom_attrib_2=Pasta Street, custom_attrib_3=1", end);
		Assert.Contains("[Swrve] content.level.won {location_name=Pasta Street, location_id=1, level_number=1, mode=challenge, stars_earned=null, coins_earned=" + earned + "}", end);
		Assert.Contains("ResultScreen/Ribbon/LevelStatus: Level 1 Completed", end);
		Assert.Contains("ResultScreen/TotalEarnings/TotalBalance: " + earned, end);
		Assert.DoesNotContain("ResultScreen/Bonus/", end);
		Assert.Contains("[Properties] challenge_mode_clearance=1", end);
		Assert.Equal(1, Global.starsAchievedPerChallangeLevel[0]);
		Assert.Equal(earned, Global.totalCoinsEarnedPerChallengeLocation[0]);
		Assert.DoesNotContain("EXCEPTION", start + served + end);
	}

	[Fact]
	public void EverySpaceStreetLevelStarredOpensItsRewardAndBackPaysTwentyGemsOnce()
	{
		// The space street (city 15) holds levels 560-589 of the flat array: all 30 starred, level 1 replayed.
		string start = LevelTests.StartCityLevel(15, 1, () =>
		{
			for (int i = 560; i < 590; i++) PlayerPrefs.SetInt("starsAchievedPerLevel" + i, Global.Shuffle(3));
			Global.latestLevelUnlocked[14] = 30;
		});
		Assert.Contains("scene: City15", start);
		LevelResultState result = MenuSystem.instance.GetComponent<LevelResultState>();

		// Failed, but every level holds its stars: the reward opens, nothing paid yet.
		string end = Play.Commands("wait 95", "show");
		Assert.Contains("ResultScreen/Ribbon/LevelStatus: Level failed", end);
		Assert.True(result.city15RewardScreen.activeSelf);
		Assert.Equal(0, GameManager.TG);

		string claimed = Play.Commands("key Escape", "show");
		Assert.False(result.city15RewardScreen.activeSelf);
		Assert.True(Global.IsSpaceStreetAllLevelsCompleted);
		Assert.Contains("MenuHUD/TotalGems: 20", claimed);
		// The next back leaves the result screen and pays nothing more.
		string left = Play.Commands("key Escape", "wait 3", "show");
		Assert.Contains("state: CitySelectionState", left);
		Assert.Equal(20, GameManager.TG);
		Assert.DoesNotContain("EXCEPTION", start + end + claimed + left);
	}

	[Fact]
	public void TheLastSeasonalEventLevelWonPaysItsCoinsAndTheEventReward()
	{
		try { SeasonalLevel15(); }
		finally
		{
			// Nothing in the game starts an event (a server schedule): the test ends the one it ran.
			SeasonalEventManager.isSeasonalEventRunning = false;
			SeasonalEventManager.IsSeasonalEventClicked = 0;
			Global.isSeasonalEventCompleted = Global.isSeasonalEventRewardClaimed = false;
			Array.Clear(Global.starsAchievedPerSeasonalEvent, 0, Global.starsAchievedPerSeasonalEvent.Length);
			Global.seasonalEventCurrentLevelNo = Global.seasonalEventNextLevelNo = 0;
			Global.seasonalEventLevelNo = 1;
			GameManager.seasonalEventLevelNumber = 0;
		}
	}

	static void SeasonalLevel15()
	{
		string login = Play.ReturningPlayer();
		// The event runs (as the server would switch it on), its first 14 levels done.
		SeasonalEventManager.isSeasonalEventRunning = true;
		SeasonalEventManager.IsSeasonalEventClicked = 1;
		for (int i = 0; i < 14; i++) Global.starsAchievedPerSeasonalEvent[i] = 1;
		Global.SaveEventStarsAchievedPerLevel();
		string start = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
			"click DailyQuestButton", "click QuestCloseButton", "click ChallengeLevel_15/LevelButton", "wait 2", "show");
		Assert.Contains("state: InGameState", start);
		Assert.Equal(15, Global.seasonalEventLevelNo);
		int tc = GameManager.TC, tg = GameManager.TG;
		string served = Play.Serve(0, 1, 2);
		int earned = 3 * LevelData.coinsPerCustomer + Global.tipEarnedInCurrentLevel;

		string end = Play.Commands("wait 200", "show");
		Assert.Contains("state: LevelResultState", end);
		Assert.Contains("ResultScreen/Ribbon/LevelStatus: Level 15 Completed", end);
		Assert.Equal(tc + earned + Global.seasonalEventCoinRewarded, GameManager.TC);
		Assert.Equal(tg + Global.seasonalEventGemRewarded, GameManager.TG);
		Assert.Equal(1, Global.starsAchievedPerSeasonalEvent[14]);
		Assert.True(Global.isSeasonalEventCompleted);
		LevelResultState result = MenuSystem.instance.GetComponent<LevelResultState>();
		Assert.False(result.retryButton.GetComponent<UnityEngine.UI.Button>().interactable);
		Assert.DoesNotContain("EXCEPTION", login + start + served + end);
	}
}
