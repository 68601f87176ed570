using System;
using System.Threading;
using StandIn;
using UnityEngine;
using Xunit;

// The weekly challenge on the city map (CitySelectionState), from a returning
// player's guest login at player level 3 with Pasta Street, the only city and so the challenge city.
public class ChallengeTests
{
	// A returning player at level 3 on the city map, no challenge state left in the statics; setup runs
	// on the fresh profile before the boot.
	internal static string ToTheMap(Action setup = null)
	{
		return Play.ReturningPlayer(() =>
		{
			// The challenge state the game keeps in statics between sessions of one process.
			Global.preCityIDForEnableChallenge = -1;
			LevelSelection.challengeTimeRemaining = string.Empty;
			Array.Clear(Global.starsAchievedPerChallangeLevel, 0, Global.starsAchievedPerChallangeLevel.Length);
			for (int i = 0; i < Global.isChallangeUnlocked.Length; i++)
			{
				Global.isChallangeUnlocked[i] = false;
				Global.isChallengeEnabled[i] = false;
				Global.isChallangeCompleted[i] = false;
				Global.isChallangedtimerEnd[i] = false;
				Global.challangeTimer[i] = string.Empty;
				Global.notificationDateForChallenge[i] = string.Empty;
			}
			PlayerExperience.PL = 3;
			if (setup != null) setup();
		});
	}

	[Fact]
	public void AtLevelThreeTheChallengeCityIsPickedAndTheChallengeSetForTheComingFriday()
	{
		string boot = ToTheMap();

		Assert.Equal(0, Global.cityIDForEnableChallenge);
		DateTime start = Convert.ToDateTime(Global.ChallengeTriggerTime);
		Assert.Equal(DayOfWeek.Friday, start.DayOfWeek);
		Assert.InRange((start - DateTime.Now).TotalDays, 0, 7);
		Assert.Equal(start, Convert.ToDateTime(Global.notificationDateForChallenge[0]));
		Assert.DoesNotContain("EXCEPTION", boot);
	}

	[Fact]
	public void TheAnnouncementCountsDownAndAtZeroTheCookOffButtonAndChallengeTimerStart()
	{
		// The challenge starts in 8 seconds: the announcement runs until then (the game reads the
		// clock, so the test waits the real time).
		DateTime trigger = DateTime.Now.AddSeconds(8);
		ToTheMap(() => Global.ChallengeTriggerTime = trigger.ToString());

		string announced = Play.Commands("wait 0.5", "show");
		Assert.Contains("CarnivalAnnouncementTimerButton/Timer: 0d:0h:0m", announced);
		Assert.Contains("CarnivalAnnouncementTimerPopup/Reward/CoinReward: 2000", announced);
		Assert.Contains("CarnivalAnnouncementTimerPopup/Reward/GemReward: 10", announced);

		TimeSpan left = trigger.AddSeconds(1) - DateTime.Now;
		if (left > TimeSpan.Zero) Thread.Sleep(left);
		string started = Play.Commands("click AnnouncementCloseButton", "wait 1.5", "show");
		Assert.DoesNotContain("CarnivalAnnouncement", started);
		Assert.True(Global.isChallangeUnlocked[0]);
		Assert.Contains("City_1/ChallengeButton/TimeText: 3d:23h:59m", started);
		Assert.DoesNotContain("EXCEPTION", announced + started);
	}

	[Fact]
	public void TheAnnouncementKeepsCountingWhileWholeDaysAreLeft()
	{
		// The challenge starts in two days and a few seconds; the countdown is watched in the last
		// second before exactly two days are left.
		DateTime trigger = Convert.ToDateTime(DateTime.Now.AddDays(2).AddSeconds(3).ToString());
		ToTheMap(() => Global.ChallengeTriggerTime = trigger.ToString());

		TimeSpan left = trigger.AddDays(-2).AddSeconds(-0.9) - DateTime.Now;
		if (left > TimeSpan.Zero) Thread.Sleep(left);
		string counting = Play.Commands("wait 0.5", "show");
		Assert.Contains("CarnivalAnnouncementTimerButton/Timer: 2d:0h:0m", counting);
		Assert.False(Global.isChallangeUnlocked[0]);
	}

