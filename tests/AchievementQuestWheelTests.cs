/*
 * Drives the game through Play's text commands (clicks, waits, direct method calls, and "show"
 * dumps of the visible UI) to check several features: achievement rows and their claims, the
 * achievement tutorial, daily quests and the payout when a quest window ends, the fortune wheel's
 * stake, and an English popup text. Each test builds a returning player, runs command sequences,
 * then compares coin and gem totals with lines of the printed output, and checks that no output
 * holds "EXCEPTION". The statics these tests change are shared across tests, so Dispose puts them
 * back after every test.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Achievement rows in the menu scene, the level map's buttons and the achievement
// tutorial, daily quests that pay, the fortune wheel's stakes, English texts.
public class AchievementQuestWheelTests : IDisposable
{
	public void Dispose()
	{
		RewardsTests.ResetAchievements();
		// Cleared in case a test ends while a screen still holds the back key.
		MenuSystem.isBackDisabled = false;
		Global.m_bIsAchievementOnBoarding = false;
		// A new day's quest set asks the next map to open the quest list.
		DailyQuestManager.isShowDailyQuestUIOnRefresh = false;
		// The quest clock's server time and an ended window's popup request.
		Global.serverTimeForQuest = null;
		Global.autoEnableQuestPopup = false;
	}

	[Fact]
	public void TheCityMapsTrophyListsTheAchievementRowsAndACompletedOnePaysOnce()
	{
		RewardsTests.ResetAchievements();
		// With 100 customers served, the first row's goal of 100 is met and the second's goal of
		// 1000 is not, as the two Progress lines show.
		Play.ReturningPlayer(() => Global.totalNoOfCustomersServed = 100);
		string open = Play.Commands("click CityMapAchievementButton", "wait 1", "show");
		Assert.Contains("AchievementGrid/Slot1/AchievementRow(Clone)/Title: Friendly Service", open);
		Assert.Contains("AchievementGrid/Slot1/AchievementRow(Clone)/Progress: 100/100", open);
		Assert.Contains("AchievementGrid/Slot2/AchievementRow(Clone)/Progress: 100/1000", open);

		// The claim button is clicked twice, but the total rises by 100 only once: a row marked
		// Completed pays nothing more.
		int coins = GameManager.TC;
		string claim = Play.Commands("click AchievementGrid/Slot1/AchievementRow(Clone)/ClaimButton/Button",
			"click AchievementGrid/Slot1/AchievementRow(Clone)/ClaimButton/Button", "show");
		Assert.Equal(coins + 100, GameManager.TC);
		Assert.Contains("Slot1/AchievementRow(Clone)/Status: Completed", claim);
		Assert.DoesNotContain("EXCEPTION", open + claim);
	}

	[Fact]
	public void ANewPlayerTapsTheMissionButtonAndTheClaimPromptToEndTheAchievementTutorial()
	{
		RewardsTests.ResetAchievements();
		Play.ReturningPlayer(() => { Global.totalNoOfCustomersServed = 100; Global.isUpgradeScreenOnBoardingDone = true; });
		string map = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
			"click DailyQuestButton", "click QuestCloseButton", "click Level_1/LevelButton", "wait 1", "show");
		Assert.Contains("state: LevelSelectionState", map);
		// The level button was tapped while the achievement tutorial was pending, so the player
		// stays on the level map instead of entering play.
		Assert.False(Global.isGamePlayState);

		// The claim buttons wait for the tutorial's own prompt.
		int coins = GameManager.TC;
		string tutorial = Play.Commands("click AchievementButton", "wait 2",
			"click AchievementGrid/Slot1/AchievementRow(Clone)/ClaimButton/Button");
		Assert.Equal(coins, GameManager.TC);
		// Tapping OnBoarding19, the tutorial's own prompt, pays the first row's 100 coins and
		// marks the tutorial done.
		string done = Play.Commands("click OnBoarding19", "click AchievementCloseButton", "wait 1", "show");
		Assert.Equal(coins + 100, GameManager.TC);
		Assert.True(Global.isAchievementOnBoardingDone);
		Assert.Contains("state: LevelSelectionState", done);

		// Then the daily quest tutorial, its button first; the map's buttons lead on.
		string back = Play.Commands("click DailyQuestButton", "click QuestCloseButton", "click LevelMapBackButton", "wait 3", "show");
		Assert.Contains("state: CitySelectionState", back);
		// Reaching the upgrade screen from the city map shows that the map's buttons are no longer
		// held by the tutorial.
		string upgrades = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
			"click UpgradeButton", "wait 3", "show");
		Assert.Contains("state: UpgradeMenuState", upgrades);
		Assert.DoesNotContain("EXCEPTION", map + tutorial + done + upgrades + back);
	}

	[Fact]
	public void WithQuestsOnTheDaysQuestsShowAndOneDoneByUpgradingPaysWhenTheWindowEnds()
	{
		// The quest location index is a static the quest setup can change. It is saved here and
		// restored in finally.
		int location = Global.specificQuestLocationIndex;
		try
		{
			UpgradeTests.ToTheCity(() =>
			{
				Global.shouldActivateQuestForPlayer = true;
				Global.IsQuestActivatedOnBoardingDone = true;
				Global.isUpgradeScreenOnBoardingDone = true;
				GameManager.TC = 100000;
			});
			// The 100000 coins pay for buying one appliance and then one ingredient after
			// switching the upgrade type. Together these complete the upgrade-two-items quest,
			// which is logged as quest_cleared.
			string bought = Play.Commands("click StatPlayButton", "wait 2", "click DailyQuestButton", "click QuestCloseButton", "click UpgradeButton", "wait 3",
				"UpgradeMenuState.OnApplianceBuyClick 2", "UpgradeMenuState.OnClickUpgradeType 1", "UpgradeMenuState.OnIngredientsBuyClick 0");
			Assert.Contains("[Firebase] quest_cleared", bought);

			string quests = Play.Commands("LevelSelection.OnClickLevelSelectionEvents 4", "wait 1", "click QuestsTab/Off", "show");
			Assert.Contains("QuestTab/QuestRow1/Description: Complete 3 levels", quests);
			Assert.Contains("QuestTab/QuestRow1/Progress: 0/3", quests);
			Assert.Contains("QuestTab/QuestRow3/Description: Upgrade 2 kitchen items", quests);
			Assert.Contains("QuestTab/QuestRow3/Progress: 2/2", quests);
			// questUI[2] is the third row, the upgrade quest. Its claim button shows while the
			// window still runs.
			Assert.True(MenuSystem.instance.GetComponent<AchievementsState>().questUI[2].claimButtonObject.activeSelf);

			// The quest window ends: the quest done pays its 2 gems.
			CustomQuestManager.startQuestTimer = DateTime.Now.AddHours(-25).ToString();
			// The window counts down from 24 hours, so a start saved 25 hours back ends it on the
			// next frame.
			int gems = GameManager.TG;
			string paid = Play.Commands("wait 1", "show");
			Assert.Equal(gems + 2, GameManager.TG);
			Assert.Contains("You earned 0 Coins, 2 Gems", paid);
			Assert.DoesNotContain("EXCEPTION", bought + quests + paid);
		}
		finally
		{
			// These run even when an assertion fails, because every value here is a static that
			// the next test would inherit.
			Global.shouldActivateQuestForPlayer = false;
			Global.autoEnableQuestPopup = false;
			Global.serverTimeForQuest = null;
			Global.specificQuestLocationIndex = location;
			// Clears the three reward slots that the quest set filled.
			Array.Clear(AchievementsState.currentQuestRewardAmount, 0, 3);
		}
	}

	// The quest clock starts once the server time is known and the quest screen is open.
	[Fact]
	public void WithQuestsOnANewDaysWindowCountsDownOnTheQuestTab()
	{
		Play.ReturningPlayer(() => Global.shouldActivateQuestForPlayer = true);
		string first = Play.Commands("CitySelectionState.OnClickCustomAchievementButton", "wait 1", "click QuestsTab/Off", "show");
		string later = Play.Commands("wait 2", "show");
		// The first reading must be 23h:59m:5Ns, a few seconds into a fresh window.
		Match start = Regex.Match(first, @"QuestTab/QuestTimer: (23h:59m:5\ds)\n");
		Match next = Regex.Match(later, @"QuestTab/QuestTimer: (\S+)\n");
		Assert.True(start.Success, first);
		// Timer strings of equal width compare ordinally in time order. For example, "23h:59m:58s"
		// read first sorts above "23h:59m:56s" read two seconds later.
		Assert.True(string.CompareOrdinal(start.Groups[1].Value, next.Groups[1].Value) > 0, next.Value);
		Assert.DoesNotContain("EXCEPTION", first + later);
	}

	[Fact]
	public void AWindowSavedOverADayAgoEndsOnTheQuestTabAndPaysItsDoneQuest()
	{
		Play.ReturningPlayer(() =>
		{
			Global.shouldActivateQuestForPlayer = true;
			// A window saved 25 hours ago, with quest 0 done and worth 200. Since 200 is not below
			// 10, it pays coins.
			PlayerPrefs.SetString("startQuestTimer", DateTime.Now.AddHours(-25).ToString());
			PlayerPrefs.SetInt("isQuestStarted", 1);
			PlayerPrefs.SetInt("QuestUnlocked0", 1);
			PlayerPrefs.SetInt("currentQuestRewardAmount0", 200);
		});
		int coins = GameManager.TC;
		string paid = Play.Commands("CitySelectionState.OnClickCustomAchievementButton", "wait 1", "click QuestsTab/Off", "wait 1", "show");
		Assert.Equal(coins + 200, GameManager.TC);
		Assert.Contains("NotificationText: Quest claimed\\nYou earned 200 Coins, 0 Gems", paid);
		Assert.False(MenuSystem.instance.GetComponent<AchievementsState>().questUI[0].claimButtonObject.activeSelf);
		// After paying, a new window starts at the current time, so the saved start is less than a
		// minute old.
		Assert.True(DateTime.Now - Convert.ToDateTime(CustomQuestManager.startQuestTimer) < TimeSpan.FromMinutes(1));
		Assert.DoesNotContain("EXCEPTION", paid);
	}

	[Fact]
	public void AnEndedWindowsDoneGemQuestsPayTheirSum()
	{
		// Rewards below 10 are gems: the window's two done quests pay 2 and 3.
		Play.ReturningPlayer(() =>
		{
			Global.shouldActivateQuestForPlayer = true;
			PlayerPrefs.SetString("startQuestTimer", DateTime.Now.AddHours(-25).ToString());
			PlayerPrefs.SetInt("isQuestStarted", 1);
			for (int i = 0; i < 2; i++)
			{
				PlayerPrefs.SetInt("QuestUnlocked" + i, 1);
				// Rewards of i + 2 give 2 and 3, which sum to the 5 gems asserted below.
				PlayerPrefs.SetInt("currentQuestRewardAmount" + i, i + 2);
			}
		});
		int gems = GameManager.TG;
		string paid = Play.Commands("CitySelectionState.OnClickCustomAchievementButton", "wait 1", "click QuestsTab/Off", "wait 1", "show");
		Assert.Equal(gems + 5, GameManager.TG);
		Assert.Contains("NotificationText: Quest claimed\\nYou earned 0 Coins, 5 Gems", paid);
		Assert.DoesNotContain("EXCEPTION", paid);
	}

	[Fact]
	public void TheMapsWheelOpensByATapAndTheThirdStakePaysFromItsOwnTable()
	{
		Play.ReturningPlayer(() => PlayerExperience.PL = 10);
		string open = Play.Commands("click FortuneWheelCanvas/FortuneWheel", "wait 1", "show");
		Assert.Contains("state: SlotMachineState", open);

		// The first spin is a double coin chain: 1000 coins at the 300 stake (200 at the first).
		int coins = GameManager.TC;
		// SpinButton3 is the third stake. The seven seconds cover the spin before the result
		// shows.
		string won = Play.Commands("click SpinButton3", "wait 7", "show");
		Assert.Equal(coins + 1000, GameManager.TC);
		Assert.Contains("SlotMachineScreen/Title/TitleText: Winner", won);
		Assert.DoesNotContain("EXCEPTION", open + won);
	}

	[Fact]
	public void TheCookOffPopupReadsAsEnglish()
	{
		Play.ReturningPlayer();
		// Argument 1 opens the popup whose text names Pizza Street.
		string popup = Play.Commands("CitySelectionState.OnClickCookOffButton 1", "show");
		Assert.Contains("Complete15Levels: Complete 15 special levels of Pizza Street and earn", popup);
		Assert.DoesNotContain("EXCEPTION", popup);
	}
}
