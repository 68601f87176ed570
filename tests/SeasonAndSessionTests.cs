using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The seasonal event runs inside the game config's window; each launch is a session in analytics.
public class SeasonAndSessionTests
{
	[Fact]
	public void TheMapOffersTheSeasonalEventOnlyInsideTheConfigWindowAndItsLastLevelPaysTheReward()
	{
		try
		{
			// The shipped window is long past: no event entry on the map. Each launch is a new process
			// that holds no config yet: the splash writes the shipped one, then reads the saved one.
			Play.ReturningPlayer(() => Global.gameData = null);
			Assert.False(SeasonalEventManager.instance.seasonalEventButton.activeSelf);
			Play.Commands("quit");

			// The saved config's window around today, as the server would send it.
			string config = Path.Combine(Application.persistentDataPath, "ServerData.txt");
			File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "\"seasonalEventEndDate\":\"[^\"]*\"",
				"\"seasonalEventEndDate\":\"" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "\""));
			string map = Play.ReturningPlayer(() => Global.gameData = null, Application.persistentDataPath) + Play.Commands("show");
			Assert.Contains("SeasonalEventButton/EventName: Valentine", map);
			for (int i = 0; i < 14; i++) Global.starsAchievedPerSeasonalEvent[i] = 1;
			Global.SaveEventStarsAchievedPerLevel();

			string start = Play.Commands("click SeasonalEventButton", "wait 2", "click DailyQuestButton", "click QuestCloseButton",
				"click ChallengeLevel_15/LevelButton", "wait 2", "show");
			Assert.Contains("scene: City17", start);
			// Won (its ticket asks 1200 coins here), the event's last level pays them and the event's reward.
			int tc = GameManager.TC;
			Play.CoinsOnCounter(700, 700);
			string end = Play.Commands("wait 200");
			Assert.True(Global.isSeasonalEventCompleted);
			Assert.Equal(tc + 1400 + Global.seasonalEventCoinRewarded, GameManager.TC);
			Assert.DoesNotContain("EXCEPTION", map + start + end);
		}
		finally
		{
			LevelMapTests.EndTheSeasonalEvent();
			SeasonalEventManager.eventStartDate = SeasonalEventManager.eventEndDate = null;
		}
	}

	static int Lifetime(string output)
	{
		return int.Parse(Regex.Match(output, @"lifetime_seconds=(\d+)").Groups[1].Value);
	}

	[Fact]
	public void EachLaunchCountsASessionAndAddsItsTimeSinceTheFirstLaunch()
	{
		string first = Play.ReturningPlayer() + Play.Commands("quit");
		Assert.Contains("session_count=1,", first);
		string firstLaunch = PlayerPrefs.GetString("FirstLaunchDate");
		float played = Global.LifeTimeSessionTime;
		Assert.True(played >= Lifetime(first));

		string second = Play.ReturningPlayer(null, Application.persistentDataPath);
		Assert.Contains("session_count=2,", second);
		Assert.True(Lifetime(second) > played);
		Assert.Equal(firstLaunch, PlayerPrefs.GetString("FirstLaunchDate"));
	}
}
