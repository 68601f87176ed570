/*
 * The rewarded-video ads of the game. No ad network is here: every placement answers that no
 * ad is available, so its ad button shows disabled and nothing is rewarded.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public static AdManager instance;

	/// <summary>Ads watched by this player.</summary>
	public static int TotalAdsViewedCount
	{
		get { return PlayerPrefs.GetInt("TotalAdsViewedCount", 0); }
		set { PlayerPrefs.SetInt("TotalAdsViewedCount", value); }
	}
	/// <summary>The exterior item whose delivery an ad would speed up.</summary>
	public static int itemSelectedForExterior;

	public FreeCoinObjects freeCoinObjects;
	public FreeSpinObjects freeSpinObjects;
	public LevelEarningBoosterObjects levelEarningBoosterObjects;
	public ExteriorUpgradeSpeedupObjects exteriorUpgradeSpeedupObjects;
	public CappedTVObjects cappedTVObjects;
	public GameObject timerParticleForExterior;
	public GameObject coinParticle;

	/// <summary>Set once the result screen has asked for its ad this level.</summary>
	public bool isAdShownOnResultScreen;
	/// <summary>The coins a level-earning booster ad would add: the level's earnings without tips.</summary>
	public int levelEarningBoosterReward;

	void Awake()
	{
		instance = this;
	}

	public bool IsAdAvailable(AdPlacement placement)
	{
		return false;
	}

	/// <summary>Shows the placement's ad button enabled or disabled; with no ad it is disabled.</summary>
	public void CheckAdStatus(AdPlacement placement)
	{
		bool available = IsAdAvailable(placement);
		switch (placement)
		{
			case AdPlacement.Free_Coins:
				if (freeCoinObjects != null)
					SetButtons(freeCoinObjects.adEnabledButtton, freeCoinObjects.adDisabledButtton, available);
				break;
			case AdPlacement.Free_Spin:
				if (freeSpinObjects != null)
					SetButtons(freeSpinObjects.adEnabledButtton, freeSpinObjects.adDisabledButtton, available);
				break;
			case AdPlacement.Exterior_Upgrade_Speedup:
				if (exteriorUpgradeSpeedupObjects != null)
					SetButtons(exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior, exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior, available);
				break;
			case AdPlacement.Level_Earning_Booster:
				if (levelEarningBoosterObjects != null)
					SetButtons(levelEarningBoosterObjects.adEnabledButtton, levelEarningBoosterObjects.adDisabledButtton, available);
				break;
		}
	}

	private static void SetButtons(GameObject enabledButton, GameObject disabledButton, bool available)
	{
		if (enabledButton != null)
			enabledButton.SetActive(available);
		if (disabledButton != null)
			disabledButton.SetActive(!available);
	}

	public void GetRewardAmountForLevelEarningBooster(int earnings)
	{
		levelEarningBoosterReward = earnings > 0 ? earnings : 0;
		if (levelEarningBoosterObjects != null && levelEarningBoosterObjects.rewardAmountText != null)
			levelEarningBoosterObjects.rewardAmountText.text = levelEarningBoosterReward.ToString();
		CheckAdStatus(AdPlacement.Level_Earning_Booster);
	}

	public void RequestContent()
	{
	}

	public void CreateContent()
	{
	}

	public void ShowAdForFreeCoin()
	{
		Debug.Log("AdManager: no ad available");
		CheckAdStatus(AdPlacement.Free_Coins);
	}

	public void DisableCapTVAdPopup()
	{
		if (cappedTVObjects != null && cappedTVObjects.NextAdAvailablePopup != null)
			cappedTVObjects.NextAdAvailablePopup.SetActive(false);
	}
}
