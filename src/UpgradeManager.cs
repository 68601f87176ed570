using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The kitchen and exterior upgrade tables of every city, the player's levels in them (saved in
/// PlayerPrefs) and the install timers of exterior items. The tables are read once, before the
/// first screen uses them, from the text asset Resources/UpgradeData (JSON, the fields of
/// UpgradeData below).
/// </summary>
public class UpgradeManager : MonoBehaviour
{
	/// <summary>
	/// The layout of Resources/UpgradeData.
	/// </summary>
	[Serializable]
	public class UpgradeData
	{
		public ApplianceUpgradePerCity[] applianceUpgradePerCity;
		public IngredientUpgradePerCity[] ingredientUpgradePerCity;
		public ProductUpgradePerCity[] productUpgradePerCity;
		public ExteriorUpgradePerCity[] exteriorUpgradePerCity;
		public RefillData refill;
	}

	/// <summary>
	/// Gem price of a special item refill by the item's upgrade level, and the count a refill
	/// gives.
	/// </summary>
	[Serializable]
	public class RefillData
	{
		public int[] refillCostSI2, refillCostChoclateTruffle, refillCostChurros, refillCostDonuts, refillCostCookies,
			refillCostAsianPudding, refillCostBBQ_KeyLime, refillCostDanishPastry, refillCostCupcake, refillCostCakePop,
			refillBubbleTeaFortuneCookies, refillCostCherryTrat, refillCostBlackForestCake, refillCostTresLechesCake,
			refillCostTessaractChurros, refillCostRamen_Mochi, refillCostTaco_Flan;
		public int maxSI2, maxCountChoclateTruffle, maxCountChurros, maxCountDonuts, maxCountCookies, maxCountPudding,
			maxCountKeyLime, maxCountDanishPastry, maxCountCupcake, maxCountCakePop, maxCountFortuneCookie,
			maxCountCherryTrat, maxBlackForestCake, maxTresLechesCake, maxTessaractChurros, maxCountMochi, maxCountFlan;
	}

	public static UpgradeManager instance;

	public static ApplianceUpgradePerCity[] applianceUpgradePerCity;
	public static IngredientUpgradePerCity[] ingredientUpgardePerCity;
	public static ProductUpgradePerCity[] productUpgradePerCity;
	public static ExteriorUpgradePerCity[] exteriorUpgradePerCity;

	/// <summary>
	/// Levels bought in city 0, by item.
	/// </summary>
	public static int[] applianceUpgradeLevel;
	public static int[] ingredientUpgradeLevel;
	public static int[] productUpgradeLevel;
	/// <summary>
	/// Levels bought in the other cities: row cityID - 1, column item.
	/// </summary>
	public static int[,] newCitiesApplianceUpgradeLevel;
	public static int[,] newCitiesIngredientUpgradeLevel;
	public static int[,] newCitiesProductUpgradeLevel;

	public static int[] refillCostSI2, refillCostChoclateTruffle, refillCostChurros, refillCostDonuts, refillCostCookies,
		refillCostAsianPudding, refillCostBBQ_KeyLime, refillCostDanishPastry, refillCostCupcake, refillCostCakePop,
		refillBubbleTeaFortuneCookies, refillCostCherryTrat, refillCostBlackForestCake, refillCostTresLechesCake,
		refillCostTessaractChurros, refillCostRamen_Mochi, refillCostTaco_Flan;
	public static int maxSI2, maxCountChoclateTruffle, maxCountChurros, maxCountDonuts, maxCountCookies, maxCountPudding,
		maxCountKeyLime, maxCountDanishPastry, maxCountCupcake, maxCountCakePop, maxCountFortuneCookie,
		maxCountCherryTrat, maxBlackForestCake, maxTresLechesCake, maxTessaractChurros, maxCountMochi, maxCountFlan;

	/// <summary>
	/// Fill amounts (0 to 1) of the four effects of the selected exterior item, at its level and
	/// at the next one; set by CalculateNextUpgradeValue.
	/// </summary>
	public static float currentExtraCustomerProgress, currentWaitTimeProgress, currentTipAmountProgress, currentTipTimeProgress;
	public static float nextExtraCustomerProgress, nextWaitTimeProgress, nextTipAmountProgress, nextTipTimeProgress;

	const int MaxItemsPerCity = 32;

	static UpgradeManager()
	{
		LoadUpgradeData();
	}