	[Fact]
	public void TheCookOffPopupShowsTheBuyInAndParticipatingPaysIt()
	{
		// The challenge began an hour ago and the player has won 20 Pasta Street levels.
		ToTheMap(() =>
		{
			Global.ChallengeTriggerTime = DateTime.Now.AddHours(-1).ToString();
			PlayerPrefsX.SetBool("isChallangeUnlocked0", true);
			for (int i = 0; i < 20; i++)
				PlayerPrefs.SetInt("starsAchievedPerLevel" + i, Global.Shuffle(3));
			GameManager.TC = 600; GameManager.TG = 8;
		});

		// The cook-off popup surfaces by itself over the map; closed, the map shows the challenge's
		// countdown on its button, and the button opens the popup again.
		string surfaced = Play.Commands("wait 1.5", "show");
		Assert.Contains("ChallengeModePopup/CoinCost: 500", surfaced);
		string map = Play.Commands("click ChallengeCloseButton", "show");
		Assert.Contains("City_1/ChallengeButton/TimeText: 3d:22h:5", map);
		string popup = Play.Commands("click City_1/ChallengeButton", "show");
		Assert.Contains("ChallengeModePopup/CoinCost: 500", popup);
		Assert.Contains("ChallengeModePopup/GemCost: 5", popup);
		Assert.Contains("ChallengeModePopup/CoinReward: 2000", popup);
		Assert.Contains("ChallengeModePopup/GemReward: 10", popup);
		Assert.Contains("ChallengeModePopup/Complete15Levels: ", popup);

		string paid = Play.Commands("click ParticipateButton", "wait 1", "show");
		Assert.Contains("[Topics] subscribe challenge_mode_engagers", paid);
		Assert.Contains("MenuHUD/TotalCoins: 100", paid);
		Assert.Contains("MenuHUD/TotalGems: 3", paid);
		Assert.DoesNotContain("ChallengeModePopup/", paid);
		Assert.True(PlayerPrefsX.GetBool("isChallengeEnabled0"));
		Assert.DoesNotContain("EXCEPTION", surfaced + map + popup + paid);
	}

	[Fact]
	public void BelowTheLevelRequirementTheParticipateButtonStaysDisabled()
	{
		ToTheMap(() =>
		{
			Global.ChallengeTriggerTime = DateTime.Now.AddHours(-1).ToString();
			PlayerPrefsX.SetBool("isChallangeUnlocked0", true);
			GameManager.TC = 600; GameManager.TG = 8;
		});

		string popup = Play.Commands("wait 1.5", "show");
		Assert.Contains("ChallengeModePopup/ParticipateDisabled/Requirement: ", popup);
		Assert.DoesNotContain("ParticipateButton", popup);
		Assert.Equal(600, GameManager.TC);
	}

	[Fact]
	public void WhenTheFourDaysRunOutTheChallengeEndsWithItsFinishPopup()
	{
		ToTheMap(() =>
		{
			Global.ChallengeTriggerTime = DateTime.Now.AddHours(-97).ToString();
			PlayerPrefsX.SetBool("isChallangeUnlocked0", true);
			PlayerPrefsX.SetBool("isChallengeEnabled0", true);
		});

		string ended = Play.Commands("wait 1.5", "show");
		Assert.True(CitySelectionState.instance.ChallangeModeFineshPopup.activeSelf);
		Assert.DoesNotContain("CityMapScreen/", ended);
		Assert.Equal(-1, Global.cityIDForEnableChallenge);
		Assert.Equal(0, Global.preCityIDForEnableChallenge);
		Assert.False(Global.isChallangeUnlocked[0]);

		string closed = Play.Commands("click ChallengeFinishCloseButton", "show");
		Assert.Contains("CityMapScreen/City_1/Unlocked/CityName: Pasta Street", closed);
		Assert.DoesNotContain("EXCEPTION", ended + closed);
	}

	[Fact]
	public void OfflineAChallengeLevelTapShowsTheOnlineToParticipatePopup()
	{
		// Bought into a challenge that began an hour ago.
		ToTheMap(() =>
		{
			Global.ChallengeTriggerTime = DateTime.Now.AddHours(-1).ToString();
			PlayerPrefsX.SetBool("isChallangeUnlocked0", true);
			PlayerPrefsX.SetBool("isChallengeEnabled0", true);
		});

		string stat = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "show");
		Assert.Contains("StatScreen/ChallengeStatScreen/ChallengeTimer: 3d:22h:5", stat);

		string levels = Play.Commands("click ChallengePlayButton", "wait 2", "show");
		Assert.Contains("state: LevelSelectionState", levels);
		Assert.Contains("ChallengeLevelGrid/ChallengeLevel_1/LevelButton/LevelNumber: 1", levels);

