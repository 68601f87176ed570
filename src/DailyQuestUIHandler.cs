using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily quest panel of the maps: its button (go_DailyQuestSystem), the quest list it opens,
/// the unclaimed-quest view and the reward popups, and the first-time daily quest onboarding.
/// </summary>
public class DailyQuestUIHandler : MonoBehaviour
{
	public static DailyQuestUIHandler Instance;

	/// <summary>
	/// True while a quest reward animation plays; back presses and popups wait for it.
	/// </summary>
	public static bool isDailyQuestAnimationPlaying;

	/// <summary>
	/// The daily quest button (trophy) on the map; it opens the quest list.
	/// </summary>
	public GameObject go_DailyQuestSystem;
	/// <summary>
	/// The quest list opened by the button.
	/// </summary>
	public GameObject go_QuestUI;
	/// <summary>
	/// The missions tab of the quest list (missions exist only in the city scenes).
	/// </summary>
	public GameObject go_MissionsTab;
	public GameObject go_UnClaimedQuestUI;
	public GameObject go_partyBusRewardpopUp;
	public GameObject go_PopUpEffect;
	public GameObject go_GrandRewardPopUp;
	/// <summary>
	/// "unlocked/total" achievements, shown in the quest list.
	/// </summary>
	public Text achievementsProgressText;

	/// <summary>
	/// True while the quest list is open.
	/// </summary>
	[HideInInspector]
	public bool isUIActive;

	/// <summary>
	/// False while the panel plays something that must not be interrupted; the store and the
	/// pause menu ignore taps meanwhile.
	/// </summary>
	[HideInInspector]
	public bool isInputEnabled = true;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Shows the daily quest button on the map.
	/// </summary>
	public void EnableDailyQuest()
	{
		if (!go_DailyQuestSystem.activeInHierarchy)
		{
			go_DailyQuestSystem.SetActive(true);
		}
	}

	/// <summary>
	/// Shows the missions tab of the quest list.
	/// </summary>
	public void EnableMissions()
	{
		go_MissionsTab.SetActive(true);
	}

	/// <summary>
	/// Refreshes the achievement count of the quest list after the achievements were re-checked.
	/// </summary>
	public void UpdateAchievementsUI()
	{
		int unlocked = 0;
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			if (CustomAchievementsManager.customAchievements[i].isUnlocked)
			{
				unlocked++;
			}
		}
		achievementsProgressText.text = unlocked + "/" + CustomAchievementsManager.noOfAchievements;
	}

	/// <summary>
	/// The first time the daily quests are available, points at the button (a "dailyQuest"
	/// onboarding, during which the store and the back key stay closed).
	/// </summary>
	public void ShowOnBoardingForDailyQuest()
	{
		if (Global.isDailyQuestGeneralOnBoardingDone || OnBoarding.instance.onBoardingPlaying)
		{
			return;
		}
		EnableDailyQuest();
		OnBoarding.instance.onBoardingPlaying = true;
		OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.dailyQuestTapOnButton);
	}

	/// <summary>
	/// The daily quest button: opens the quest list. A tap during the onboarding also completes it.
	/// </summary>
	public void OnClickShowUIButton()
	{
		if (!isInputEnabled || isDailyQuestAnimationPlaying)
		{
			return;
		}
		if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.dailyQuestTapOnButton)
		{
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dailyQuestTapOnButton);
			OnBoarding.instance.onBoardingPlaying = false;
			Global.isDailyQuestGeneralOnBoardingDone = true;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		go_QuestUI.SetActive(true);
		isUIActive = true;
	}

	/// <summary>
	/// Closes the quest list (back key or its close button).
	/// </summary>
	public void OnBack()
	{
		if (!isInputEnabled || isDailyQuestAnimationPlaying)
		{
			return;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		go_QuestUI.SetActive(false);
		isUIActive = false;
	}

	/// <summary>
	/// Closes the unclaimed-quest view.
	/// </summary>
	public void CloseUnlockedQuestUI()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		go_UnClaimedQuestUI.SetActive(false);
	}
}