	static void LoadUpgradeData()
	{
		UpgradeData data = JsonUtility.FromJson<UpgradeData>(((TextAsset)Resources.Load("UpgradeData")).text);
		applianceUpgradePerCity = data.applianceUpgradePerCity;
		ingredientUpgardePerCity = data.ingredientUpgradePerCity;
		productUpgradePerCity = data.productUpgradePerCity;
		exteriorUpgradePerCity = data.exteriorUpgradePerCity;

		RefillData refill = data.refill;
		refillCostSI2 = refill.refillCostSI2; refillCostChoclateTruffle = refill.refillCostChoclateTruffle;
		refillCostChurros = refill.refillCostChurros; refillCostDonuts = refill.refillCostDonuts;
		refillCostCookies = refill.refillCostCookies; refillCostAsianPudding = refill.refillCostAsianPudding;
		refillCostBBQ_KeyLime = refill.refillCostBBQ_KeyLime; refillCostDanishPastry = refill.refillCostDanishPastry;
		refillCostCupcake = refill.refillCostCupcake; refillCostCakePop = refill.refillCostCakePop;
		refillBubbleTeaFortuneCookies = refill.refillBubbleTeaFortuneCookies; refillCostCherryTrat = refill.refillCostCherryTrat;
		refillCostBlackForestCake = refill.refillCostBlackForestCake; refillCostTresLechesCake = refill.refillCostTresLechesCake;
		refillCostTessaractChurros = refill.refillCostTessaractChurros; refillCostRamen_Mochi = refill.refillCostRamen_Mochi;
		refillCostTaco_Flan = refill.refillCostTaco_Flan;
		maxSI2 = refill.maxSI2; maxCountChoclateTruffle = refill.maxCountChoclateTruffle; maxCountChurros = refill.maxCountChurros;
		maxCountDonuts = refill.maxCountDonuts; maxCountCookies = refill.maxCountCookies; maxCountPudding = refill.maxCountPudding;
		maxCountKeyLime = refill.maxCountKeyLime; maxCountDanishPastry = refill.maxCountDanishPastry;
		maxCountCupcake = refill.maxCountCupcake; maxCountCakePop = refill.maxCountCakePop;
		maxCountFortuneCookie = refill.maxCountFortuneCookie; maxCountCherryTrat = refill.maxCountCherryTrat;
		maxBlackForestCake = refill.maxBlackForestCake; maxTresLechesCake = refill.maxTresLechesCake;
		maxTessaractChurros = refill.maxTessaractChurros; maxCountMochi = refill.maxCountMochi; maxCountFlan = refill.maxCountFlan;

		LoadUpgradeLevel();
		for (int city = 0; city < applianceUpgradePerCity.Length; city++)
			UpdateUpgradeLevelAppliance(city);
		for (int city = 0; city < ingredientUpgardePerCity.Length; city++)
			UpdateUpgradeLevelIngredients(city);
		for (int city = 0; city < productUpgradePerCity.Length; city++)
			UpdateUpgradeLevelProduct(city);
		for (int city = 0; city < exteriorUpgradePerCity.Length; city++)
		{
			for (int item = 0; item < exteriorUpgradePerCity[city].interiorUpgrade.Length; item++)
				LoadSingleObject(city, item);
		}
	}

	#region Kitchen levels
	static void LoadUpgradeLevel()
	{
		int rows = Math.Max(1, Math.Max(applianceUpgradePerCity.Length, Math.Max(ingredientUpgardePerCity.Length, productUpgradePerCity.Length)) - 1);
		applianceUpgradeLevel = new int[MaxItemsPerCity];
		ingredientUpgradeLevel = new int[MaxItemsPerCity];
		productUpgradeLevel = new int[MaxItemsPerCity];
		newCitiesApplianceUpgradeLevel = new int[rows, MaxItemsPerCity];
		newCitiesIngredientUpgradeLevel = new int[rows, MaxItemsPerCity];
		newCitiesProductUpgradeLevel = new int[rows, MaxItemsPerCity];
		for (int id = 0; id < MaxItemsPerCity; id++)
		{
			applianceUpgradeLevel[id] = PlayerPrefs.GetInt("applianceUpgradeLevel" + id, 0);
			ingredientUpgradeLevel[id] = PlayerPrefs.GetInt("ingredientUpgradeLevel" + id, 0);
			productUpgradeLevel[id] = PlayerPrefs.GetInt("productUpgradeLevel" + id, 0);
			for (int row = 0; row < rows; row++)
			{
				newCitiesApplianceUpgradeLevel[row, id] = PlayerPrefs.GetInt("applianceUpgradeLevel" + (row + 1) + "_" + id, 0);
				newCitiesIngredientUpgradeLevel[row, id] = PlayerPrefs.GetInt("ingredientUpgradeLevel" + (row + 1) + "_" + id, 0);
				newCitiesProductUpgradeLevel[row, id] = PlayerPrefs.GetInt("productUpgradeLevel" + (row + 1) + "_" + id, 0);
			}
		}
	}

