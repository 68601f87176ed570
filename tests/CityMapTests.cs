/*
 * Drives the city map end to end through Play's command strings (clicks by object path, timed
 * waits, key presses, direct calls of state methods, and "show") and checks the dumped screen
 * text, the game's static fields and saved preferences. Every test starts from ToTheMap, which
 * boots a returning player and lets the test set statics on the fresh profile first. Those values
 * are then in place when the map builds. Statics outlive a test, so the tests that change shared
 * flags put them back.
 */
using System;
using StandIn;
using UnityEngine;
using Xunit;

// The city map (CitySelectionState), from a returning player's guest login.
public class CityMapTests
{
	// A returning player on the city map; setup runs on the fresh profile before the boot.
	static string ToTheMap(Action setup = null)
	{
		// The boot text is returned so that callers can include it in their EXCEPTION checks.
		return Play.ReturningPlayer(() =>
		{
			// Whatever the weekday: at player level 3 or above this week's challenge already scheduled
			// with its announcement (the 3 days before) not yet due.
			Global.ChallengeTriggerTime = DateTime.Now.AddDays(5).ToString();
			// Setup runs after the challenge schedule is set, so a test can override the schedule
			// along with anything else.
			if (setup != null) setup();
		});
	}

	[Fact]
	public void AnUnlockedCityOpensItsStatScreenWithHelpAndALockedOneItsPopup()
	{
		string boot = ToTheMap();

		// The one-second wait lets the stat screen open before its help button is clicked.
		string stat = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1",
			"click HelpButton1", "show");
		Assert.Contains("StatScreenCanvas/StatScreen/StatHeading: Pasta Street", stat);
		Assert.Contains("StatScreenCanvas/StatScreen/DailyBonusClaimButton/ClaimText: Claim", stat);
		Assert.Contains("LevelRewardPopUpCanvas/LevelRewardPopUp/InfoText: Come back every 24 hours to collect a reward in this street.", stat);

		// The help popup is closed first, then the stat screen, so that only the map's own objects
		// remain in the dump.
		string map = Play.Commands("click HelpCloseButton", "click StatCloseButton", "show");
		Assert.DoesNotContain("StatScreen/", map);
		Assert.Contains("CityMapScreen/City_1/Unlocked/CityName: Pasta Street", map);