		string offline = Play.Commands("network off", "click ChallengeLevel_1/LevelButton", "wait 1", "show");
		Assert.Contains("NotificationPopUp/NotificationTitleText: Oops", offline);
		Assert.Contains("NotificationPopUp/NotificationText: Go online to take part in the challenge.", offline);
		Assert.Contains("state: LevelSelectionState", offline);
		Assert.DoesNotContain("EXCEPTION", stat + levels + offline);
	}

	[Fact]
	public void AllFifteenChallengeLevelsWonPayTheChallengeRewardOnTheLevelMap()
	{
		ToTheMap(() =>
		{
			Global.ChallengeTriggerTime = DateTime.Now.AddHours(-1).ToString();
			PlayerPrefsX.SetBool("isChallangeUnlocked0", true);
			PlayerPrefsX.SetBool("isChallengeEnabled0", true);
			for (int i = 0; i < 15; i++)
				PlayerPrefs.SetInt("starsChallangeAchievedPerLevel" + i, Global.Shuffle(2));
		});

		string paid = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1",
			"click ChallengePlayButton", "wait 2", "show");
		Assert.Contains("MenuHUD/TotalCoins: 2000", paid);
		Assert.Contains("MenuHUD/TotalGems: 10", paid);
		Assert.Contains("[Firebase] currency_sourced", paid);
		Assert.True(CitySelectionState.IsChallengeForCurrentWeekCompleted);
		Assert.False(Global.isChallengeEnabled[0]);
		Assert.DoesNotContain("EXCEPTION", paid);
	}

	[Fact]
	public void ALaunchAnHourIntoTheChallengeOpensItWithItsButtonAndPopup()
	{
		// The announcement's countdown ended while the game was closed: the challenge began an hour ago, locked.
		string boot = ToTheMap(() => Global.ChallengeTriggerTime = DateTime.Now.AddHours(-1).ToString());

		string popup = Play.Commands("wait 1.5", "show");
		Assert.True(Global.isChallangeUnlocked[0]);
		Assert.Contains("ChallengeModePopup/CoinCost: 500", popup);
		string map = Play.Commands("click ChallengeCloseButton", "show");
		Assert.Contains("City_1/ChallengeButton/TimeText: 3d:22h:5", map);
		Assert.DoesNotContain("EXCEPTION", boot + popup + map);
	}

	[Fact]
	public void AWonChallengeHoldsTheNextPickThroughItsDaysThenTheNextWeeksIsSet()
	{
		// Won (paid on the level map, its city cleared) in the challenge that began an hour ago.
		ToTheMap(() =>
		{
			Global.ChallengeTriggerTime = DateTime.Now.AddHours(-1).ToString();
			CitySelectionState.IsChallengeForCurrentWeekCompleted = true;
			PlayerPrefsX.SetBool("isChallangeCompleted0", true);
		});
		Assert.Equal(-1, Global.cityIDForEnableChallenge);

		// Eight days after that challenge began.
		string data = Application.persistentDataPath;
		Play.Commands("quit");
		string later = Play.ReturningPlayer(() => Global.ChallengeTriggerTime = DateTime.Now.AddDays(-8).ToString(), data);
		Assert.Equal(0, Global.cityIDForEnableChallenge);
		Assert.False(CitySelectionState.IsChallengeForCurrentWeekCompleted);
		DateTime start = Convert.ToDateTime(Global.ChallengeTriggerTime);
		Assert.Equal(DayOfWeek.Friday, start.DayOfWeek);
		Assert.InRange((start - DateTime.Now).TotalDays, 0, 7);
		Assert.DoesNotContain("EXCEPTION", later);
	}

	[Fact]
	public void AChallengeCitysFifteenWonLevelsCompleteThatCityOnceWhileAnotherIsSelected()
	{
		// Pizza Street's challenge runs, its 15 levels won earlier in the session (the level map read
		// their stars); Pasta Street is the selected city.
		string boot = ToTheMap(() =>
		{
			PlayerPrefs.SetInt("cityIDForEnableChallenge", 1);
			Global.ChallengeTriggerTime = DateTime.Now.AddHours(-1).ToString();
			PlayerPrefsX.SetBool("CUL1", true);
			PlayerPrefsX.SetBool("isChallangeUnlocked1", true);
			PlayerPrefsX.SetBool("isChallengeEnabled1", true);
			for (int i = 15; i < 30; i++)
				Global.starsAchievedPerChallangeLevel[i] = 2;
		});
		string later = boot + Play.Commands("wait 3");
		Assert.Equal(0, Global.cityID);
		Assert.True(Global.isChallangeCompleted[1]);
		Assert.False(Global.isChallangeCompleted[0]);
		Assert.Single(later.Split('\n'), line => line.StartsWith("[Firebase] challenge_completed"));
	}

	[Fact]
	public void AChallengeWonBeforeARestartIsPaidForItsOwnCityOnce()
	{
		// Pizza Street's challenge, its 15 levels won before the restart (its timer marked it complete,
		// so no new draw picks it); the city saved then is the one the level map pays.
		ToTheMap(() =>
		{
			PlayerPrefs.SetInt("cityIDForEnableChallenge", 1);
			PlayerPrefsX.SetBool("CUL1", true);
			PlayerPrefsX.SetBool("isChallangeCompleted1", true);
			for (int i = 15; i < 30; i++)
				PlayerPrefs.SetInt("starsChallangeAchievedPerLevel" + i, Global.Shuffle(2));
		});
		string[] toLevelMap = { "click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2", "show" };
		string paid = Play.Commands(toLevelMap);
		Assert.Contains("MenuHUD/TotalCoins: 2200", paid);
		// The reward popup shows what was paid, and only the challenge's own city is marked complete.
		Assert.Equal("2200", UnityEngine.Object.FindObjectOfType<LevelSelection>().challengeRewardCoinText.text);
		Assert.False(Global.isChallangeCompleted[0]);

		string data = Application.persistentDataPath;
		Play.Commands("quit");
		Play.ReturningPlayer(null, data);
		string again = Play.Commands(toLevelMap);
		Assert.Contains("MenuHUD/TotalCoins: 2200", again);
		Assert.DoesNotContain("EXCEPTION", paid + again);
	}
}
