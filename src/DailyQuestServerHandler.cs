using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Fetches the daily quest data: the quest set of each variant (Global.dailyQuestVariant "A" or
/// "B"), from the game config's "dailyQuests" entry. Without that entry a set of three level
/// and upgrade quests is used.
/// </summary>
public class DailyQuestServerHandler : MonoBehaviour
{
	public static DailyQuestServerHandler Instance;

	static JSONNode questData;

	void Awake()
	{
		Instance = this;
	}

	// With quests on for this player, today's set loads as the game starts.
	void Start()
	{
		if (Global.shouldActivateQuestForPlayer)
			DownloadDataFromServer();
	}

	/// <summary>
	/// Reads the quest data and starts today's quest set.
	/// </summary>
	public void DownloadDataFromServer()
	{
		questData = StoreConfig.Get("dailyQuests");
		if (DailyQuestManager.Instance)
			DailyQuestManager.Instance.SetQuestDataOnGameStart();
	}

	/// <summary>
	/// A new copy of the quest set of the current variant.
	/// </summary>
	public static List<DailyQuest> GetQuestSet()
	{
		if (questData == null)
			questData = StoreConfig.Get("dailyQuests");

		List<DailyQuest> quests = new List<DailyQuest>();
		string variant = string.IsNullOrEmpty(Global.dailyQuestVariant) ? "A" : Global.dailyQuestVariant;
		JSONNode set = questData != null ? questData[variant] : null;
		if (set != null && set.Count > 0)
		{
			for (int i = 0; i < set.Count; i++)
			{
				DailyQuest quest = new DailyQuest();
				quest.id = i + 1;
				quest.type = (e_QUEST_TYPE)Enum.Parse(typeof(e_QUEST_TYPE), set[i]["type"].Value);
				quest.subType = (e_QUEST_SUB_TYPE)Enum.Parse(typeof(e_QUEST_SUB_TYPE), set[i]["subType"].Value);
				quest.target = set[i]["target"].AsInt;
				quest.rewardCoins = set[i]["coins"].AsInt;
				quest.rewardGems = set[i]["gems"].AsInt;
				quests.Add(quest);
			}
			return quests;
		}

		quests.Add(NewQuest(1, e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Levels, 3, 200, 0));
		quests.Add(NewQuest(2, e_QUEST_TYPE.StarsCollect, e_QUEST_SUB_TYPE.Stars, 6, 300, 0));
		quests.Add(NewQuest(3, e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Kitchen_Items, 2, 0, 2));
		return quests;
	}

	static DailyQuest NewQuest(int id, e_QUEST_TYPE type, e_QUEST_SUB_TYPE subType, int target, int coins, int gems)
	{
		DailyQuest quest = new DailyQuest();
		quest.id = id;
		quest.type = type;
		quest.subType = subType;
		quest.target = target;
		quest.rewardCoins = coins;
		quest.rewardGems = gems;
		return quest;
	}
}
