using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One quest of the running quest set: its reward and whether it is done (unlocked) and paid
/// (claimed).
/// </summary>
[Serializable]
public class QuestData
{
	public int id;
	public int rewardAmount;
	public bool isUnlocked;
	public bool isClaimed;
}

/// <summary>
/// The 24-hour quest set of the achievements screen: up to three quests that run from
/// startQuestTimer (a server date) for 24 hours, in one of the quest locations
/// (specificQuestLocation, rotated by Global.specificQuestLocationIndex). InitQuest starts the
/// next set; AchievementsState runs the timer, pays the quests and the gift box at the end.
/// </summary>
public class CustomQuestManager : MonoBehaviour
{
	public static CustomQuestManager instance;

	// Both timer branches of AchievementsState are alike; this only chooses between them.
	public static bool isCheatEnabledForQuest = false;

	// The city of each quest location; -1 marks an unused entry.
	public static int[] specificQuestLocation = new int[] { 0, 1, 2, 3, 4, 5, -1, -1 };

	// Reward of each of the three quests: coins (10 and more) or gems (below 10). The low-payout
	// bucket pays less.
	static readonly int[] questRewards = new int[] { 200, 300, 2 };
	static readonly int[] lowPayoutQuestRewards = new int[] { 100, 150, 1 };

	public static QuestData[] currentQuest = CreateQuests();

	// The quests of the running set.
	public static QuestData[] currentRunningQuests = currentQuest;

	void Awake()
	{
		instance = this;
		// The saved quest set: what a window's end pays (AchievementsState reads the reward of a
		// done quest from its currentQuestRewardAmount).
		currentRunningQuests = currentQuest = CreateQuests();
		for (int i = 0; i < currentQuest.Length; i++)
			AchievementsState.currentQuestRewardAmount[i] = currentQuest[i].rewardAmount;
	}

	/// <summary>
	/// The quest clock of this scene. With quests on, a player without a quest set gets one as the
	/// scene starts (quests done before the quest screen opens count in it). Once the server time is
	/// known and the quest screen is open (it shows the countdown, and a window's end pays only while
	/// it is current), AchievementsState's clock currentServerDateTimeForQuest takes the server time,
	/// a window starts when none runs (online only, AssignServerTime), and the clock's coroutine
	/// SetCurrentServerTimeForQuest starts: it waits for a stored server time and for
	/// waitForInitialization, then ticks and runs the window's countdown.
	/// </summary>
	IEnumerator Start()
	{
		if (isEligibleForQuest && !isQuestStarted)
			InitQuest();
		AchievementsState achievements = FindObjectOfType<AchievementsState>();
		yield return new WaitUntil(() => SessionHandler.isServerTimeFetched && MenuSystem.instance.CurrentStateID == StateID.AchievementState);
		AchievementsState.currentServerDateTimeForQuest = SessionHandler.instance.currentTimeFromServer;
		Global.serverTimeForQuest = AchievementsState.currentServerDateTimeForQuest.ToString();
		if (isEligibleForQuest)
			achievements.AssignServerTime();
		AchievementsState.waitForInitialization = true;
		achievements.StartCoroutine("SetCurrentServerTimeForQuest");
	}

	/// <summary>
	/// The quests are open to the player once the game has activated them.
	/// </summary>
	public static bool isEligibleForQuest
	{
		get { return Global.shouldActivateQuestForPlayer; }
	}

	/// <summary>
	/// The server date at which the running quest set started; empty when none runs.
	/// </summary>
	public static string startQuestTimer
	{
		get { return PlayerPrefs.GetString("startQuestTimer", string.Empty); }
		set { PlayerPrefs.SetString("startQuestTimer", value); }
	}

	public static bool isQuestStarted
	{
		get { return PlayerPrefs.GetInt("isQuestStarted", 0) == 1; }
		set { PlayerPrefs.SetInt("isQuestStarted", value ? 1 : 0); }
	}

	public static bool isQuestEnded
	{
		get { return PlayerPrefs.GetInt("isQuestEnded", 0) == 1; }
		set { PlayerPrefs.SetInt("isQuestEnded", value ? 1 : 0); }
	}

	public static bool isQuestCalloutShown
	{
		get { return PlayerPrefs.GetInt("isQuestCalloutShown", 0) == 1; }
		set { PlayerPrefs.SetInt("isQuestCalloutShown", value ? 1 : 0); }
	}

	static QuestData[] CreateQuests()
	{
		QuestData[] quests = new QuestData[3];
		for (int i = 0; i < quests.Length; i++)
		{
			quests[i] = new QuestData();
			quests[i].id = i;
			quests[i].rewardAmount = PlayerPrefs.GetInt("currentQuestRewardAmount" + i, 0);
			quests[i].isUnlocked = PlayerPrefs.GetInt("QuestUnlocked" + i, 0) == 1;
			quests[i].isClaimed = PlayerPrefs.GetInt("QuestClaimed" + i, 0) == 1;
		}
		return quests;
	}

	/// <summary>
	/// Starts the next quest set in the current quest location: new quests, not done, with
	/// their rewards stored as "currentQuestRewardAmount0..2".
	/// </summary>
	public void InitQuest()
	{
		int[] rewards = Global.isLowPayoutQuestBucket ? lowPayoutQuestRewards : questRewards;
		for (int i = 0; i < currentQuest.Length; i++)
		{
			currentQuest[i].rewardAmount = rewards[i];
			currentQuest[i].isUnlocked = false;
			currentQuest[i].isClaimed = false;
			PlayerPrefs.SetInt("currentQuestRewardAmount" + i, rewards[i]);
			PlayerPrefs.SetInt("QuestUnlocked" + i, 0);
			PlayerPrefs.SetInt("QuestClaimed" + i, 0);
		}
		currentRunningQuests = currentQuest;
		isQuestStarted = true;
		isQuestEnded = false;
	}
}
