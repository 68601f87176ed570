using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the achievements or missions tab (a prefab under a grid child). Its claim button
/// pays the reward of the achievement or mission it shows (achievementUI.id), on the tab that is
/// open, and redraws the screen.
/// </summary>
public class UIForAchievement : MonoBehaviour
{
	public AchievementUI achievementUI = new AchievementUI();

	void Start()
	{
		if (achievementUI.claimButtonObject != null && achievementUI.claimButtonObject.transform.childCount > 0)
		{
			Button claimButton = achievementUI.claimButtonObject.transform.GetChild(0).GetComponent<Button>();
			if (claimButton != null)
			{
				claimButton.onClick.AddListener(OnClickClaim);
			}
		}
	}

	/// <summary>
	/// Pays the row's reward once: coins and XP, with the currency-sourced analytics.
	/// </summary>
	public void OnClickClaim()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		int id = achievementUI.id;
		int coins = 0;
		int xp = 0;

		if (Global.newScreenTab == "MissionsTab")
		{
			MissionData mission = NewMissionManager._newMissionLIst[Global.cityID][id];
			if (!mission.isUnlocked || mission.isClaimed)
				return;
			mission.isClaimed = true;
			coins = mission.coins;
			xp = mission.xp;
			NewMissionManager.SaveMission(Global.cityID);
			NewMissionManager.Instance.claimMissionRewardClicked = true;
			Global.sourceType = "Mission Reward";
			Global.sourceName = "city" + (Global.cityID + 1) + "mission" + (id + 1);
		}
		else
		{
			CustomAchievement achievement = CustomAchievementsManager.customAchievements[id];
			if (!achievement.isUnlocked || achievement.isClaimed)
				return;
			achievement.isClaimed = true;
			coins = achievement.coins;
			xp = achievement.xp;
			CustomAchievementsManager.instance.SaveCustomAchievements();
			CustomAchievementsManager.instance.claimAchievementClicked = true;
			Global.sourceType = "Achievement Reward";
			Global.sourceName = achievement.name;
		}

		GameManager.TC += coins;
		PlayerExperience.PX += xp;
		PlayerExperience.CalculatePlayerExperience();
		PlayerExperience.IncreaseXPForSourceAndSync();

		Global.gcSourced = coins + "";
		Global.pcSourced = "0";
		Global.gcSourcedDouble = coins;
		Global.pcSourcedDouble = 0;
		Global.xpSourced = xp;
		Global.offerID = "null"; Global.pitchResult = "null"; Global.pitchID = "null";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

		MainMenuState.instance.UpdateTreasury();
		AchievementsState state = MenuSystem.instance.GetComponent<AchievementsState>();
		// The claim that the achievement tutorial asks for ends it and frees the claim buttons.
		if (Global.m_bIsAchievementOnBoarding)
		{
			Global.m_bIsAchievementOnBoarding = false;
			Global.isAchievementOnBoardingDone = true;
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.achievementClaimBtn);
			foreach (AchievementUI row in state.achievementUI)
				row.claimButtonObject.transform.GetChild(0).GetComponent<Button>().enabled = true;
		}
		state.UpdateUI();
	}
}
