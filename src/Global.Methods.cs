/*
 * The remaining Global members the screens call: the saved demo, seasonal-event and offer values,
 * the challenge notification date and the quest save/reset.
 */
using UnityEngine;

public partial class Global
{
	public static bool IsDemoLevelCompleted
	{
		get { return PlayerPrefsX.GetBool("IsDemoLevelCompleted", false); }
		set { PlayerPrefsX.SetBool("IsDemoLevelCompleted", value); }
	}

	/// <summary>The progression event for completing the pasta street is sent once per profile.</summary>
	public static bool isTPGameProgressionFiredForPastaLocationCompleted
	{
		get { return PlayerPrefsX.GetBool("isTPGameProgressionFiredForPastaLocationCompleted", false); }
		set { PlayerPrefsX.SetBool("isTPGameProgressionFiredForPastaLocationCompleted", value); }
	}

	public static int LatestSeasonalEventLevelUnlocked
	{
		get { return PlayerPrefs.GetInt("LatestSeasonalEventLevelUnlocked", 1); }
		set { PlayerPrefs.SetInt("LatestSeasonalEventLevelUnlocked", value); }
	}

	/// <summary>The device language seen last; null until one is stored.</summary>
	public static string SystemOldlanguage
	{
		get { return PlayerPrefs.GetString("SystemOldlanguage", null); }
		set { PlayerPrefs.SetString("SystemOldlanguage", value); }
	}

	/// <summary>The offer whose remaining count TotalOffersRemaining holds.</summary>
	public static string CurrentOfferID
	{
		get { return PlayerPrefs.GetString("CurrentOfferID", string.Empty); }
		set { PlayerPrefs.SetString("CurrentOfferID", value); }
	}

	public static int TotalOffersRemaining
	{
		get { return PlayerPrefs.GetInt("TotalOffersRemaining", 0); }
		set { PlayerPrefs.SetInt("TotalOffersRemaining", value); }
	}

	/// <summary>
	/// Stores the notification date of one challenge city ("notificationDateForChallenge{i}").
	/// </summary>
	public static void SavenotificationDateForChallenge(int cityIndex)
	{
		PlayerPrefs.SetString("notificationDateForChallenge" + cityIndex, notificationDateForChallenge[cityIndex]);
	}

	/// <summary>
	/// Stores the state of the running quests under the keys CustomQuestManager reads.
	/// </summary>
	public static void SaveQuestData()
	{
		for (int i = 0; i < CustomQuestManager.currentQuest.Length; i++)
		{
			PlayerPrefs.SetInt("currentQuestRewardAmount" + i, CustomQuestManager.currentQuest[i].rewardAmount);
			PlayerPrefs.SetInt("QuestUnlocked" + i, CustomQuestManager.currentQuest[i].isUnlocked ? 1 : 0);
			PlayerPrefs.SetInt("QuestClaimed" + i, CustomQuestManager.currentQuest[i].isClaimed ? 1 : 0);
			if (i < isQuestUnlocked.Length)
				isQuestUnlocked[i] = CustomQuestManager.currentQuest[i].isUnlocked;
		}
	}

	/// <summary>
	/// Clears the saved quest state and the per-slot reward amounts before new quests load.
	/// </summary>
	public static void ResetQuestData()
	{
		for (int i = 0; i < CustomQuestManager.currentQuest.Length; i++)
		{
			PlayerPrefs.SetInt("currentQuestRewardAmount" + i, 0);
			PlayerPrefs.SetInt("QuestUnlocked" + i, 0);
			PlayerPrefs.SetInt("QuestClaimed" + i, 0);
		}
		for (int i = 0; i < isQuestUnlocked.Length; i++)
			isQuestUnlocked[i] = false;
	}
}
