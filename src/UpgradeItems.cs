using System;

/// <summary>
/// A kitchen appliance of a city. Every array is indexed by upgrade level: index 0 is the level
/// the player starts with, and the price of the next level is at [upgradeLevel + 1].
/// </summary>
[Serializable]
public class ApplianceUpgrade
{
	public string applianceName;
	public int upgradeLevel;
	public int maxUpgradeLevel;
	public int[] upgradeCostCoins;
	public int[] upgradeCostGolds;
	public int[] xpRewarded;
	/// <summary>
	/// Seconds the appliance needs to prepare its dish at each level.
	/// </summary>
	public float[] preprationTime;
}

/// <summary>
/// An ingredient of a city, with its sale price at each upgrade level.
/// </summary>
[Serializable]
public class IngredientUpgrade
{
	public string ingredientName;
	public int upgradeLevel;
	public int maxUpgradeLevel;
	public int[] upgradeCostCoins;
	public int[] upgradeCostGolds;
	public int[] xpRewarded;
	public int[] price;
}

/// <summary>
/// A dish of a city. It can be upgraded from the player's level unlockLevel on.
/// </summary>
[Serializable]
public class ProductUpgrade
{
	public string productName;
	public int productID;
	public int unlockLevel;
	public int upgradeLevel;
	public int maxUpgradeLevel;
	public int[] upgradeCostCoins;
	public int[] upgradeCostGolds;
	public int[] xpRewarded;
}

/// <summary>
/// An exterior decoration of a city. Buying a level starts an install (isUpgradeStarted, from
/// startDate) that a timer or gems finish.
/// </summary>
[Serializable]
public class InteriorUpgrade
{
	/// <summary>
	/// Localization key and identity of the item ("speakers", "Lantern", ...).
	/// </summary>
	public string name;
	public int id;
	public int upgradeLevel;
	public int maxUpgradeLevel;
	public bool isUpgradeStarted;
	public string startDate;
	public int[] upgradeCostCoins;
	public int[] upgradeCostGolds;
	public int[] speedUpCostGems;
	public int[] xpRewarded;
	/// <summary>
	/// Install time of each level, in seconds.
	/// </summary>
	public int[] upgradeTimeInSeconds;
	/// <summary>
	/// The item's effects at each level: extra customers, extra waiting time, extra tip amount
	/// and extra tip time.
	/// </summary>
	public float[] extraCustomer;
	public float[] extraWaitTime;
	public float[] extraTipAmount;
	public float[] extraTipTime;
}
