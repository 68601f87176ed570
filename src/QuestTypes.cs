using System;

/// <summary>
/// What a daily quest counts. DailyQuestManager.OnEventForQuest is handed one of these with an
/// e_QUEST_SUB_TYPE, and advances the quests of the current set that have both.
/// </summary>
public enum e_QUEST_TYPE
{
	StarsCollect,
	CompleteLevels,
	UniqueLevels,
	CityLevels,
	Upgrades
}

/// <summary>
/// The detail of a daily quest type: what kind of level or upgrade counts. None where the type
/// has no detail.
/// </summary>
public enum e_QUEST_SUB_TYPE
{
	None,
	Stars,
	Levels,
	Unique_Levels,
	Levels_Without_Losing_Customers,
	Kitchen_Items,
	Kitchen_Ingredents,
	Kitchen_Appliances,
	Exterior_Items
}
