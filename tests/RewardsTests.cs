using System;
using StandIn;
using UnityEngine;
using Xunit;

// The achievements screen, the daily quest window and the fortune wheel.
public class RewardsTests
{
	// Achievements are static data read once from PlayerPrefs: each test starts them unclaimed.
	internal static void ResetAchievements()
	{
		foreach (CustomAchievement a in CustomAchievementsManager.customAchievements)
		{
			a.currentProgress = 0;
			a.isUnlocked = false;
			a.isClaimed = false;
		}
	}

	[Fact]
	public void TheMissionButtonPausesTheLevelBehindTheAchievementsScreenWhoseRowsClaimOnce()
	{
		ResetAchievements();
		string start = Play.ReturningPlayer() + Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
			"click DailyQuestButton", "click QuestCloseButton", "click Level_1/LevelButton", "wait 5");
		int served = Global.totalNoOfCustomersServed;
		Global.totalNoOfCustomersServed = 100;
		try
		{
			string open = Play.Commands("click MissionButton/Button", "wait 1", "show", "Time.get_timeScale");
			Assert.Contains("state: AchievementState", open);
			Assert.Contains("AchievementGrid/Slot1/AchievementRow(Clone)/Progress: 100/100", open);
			Assert.Contains("AchievementGrid/Slot2/AchievementRow(Clone)/Progress: 100/1000", open);
			Assert.Contains("ClaimIndicator1/Count: !", open);
			Assert.EndsWith("0\n", open);

			// The completed row pays its 100 coins once; a row not complete pays nothing.
			int coins = GameManager.TC;
			string claim = Play.Commands("click AchievementGrid/Slot1/AchievementRow(Clone)/ClaimButton/Button", "show");
			Assert.Equal(coins + 100, GameManager.TC);
			AchievementsState screen = MenuSystem.instance.GetComponent<AchievementsState>();
			Assert.False(screen.achievementUI[0].claimButtonObject.activeSelf);
			screen.achievementUI[1].achievementUIObject.GetComponentInChildren<UIForAchievement>().OnClickClaim();
			screen.achievementUI[0].achievementUIObject.GetComponentInChildren<UIForAchievement>().OnClickClaim();
			Assert.Equal(coins + 100, GameManager.TC);

			string missions = Play.Commands("click MissionsTab/Off", "show");
			Assert.Contains("MissionGrid/Slot1/AchievementRow(Clone)/Title: Pasta Street mission 1", missions);
			Assert.DoesNotContain("AchievementGrid/", missions);

			string back = Play.Commands("key Escape", "wait 1", "show", "Time.get_timeScale");
			Assert.Contains("state: InGameState", back);
			Assert.EndsWith("1\n", back);
			Assert.DoesNotContain("EXCEPTION", open + claim + missions + back);
		}
		finally
		{
			Global.totalNoOfCustomersServed = served;
			ResetAchievements();
		}
	}

	[Fact]
	public void TheWheelPaysItsFirstSpinThenDrawsByTheOddsAndIgnoresTapsWhileTurning()
	{
		ResetAchievements();
		Play.ReturningPlayer();
		string open = Play.Commands("MenuSystem.changeState SlotMachineState true", "wait 1", "show");
		Assert.Contains("state: SlotMachineState", open);
		Assert.Contains("SlotMachineScreen/Title/TitleText: Spin", open);
		RandomRewardPosition wheel = UnityEngine.Object.FindObjectOfType<RandomRewardPosition>();
		Assert.Equal(8, wheel.rewardImageList.Count);

		// The first spin is always a double coin chain (200 at the first stake), credited as the
		// prize reaches the counter; a tap while the wheel turns does nothing.
		int coins = GameManager.TC;
		string spin = Play.Commands("click SpinButton1", "wait 1", "click SpinButton1", "show");
		Assert.Contains("SlotMachineScreen/Title/TitleText: Here we go", spin);
		string won = Play.Commands("wait 3.3", "show");
		Assert.Contains("SlotMachineScreen/Title/TitleText: Winner", won);
		Assert.Contains("SlotMachineScreen/RewardAnimation/RewardAmount: 200", won);
		Assert.Equal(coins, GameManager.TC);
		Play.Commands("wait 2");
		Assert.Equal(coins + 200, GameManager.TC);

		// Later spins roll on the default odds (miss up to 89.44, then a single coin chain up to
		// 96.61, ...): where a roll of 95 and one of 50 land when the wheel stops.
		Play.Commands("wait 5");
		string second = Play.Commands("SlotMachine.SetComboType 95", "SlotMachine.GiveReward", "show", "wait 2", "show");
		Assert.Contains("SlotMachineScreen/RewardAnimation/RewardAmount: 150", second);
		Assert.Contains("SlotMachineScreen/Coins: " + (coins + 350), second);
		string miss = Play.Commands("wait 5", "SlotMachine.SetComboType 50", "SlotMachine.GiveReward", "show", "wait 2");
		Assert.Contains("SlotMachineScreen/Title/TitleText: Try again", miss);
		Assert.Equal(coins + 350, GameManager.TC);

		string back = Play.Commands("key Escape", "wait 1", "show");
		Assert.Contains("state: CitySelectionState", back);
		Assert.DoesNotContain("EXCEPTION", open + spin + won + second + miss + back);
	}

	[Fact]
	public void AnExpiredQuestWindowPaysWhatWasEarnedAndStartsTheNextSet()
	{
		ResetAchievements();
		Play.ReturningPlayer();
		string map = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
			"click DailyQuestButton", "click QuestCloseButton");
		// What the quest server would have answered: quests on, the first quest (200 coins) and the
		// third (2 gems) done; no window yet.
		Play.Commands("PlayerPrefsX.SetBool shouldActivateQuestForPlayer true");
		int location = Global.specificQuestLocationIndex;
		try
		{
			Global.serverTimeForQuest = null;
			CustomQuestManager.startQuestTimer = string.Empty;
			CustomQuestManager.isQuestStarted = true;
			int[] rewards = { 200, 300, 2 };
			for (int i = 0; i < 3; i++)
			{
				AchievementsState.currentQuestRewardAmount[i] = rewards[i];
				CustomQuestManager.currentQuest[i].isUnlocked = i != 1;
				CustomQuestManager.currentQuest[i].isClaimed = false;
			}
			int coins = GameManager.TC, gems = GameManager.TG;

			// The screen's opening sets the quest clock to the server time (Global.serverTimeForQuest) and
			// opens a window there; that window is moved back to end 5 s after the opening.
			string open = Play.Commands("LevelSelection.OnClickLevelSelectionEvents 4");
			Assert.Equal(Global.serverTimeForQuest, CustomQuestManager.startQuestTimer);
			CustomQuestManager.startQuestTimer = Convert.ToDateTime(Global.serverTimeForQuest).AddHours(-24).AddSeconds(5).ToString();
			open += Play.Commands("wait 1", "click QuestsTab/Off");
			string counting = Play.Commands("wait 1.5", "click GiftBoxHelpButton", "show");
			Assert.Contains("state: AchievementState", counting);
			// 2.5 s after the opening the clock has ticked three times: 1 to 2 s are left of the window.
			Assert.Matches(@"QuestTab/QuestTimer: 00h:00m:0[12]s\n", counting);
			Assert.Matches(@"GiftBoxHelpPopup/GiftBoxTimer: .*Time left: 00h:00m:0[12]s", counting);
			string closed = Play.Commands("key Escape", "show");
			Assert.DoesNotContain("GiftBoxHelpPopup", closed);
			Assert.Contains("state: AchievementState", closed);

			string expired = Play.Commands("wait 5", "show");
			Assert.Contains("NotificationText: Quest claimed\\nYou earned 200 Coins, 2 Gems", expired);
			Assert.Equal(coins + 200, GameManager.TC);
			Assert.Equal(gems + 2, GameManager.TG);
			Assert.True(CustomQuestManager.isQuestStarted);
			Assert.False(CustomQuestManager.currentQuest[0].isUnlocked);
			Assert.NotEqual(location, Global.specificQuestLocationIndex);
			Assert.False(string.IsNullOrEmpty(CustomQuestManager.startQuestTimer));
			Assert.DoesNotContain("EXCEPTION", map + open + counting + closed + expired);
		}
		finally
		{
			// The quest statics go back to a player without quests.
			Global.shouldActivateQuestForPlayer = false;
			Global.autoEnableQuestPopup = false;
			Global.serverTimeForQuest = null;
			Global.specificQuestLocationIndex = location;
		}
	}
}