		// Pizza Street wants player level 3.
		string locked = Play.Commands("click City_2/Locked/Signboard/Frame/Lock", "wait 1", "show");
		Assert.Contains("CityNotUnlockedPopUp/CityName: Pizza Street", locked);
		Assert.Contains("CityNotUnlockedPopUp/Description: Level 3", locked);
		// The boot output is part of this check, so errors logged during login also fail the test.
		Assert.DoesNotContain("EXCEPTION", boot + stat + map + locked);
	}

	[Fact]
	public void EnoughCoinsAndGemsBuyALockedCity()
	{
		// Player level 3 meets Pizza Street's requirement. The lock therefore opens the purchase
		// popup rather than the level popup of the first test.
		ToTheMap(() => { PlayerExperience.PL = 3; GameManager.TC = 1500; GameManager.TG = 8; });

		string popup = Play.Commands("click City_2/Locked/Signboard/Frame/Lock", "wait 1", "show");
		Assert.Contains("CityLockedPopUp/CoinsRequired: 1000", popup);
		Assert.Contains("CityLockedPopUp/GemsRequired: 5", popup);

		// Paying 1000 of 1500 coins and 5 of 8 gems leaves the 500 and 3 checked below. CUL1 is
		// the saved flag for City_2.
		string bought = Play.Commands("click UnlockCityButton", "wait 1", "show");
		Assert.Contains("[Topics] subscribe location_unlocked_2_pizza", bought);
		Assert.Contains("MenuHUD/TotalCoins: 500", bought);
		Assert.Contains("MenuHUD/TotalGems: 3", bought);
		Assert.Contains("StatScreen/StatPlayButton/PlayText: Play", bought);
		Assert.True(PlayerPrefsX.GetBool("CUL1"));
		Assert.DoesNotContain("EXCEPTION", popup + bought);
	}

	[Fact]
	public void TooFewCoinsShowTheNotEnoughPopup()
	{
		// The player has 999 coins, one short of the 1000 price, and exactly the 5 gems. The
		// failed purchase must leave the coins untouched and the city flag unset.
		ToTheMap(() => { PlayerExperience.PL = 3; GameManager.TC = 999; GameManager.TG = 5; });

		string shown = Play.Commands("click City_2/Locked/Signboard/Frame/Lock", "wait 1",
			"click UnlockCityButton", "show");
		Assert.Contains("TextPopUp/PopupText: Not enough coins", shown);
		Assert.Equal(999, GameManager.TC);
		Assert.False(PlayerPrefsX.GetBool("CUL1"));
	}

	[Fact]
	public void TheDailyBonusPaysOnceAndReturnsAfter24Hours()
	{
		ToTheMap();

		string claimed = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1",
			"click DailyBonusClaimButton", "wait 1", "show");
		Assert.Contains("MenuHUD/TotalCoins: 100", claimed);
		// "23:59:5" is a prefix match, so any remaining time from 23:59:50 to 23:59:59 passes.
		// That allows for the waits between the claim and the dump.
		Assert.Contains("StatScreen/DailyBonusTimer: 23:59:5", claimed);
		Assert.DoesNotContain("DailyBonusClaimButton/ClaimText", claimed);
		Assert.False(string.IsNullOrEmpty(PlayerPrefs.GetString("dailyBonusTimer0")));

		// The claim 25 hours back: the countdown has ended and the button is back.
		Global.dailyBonusTimer[0] = DateTime.Now.AddHours(-25).ToString();
		string ended = Play.Commands("wait 1.5", "show");
		Assert.Contains("StatScreen/DailyBonusClaimButton/ClaimText: Claim", ended);
		Assert.DoesNotContain("DailyBonusTimer:", ended);
	}

	[Fact]
	public void TheBackKeyClosesTheTopPopupThenLeavesTheMapForTheMainMenu()
	{
		ToTheMap();

		// Escape is pressed while the help popup is open over the stat screen. It must close only
		// that popup.
		string help = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1",
			"click HelpButton2", "key Escape", "show");
		Assert.DoesNotContain("LevelRewardPopUp/InfoText", help);
		Assert.Contains("StatScreen/StatPlayButton/PlayText: Play", help);

		string map = Play.Commands("key Escape", "show");
		Assert.Contains("state: CitySelectionState", map);
		Assert.DoesNotContain("StatScreen/", map);

		// Each Escape closes one layer: first the help popup, then the stat screen, and on the map
		// itself it leaves for the main menu. The 2-second wait covers that transition.
		string menu = Play.Commands("key Escape", "wait 2", "show");
		Assert.Contains("state: MainMenuState", menu);
		Assert.Contains("MainMenuScreen/PlayButton/PlayText: Play", menu);
	}

	[Fact]
	public void TheBackKeyClosesTheServersOfferPopupsAndTheSettingsBeforeLeavingTheMap()
	{
		IAPMenuUIElements.OfferShownOnce = false; // another test's map may have shown it
		ToTheMap();
		// Three seconds lets the offer popups appear, and each of the two Escapes closes one of
		// them.
		string offers = Play.Commands("wait 3", "key Escape", "key Escape", "show");
		Assert.DoesNotContain("OfferPopup/Title", offers);
		Assert.DoesNotContain("OfferEndedPopup/", offers);
		Assert.Contains("state: CitySelectionState", offers);

		SettingScript settings = MenuSystem.instance.GetComponent<SettingScript>();
		// The settings are opened by a direct state call. The SettingScript component's enabled
		// flag is what Escape turns off.
		Play.Commands("CitySelectionState.OnClickSettingButton");
		Assert.True(settings.enabled);
		string closed = Play.Commands("key Escape", "show");
		Assert.False(settings.enabled);
		Assert.Contains("state: CitySelectionState", closed);
		Assert.Contains("state: MainMenuState", Play.Commands("key Escape", "wait 2", "show"));
	}

	[Fact]
	public void TheBackKeyIsIgnoredWhileTheMapMovesToTheLevelMap()
	{
		ToTheMap();

		string ignored = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1",
			"click StatPlayButton", "key Escape", "show");
		Assert.Contains("state: CitySelectionState", ignored);

		string moved = Play.Commands("wait 2", "show");
		// The level map's load flag is a static; a new process starts without it.
		Global.loadLevelSelectionScreen = false;
		Assert.Contains("state: LevelSelectionState", moved);
	}

	[Fact]
	public void TheMapsButtonsAndPopupsCareerAchievementsAllLevelsCompleteAndWelcomeBack()
	{
		// Each ToTheMap call in this test boots the player again, so the four parts start from a
		// fresh map.
		ToTheMap();
		string career = Play.Commands("CitySelectionState.OnClickFBButton", "wait 2", "show");
		Assert.Contains("state: CareerState", career);
		Assert.Contains("state: CitySelectionState", Play.Commands("key Escape", "show"));

		ToTheMap();
		string achievements = Play.Commands("CitySelectionState.OnClickCustomAchievementButton", "wait 2", "show");
		Assert.Contains("state: AchievementState", achievements);

		// Pasta Street chosen, and every one of its levels won (the stars live in Global only).
		ToTheMap();
		Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatCloseButton");
		// The first city's levels occupy the first totalLevelsPerCity[0] entries of the flat stars
		// array.
		for (int i = 0; i < Global.totalLevelsPerCity[0]; i++)
			Global.starsAchievedPerLevel[i] = 2;
		Global.allLevelComplete = true;
		string complete, closed;
		// The try/finally restores the stars and the completion flag even if a command throws. The
		// assertions come afterwards.
		try
		{
			complete = Play.Commands("CitySelectionState.ShowAllLevelsCompletePopUp", "wait 1", "show");
			closed = Play.Commands("CitySelectionState.DisableAllLevelComplete", "show");
		}
		finally
		{
			for (int i = 0; i < Global.totalLevelsPerCity[0]; i++)
				Global.starsAchievedPerLevel[i] = 0;
			Global.allLevelComplete = false;
		}
		Assert.Contains("AllLevelsCompletedPopUp/Text: Well done! You have completed every level of Pasta Street.", complete);
		Assert.DoesNotContain("CityMapScreen/", complete);
		Assert.Contains("CityMapScreen/City_1/Unlocked/CityName: Pasta Street", closed);
		Assert.True(PlayerPrefsX.GetBool("lastLevelPopUpShowedPerCity0"));

		// The last session began 20 days ago: the welcome-back popup covers the map.
		ToTheMap(() => PlayerPrefs.SetString("sessionStartTime", DateTime.Now.AddDays(-20).ToString()));
		string away = Play.Commands("show");
		Assert.DoesNotContain("CityMapScreen/", away);
		string claimed = Play.Commands("CitySelectionState.OnClickClaimWelcomeBackReward", "show");
		Assert.Contains("MenuHUD/TotalGems: 5", claimed);
		Assert.Contains("CityMapScreen/City_1/Unlocked/CityName: Pasta Street", claimed);
		Assert.DoesNotContain("EXCEPTION", career + achievements + complete + closed + away + claimed);
	}

	[Fact]
	public void GooglePlayLoginOfflineShowsTheNoInternetPopup()
	{
		ToTheMap();

		string online = Play.Commands("CitySelectionState.OnClickGooglePlayLogin");
		Assert.Contains("[Social] not signed in", online);

		// With the network off, the same call shows the Oops notification instead of the signed-in
		// check logged above.
		string offline = Play.Commands("network off", "CitySelectionState.OnClickGooglePlayLogin", "show");
		Assert.Contains("NotificationPopUp/NotificationTitleText: Oops", offline);
		Assert.Contains("NotificationPopUp/NotificationText: Please check your internet connection and try again.", offline);
	}

	[Fact]
	public void DuringTheLocationDiscountBbqStreetCostsHalfWithItsCountdown()
	{
		// The 8-hour discount began an hour ago.
		ToTheMap(() =>
		{
			// The 8-hour discount started one hour ago. That leaves just under 7 hours, which the
			// countdown below shows as 0d:6h:5x.
			Global.LocationDiscountStartTimeNew = DateTime.Now.AddHours(-1).ToString();
			// At half price the player holds exactly BBQ Street's 3000 coins and 15 gems, so the
			// purchase leaves 0 coins. CUL6 is the saved flag for City_7.
			PlayerExperience.PL = 13; GameManager.TC = 3000; GameManager.TG = 15;
		});

		string popup = Play.Commands("wait 1", "click City_7/Locked/Signboard/Frame/Lock", "wait 1", "show");
		Assert.Contains("CityLockedPopUp/CoinsRequired: 3000", popup);
		Assert.Contains("CityLockedPopUp/GemsRequired: 15", popup);
		Assert.Contains("CityLockedPopUp/DiscountTimer/Timer: 0d:6h:5", popup);

		string bought = Play.Commands("click UnlockCityButton", "wait 1", "show");
		Assert.Contains("[Topics] subscribe location_unlocked_7_bbq", bought);
		Assert.Contains("MenuHUD/TotalCoins: 0", bought);
		Assert.True(PlayerPrefsX.GetBool("CUL6"));
	}
}
