using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One daily quest: what it counts (type and sub-type), how much, its reward and its progress.
/// </summary>
[Serializable]
public class DailyQuest
{
	public int id;
	public e_QUEST_TYPE type;
	public e_QUEST_SUB_TYPE subType;
	public int target;
	public int progress;
	public int rewardCoins;
	public int rewardGems;
	public bool isCompleted;
	// Levels already counted by a unique-levels quest.
	public List<int> countedIDs = new List<int>();
}

/// <summary>
/// The daily quests. Each day a new set starts (SetQuestDataOnGameStart); the game reports what
/// the player does through OnEventForQuest, which advances the quest of the set that counts it.
/// A quest set comes from the quest data (DailyQuestServerHandler), and progress is kept in
/// PlayerPrefs.
/// </summary>
public class DailyQuestManager : MonoBehaviour
{
	public static DailyQuestManager Instance;

	// Raised with true when an event advanced a quest of the current set.
	public static event Action<bool> isQuestPresentInCurrentSet;

	// Raised when a new quest set is ready, so that an open screen can show the quest UI.
	public static event Action showQuestUIOnRefresh;
	public static bool isShowDailyQuestUIOnRefresh = false;

	public static List<DailyQuest> currentQuests = new List<DailyQuest>();

	// Levels completed one after another without a failure.
	List<int> continuousLevels = new List<int>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Starts today's quest set when the saved one is from another day, else restores the saved
	/// progress.
	/// </summary>
	public void SetQuestDataOnGameStart()
	{
		string today = DateTime.Now.ToString("yyyy-MM-dd");
		currentQuests = DailyQuestServerHandler.GetQuestSet();
		if (PlayerPrefs.GetString("DailyQuestDate", string.Empty) != today)
		{
			PlayerPrefs.SetString("DailyQuestDate", today);
			SaveQuests();
			isShowDailyQuestUIOnRefresh = true;
			if (showQuestUIOnRefresh != null)
				showQuestUIOnRefresh();
		}
		else
		{
			for (int i = 0; i < currentQuests.Count; i++)
			{
				currentQuests[i].progress = PlayerPrefs.GetInt("DailyQuestProgress" + i, 0);
				currentQuests[i].isCompleted = PlayerPrefs.GetInt("DailyQuestCompleted" + i, 0) == 1;
			}
		}
	}

	/// <summary>
	/// Advances the quests of the current set that count this kind of event. id is the level
	/// (for unique-level quests); amount is how much counts (1 when not given).
	/// </summary>
	public static void OnEventForQuest<T1, T2>(T1 type, T2 subType, int id = -1, int amount = -1)
	{
		e_QUEST_TYPE questType = (e_QUEST_TYPE)(object)type;
		e_QUEST_SUB_TYPE questSubType = (e_QUEST_SUB_TYPE)(object)subType;
		int count = amount > 0 ? amount : 1;
		bool isUpdated = false;

		for (int i = 0; i < currentQuests.Count; i++)
		{
			DailyQuest quest = currentQuests[i];
			if (quest.isCompleted || quest.type != questType || quest.subType != questSubType)
				continue;
			if (questSubType == e_QUEST_SUB_TYPE.Unique_Levels || questType == e_QUEST_TYPE.UniqueLevels)
			{
				if (quest.countedIDs.Contains(id))
					continue;
				quest.countedIDs.Add(id);
				if (Instance != null && !Instance.continuousLevels.Contains(id))
					Instance.continuousLevels.Add(id);
			}

			quest.progress = Mathf.Min(quest.progress + count, quest.target);
			isUpdated = true;
			if (quest.progress >= quest.target)
			{
				quest.isCompleted = true;
				Global.dailyQuestID = quest.id;
				Global.dailyQuestName = quest.type.ToString();
				Global.dailyQuestSubTitle = quest.subType.ToString();
				Global.gcSourcedDouble = quest.rewardCoins;
				Global.pcSourcedDouble = quest.rewardGems;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.quest_cleared);
				// The quest of the same slot in the running set is done, with this reward (coins, or
				// gems when it pays none): the quest window pays it when it ends.
				if (i < CustomQuestManager.currentQuest.Length)
				{
					CustomQuestManager.currentQuest[i].isUnlocked = true;
					CustomQuestManager.currentQuest[i].rewardAmount = quest.rewardCoins > 0 ? quest.rewardCoins : quest.rewardGems;
					AchievementsState.currentQuestRewardAmount[i] = CustomQuestManager.currentQuest[i].rewardAmount;
					Global.SaveQuestData();
				}
			}
		}

		if (isUpdated)
		{
			SaveQuests();
			if (isQuestPresentInCurrentSet != null)
				isQuestPresentInCurrentSet(true);
		}
	}

	/// <summary>
	/// A failed level (-1) ends the run of levels completed in a row; starting a level that is
	/// already in the run takes it out, so a replay does not count twice.
	/// </summary>
	public void ClearContinuousLevelArray(int levelNumber)
	{
		if (levelNumber == -1)
			continuousLevels.Clear();
		else
			continuousLevels.Remove(levelNumber);
	}

	static void SaveQuests()
	{
		for (int i = 0; i < currentQuests.Count; i++)
		{
			PlayerPrefs.SetInt("DailyQuestProgress" + i, currentQuests[i].progress);
			PlayerPrefs.SetInt("DailyQuestCompleted" + i, currentQuests[i].isCompleted ? 1 : 0);
		}
	}
}
