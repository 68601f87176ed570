using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The slot views of the exterior upgrade screen. Slot i shows the city's exterior record i
/// (UpgradeManager.exteriorUpgradePerCity[city].interiorUpgrade[i]).
/// </summary>
[Serializable]
public class ExteriorUpgradeDetails
{
	public ExteriorUpgradeItemsUI[] exteriorUpgradeItems;

	public ExteriorUpgradeDetails()
	{
	}
}

/// <summary>
/// One exterior item slot (also the tutorial card). A plain serializable class, so writing
/// name does not rename a GameObject: it holds the record name the slot shows.
/// </summary>
[Serializable]
public class ExteriorUpgradeItemsUI
{
	public string name;
	public Text nameText;
	public GameObject[] upgradeLevelIndicator;
	public Image itemImage;
	public Image shadowImage;
	// Sprites by upgrade level; the names are the asset-bundle sprites that replace them.
	public Sprite[] itemSprite;
	public string[] itemSpriteName;
	public Sprite[] updatedShadowImage;
	public string[] updatedShadowImageName;
	public Text coinForUpgrade;
	public Text goldForUpgrade;
	public Text instantInstallCost;
	public GameObject upgradeButtonObj;
	public GameObject timerObject;
	public GameObject instantInstallButtonObj;
	public GameObject notifyIcon;
	public GameObject upgradeMaxedOut;
	public GameObject freeTextObj;
	public GameObject itemInfoButtonObj;
	public Image timeProgressBar;
	public Text installTimer;

	public ExteriorUpgradeItemsUI()
	{
	}
}

/// <summary>
/// Shadows shared by several exterior items (city 6) and the sprites they switch to.
/// </summary>
[Serializable]
public class ExteriorShadowUI
{
	public Image[] shadowImage;
	public Sprite[] updatedShadowSprite;

	public ExteriorShadowUI()
	{
	}
}

/// <summary>
/// The item info popup of the exterior upgrade screen: the effect bars at the current level
/// ([0]) and at the next level ([1]), prices, XP, install timer and level pips.
/// </summary>
[Serializable]
public class ExteriorUpgradeItemInfo
{
	public Text itemName;
	public Image[] extraCustomerBar;
	public Image[] extraWaitTimeBar;
	public Image[] extraTipAmountBar;
	public Image[] extraTipTimeBar;
	public Image itemImageInPopUp;
	public GameObject upgradeMaxedOut;
	public GameObject upgradeButtonObj;
	public GameObject timeBarObj;
	public Text instantInstallCostInPopUp;
	public Text xpTextInPopUp;
	public Text coinCostInPopUp;
	public Text goldCostInPopUp;
	public GameObject[] upgradeLevelIndicator;
	public Image timeProgress;
	public Text installTimer;

	public ExteriorUpgradeItemInfo()
	{
	}
}