	/// <summary>
	/// Saves the level counters of every city (keys "…UpgradeLevel" + id for city 0, and
	/// "…UpgradeLevel" + city + "_" + id for the others).
	/// </summary>
	public static void SaveUpgradeLevel()
	{
		for (int id = 0; id < MaxItemsPerCity; id++)
		{
			PlayerPrefs.SetInt("applianceUpgradeLevel" + id, applianceUpgradeLevel[id]);
			PlayerPrefs.SetInt("ingredientUpgradeLevel" + id, ingredientUpgradeLevel[id]);
			PlayerPrefs.SetInt("productUpgradeLevel" + id, productUpgradeLevel[id]);
			for (int row = 0; row < newCitiesApplianceUpgradeLevel.GetLength(0); row++)
			{
				PlayerPrefs.SetInt("applianceUpgradeLevel" + (row + 1) + "_" + id, newCitiesApplianceUpgradeLevel[row, id]);
				PlayerPrefs.SetInt("ingredientUpgradeLevel" + (row + 1) + "_" + id, newCitiesIngredientUpgradeLevel[row, id]);
				PlayerPrefs.SetInt("productUpgradeLevel" + (row + 1) + "_" + id, newCitiesProductUpgradeLevel[row, id]);
			}
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Copies the city's appliance counters into its records, in place (callers keep references
	/// to the records).
	/// </summary>
	public static void UpdateUpgradeLevelAppliance(int cityID)
	{
		ApplianceUpgrade[] items = applianceUpgradePerCity[cityID].applianceUpgrade;
		for (int id = 0; id < items.Length && id < MaxItemsPerCity; id++)
			items[id].upgradeLevel = cityID == 0 ? applianceUpgradeLevel[id] : newCitiesApplianceUpgradeLevel[cityID - 1, id];
	}

	public static void UpdateUpgradeLevelIngredients(int cityID)
	{
		IngredientUpgrade[] items = ingredientUpgardePerCity[cityID].ingredientUpgrade;
		for (int id = 0; id < items.Length && id < MaxItemsPerCity; id++)
			items[id].upgradeLevel = cityID == 0 ? ingredientUpgradeLevel[id] : newCitiesIngredientUpgradeLevel[cityID - 1, id];
	}

	public static void UpdateUpgradeLevelProduct(int cityID)
	{
		ProductUpgrade[] items = productUpgradePerCity[cityID].productUpgrade;
		for (int id = 0; id < items.Length && id < MaxItemsPerCity; id++)
			items[id].upgradeLevel = cityID == 0 ? productUpgradeLevel[id] : newCitiesProductUpgradeLevel[cityID - 1, id];
	}
	#endregion

	#region Exterior items
	static void LoadSingleObject(int cityID, int item)
	{
		InteriorUpgrade upgrade = exteriorUpgradePerCity[cityID].interiorUpgrade[item];
		string key = "exteriorUpgrade" + cityID + "_" + item;
		upgrade.upgradeLevel = PlayerPrefs.GetInt(key + "_level", upgrade.upgradeLevel);
		upgrade.isUpgradeStarted = PlayerPrefs.GetInt(key + "_started", upgrade.isUpgradeStarted ? 1 : 0) == 1;
		upgrade.startDate = PlayerPrefs.GetString(key + "_startDate", upgrade.startDate);
	}

	/// <summary>
	/// Saves one exterior record: its level, whether an install runs, and when it started.
	/// </summary>
	public static void SaveSingleObject(int cityID, int item)
	{
		InteriorUpgrade upgrade = exteriorUpgradePerCity[cityID].interiorUpgrade[item];
		string key = "exteriorUpgrade" + cityID + "_" + item;
		PlayerPrefs.SetInt(key + "_level", upgrade.upgradeLevel);
		PlayerPrefs.SetInt(key + "_started", upgrade.isUpgradeStarted ? 1 : 0);
		PlayerPrefs.SetString(key + "_startDate", upgrade.startDate ?? string.Empty);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Sets the eight effect bars of the current city's exterior item: each effect at the item's
	/// level and at the next level, as a share of the effect at the top level.
	/// </summary>
	public static void CalculateNextUpgradeValue(int item)
	{
		InteriorUpgrade upgrade = exteriorUpgradePerCity[Global.cityID].interiorUpgrade[item];
		int level = upgrade.upgradeLevel;
		int next = Math.Min(level + 1, upgrade.maxUpgradeLevel);
		currentExtraCustomerProgress = Share(upgrade.extraCustomer, level, upgrade.maxUpgradeLevel);
		currentWaitTimeProgress = Share(upgrade.extraWaitTime, level, upgrade.maxUpgradeLevel);
		currentTipAmountProgress = Share(upgrade.extraTipAmount, level, upgrade.maxUpgradeLevel);
		currentTipTimeProgress = Share(upgrade.extraTipTime, level, upgrade.maxUpgradeLevel);
		nextExtraCustomerProgress = Share(upgrade.extraCustomer, next, upgrade.maxUpgradeLevel);
		nextWaitTimeProgress = Share(upgrade.extraWaitTime, next, upgrade.maxUpgradeLevel);
		nextTipAmountProgress = Share(upgrade.extraTipAmount, next, upgrade.maxUpgradeLevel);
		nextTipTimeProgress = Share(upgrade.extraTipTime, next, upgrade.maxUpgradeLevel);
	}

	static float Share(float[] values, int level, int maxLevel)
	{
		if (values == null || maxLevel >= values.Length || level >= values.Length || values[maxLevel] == 0f)
			return 0f;
		return values[level] / values[maxLevel];
	}

	void Awake()
	{
		instance = this;
	}

	// Installs bought in an earlier session go on where they stopped, once the scene's
	// AdManager and MenuSystem are awake (their slots and the current screen are read).
	void Start()
	{
		for (int city = 0; city < exteriorUpgradePerCity.Length; city++)
		{
			for (int item = 0; item < exteriorUpgradePerCity[city].interiorUpgrade.Length; item++)
			{
				if (exteriorUpgradePerCity[city].interiorUpgrade[item].isUpgradeStarted)
					StartTimer(city, item);
			}
		}
	}

	/// <summary>
	/// Runs the install of the item's next level from its startDate, showing the time left on its
	/// slot while the exterior screen shows that city, and finishes it when the time is up.
	/// </summary>
	public void StartTimer(int cityID, int item)
	{
		StartCoroutine(InstallTimer(cityID, item));
	}

	IEnumerator InstallTimer(int cityID, int item)
	{
		InteriorUpgrade upgrade = exteriorUpgradePerCity[cityID].interiorUpgrade[item];
		while (upgrade.isUpgradeStarted)
		{
			int installSeconds = upgrade.upgradeTimeInSeconds != null && upgrade.upgradeLevel + 1 < upgrade.upgradeTimeInSeconds.Length
				? upgrade.upgradeTimeInSeconds[upgrade.upgradeLevel + 1] : 0;
			TimeSpan left = Convert.ToDateTime(upgrade.startDate).AddSeconds(installSeconds) - DateTime.Now;
			if (left.TotalSeconds <= 0)
			{
				UpgradeDone(cityID, item);
				yield break;
			}
			ExteriorUpgradeState state = ExteriorUpgradeState.instance;
			if (state != null && Global.cityID == cityID && MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState)
			{
				ExteriorUpgradeItemsUI slot = state.exteriorUpgradeDetails[0].exteriorUpgradeItems[item];
				slot.timeProgressBar.fillAmount = installSeconds > 0 ? 1f - (float)(left.TotalSeconds / installSeconds) : 1f;
				slot.installTimer.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
				state.UpdateInfoPopUpTimerBar();
			}
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// Finishes the item's install: the level rises, the install flag clears, the record is saved
	/// and its slot refreshed.
	/// </summary>
	public void UpgradeDone(int cityID, int item)
	{
		InteriorUpgrade upgrade = exteriorUpgradePerCity[cityID].interiorUpgrade[item];
		if (!upgrade.isUpgradeStarted)
			return;
		upgrade.isUpgradeStarted = false;
		upgrade.upgradeLevel = Math.Min(upgrade.upgradeLevel + 1, upgrade.maxUpgradeLevel);
		upgrade.startDate = string.Empty;
		SaveSingleObject(cityID, item);
		if (ExteriorUpgradeState.instance != null && Global.cityID == cityID)
		{
			ExteriorUpgradeState.instance.UpdateExteriorItem(item);
		}
	}
	#endregion
}
