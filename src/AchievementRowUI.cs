using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parts of one achievement row of the achievements tab; id is the achievement it shows.
/// </summary>
[Serializable]
public class AchievementUI : ProgressRowUI
{
	public int id;
	public GameObject achievementUIObject;
}

/// <summary>
/// The parts of one mission row of the missions tab.
/// </summary>
[Serializable]
public class MissionsUIItems : ProgressRowUI
{
	public GameObject missionUIObject;
}

/// <summary>
/// What an achievement row and a mission row both show: progress, claim, texts and tick.
/// </summary>
[Serializable]
public class ProgressRowUI
{
	public Image achievementProgressBar;
	public GameObject claimButtonObject;
	public GameObject claimInfoObject;
	public Text currentProgressText;
	public Text descriptionText;
	public Text titleText;
	public Text rewardText;
	public Text statusText;
	public GameObject tickObject;
	public Text xpText;
}

/// <summary>
/// The mission rows of the missions tab.
/// </summary>
[Serializable]
public class MissionsUI
{
	public MissionsUIItems[] missionUIItems;
}

/// <summary>
/// The parts of one quest row of the quests tab.
/// </summary>
[Serializable]
public class QuestUIItems
{
	public GameObject claimButtonObject;
	public Image achievementProgressBar;
	public Text descriptionText;
	public Text currentProgressText;
}
