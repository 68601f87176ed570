using System;
using UnityEngine;

/// <summary>
/// One mission of a city: its reward, its progress toward the target and whether it is done
/// (unlocked) and its reward taken (claimed).
/// </summary>
[Serializable]
public class MissionData
{
	public int targetProgress;
	public int currentProgress;
	public int xp;
	public int coins;
	public bool isUnlocked;
	public bool isClaimed;
}

/// <summary>
/// The missions of every city (_newMissionLIst[cityID][mission]; the titles are
/// "city{cityID+1}mission{n}"). LoadMission reads a city's missions with their saved progress;
/// MissionSystemManager advances them and SaveMission keeps them in PlayerPrefs.
/// </summary>
public class NewMissionManager : MonoBehaviour
{
	public static NewMissionManager Instance;

	public const int totalCities = 17;
	public const int missionsPerCity = 12;

	public static MissionData[][] _newMissionLIst = CreateMissionList();

	// Set by a claim from a mission row, so that AchievementsState keeps the scroll position while
	// it redraws the tab.
	public bool claimMissionRewardClicked = false;

	void Awake()
	{
		Instance = this;
	}

	static MissionData[][] CreateMissionList()
	{
		_newMissionLIst = new MissionData[totalCities][];
		for (int city = 0; city < totalCities; city++)
		{
			LoadMission(city);
		}
		return _newMissionLIst;
	}

	/// <summary>
	/// Reads the missions of a city with their saved progress. The n-th mission (0-based) of a
	/// city asks for more than the one before and pays more.
	/// </summary>
	public static void LoadMission(int cityIndex)
	{
		MissionData[] missions = new MissionData[missionsPerCity];
		for (int i = 0; i < missions.Length; i++)
		{
			missions[i] = new MissionData();
			missions[i].targetProgress = MissionTarget(i);
			missions[i].xp = 10 + 5 * i;
			missions[i].coins = 100 * (cityIndex + 1) + 50 * i;
			missions[i].currentProgress = PlayerPrefs.GetInt(Key(cityIndex, i, "Progress"), 0);
			missions[i].isUnlocked = PlayerPrefs.GetInt(Key(cityIndex, i, "Unlocked"), 0) == 1;
			missions[i].isClaimed = PlayerPrefs.GetInt(Key(cityIndex, i, "Claimed"), 0) == 1;
		}
		_newMissionLIst[cityIndex] = missions;
	}

	static int MissionTarget(int missionIndex)
	{
		int[] targets = new int[] { 1, 3, 5, 1, 10, 1, 5, 20, 1, 1, 1, 3 };
		return targets[missionIndex % targets.Length];
	}

	static string Key(int cityIndex, int missionIndex, string field)
	{
		return "Mission" + field + "_" + cityIndex + "_" + missionIndex;
	}

	/// <summary>
	/// Keeps the progress, unlock and claim of a city's missions in PlayerPrefs.
	/// </summary>
	public static void SaveMission(int cityIndex)
	{
		MissionData[] missions = _newMissionLIst[cityIndex];
		for (int i = 0; i < missions.Length; i++)
		{
			PlayerPrefs.SetInt(Key(cityIndex, i, "Progress"), missions[i].currentProgress);
			PlayerPrefs.SetInt(Key(cityIndex, i, "Unlocked"), missions[i].isUnlocked ? 1 : 0);
			PlayerPrefs.SetInt(Key(cityIndex, i, "Claimed"), missions[i].isClaimed ? 1 : 0);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Marks a mission of the current city done: progress at the target, unlocked, counted and
	/// reported once.
	/// </summary>
	public static void CompleteMission(int cityIndex, int missionIndex)
	{
		MissionData mission = _newMissionLIst[cityIndex][missionIndex];
		if (mission.isUnlocked || mission.isClaimed)
			return;
		mission.currentProgress = mission.targetProgress;
		mission.isUnlocked = true;
		Global.missionCompletedCount++;
		Global.missionName = "city" + (cityIndex + 1) + "mission" + (missionIndex + 1);
		Global.missionID = missionIndex + 1;
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.mission_cleared);
		SaveMission(cityIndex);
	}

	/// <summary>
	/// The pizza city's mission "buy an upgrade worth at least 4000 coins": done when the
	/// upgrade just bought (Global.upgradeCostForMission) cost that much.
	/// </summary>
	public static void CheckMissionForPurchaseUpgradeWortthAtleat4000CoinsPizza(Mission mission)
	{
		if (Global.cityID == (int)Global.City.PizzaStreet && Global.upgradeCostForMission >= 4000)
		{
			CompleteMission(Global.cityID, (int)mission);
		}
	}
}
