using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A set of tab objects of the kitchen upgrade screen, one per category (0 equipment,
/// 1 ingredients).
/// </summary>
[Serializable]
public class UiButtonsUpgradeMenu
{
	public GameObject[] buttons;

	public UiButtonsUpgradeMenu()
	{
	}
}

/// <summary>
/// Notify dots telling that something can be bought: [0] on the equipment tab, [1] on the
/// ingredients tab.
/// </summary>
[Serializable]
public class AvailabilityIndicators
{
	public GameObject[] indicators;

	public AvailabilityIndicators()
	{
	}
}

[Serializable]
public class KitchenUpgradeDetails
{
	public UpgradeDetailsForKitchen[] upgradeDetailsForKitchen;

	public KitchenUpgradeDetails()
	{
	}
}

[Serializable]
public class IngredientUpgradeDetails
{
	public UpgradeDetailsForIngredients[] upgradeDetailsForIngredients;

	public IngredientUpgradeDetails()
	{
	}
}

[Serializable]
public class ProductUpgradeDetails
{
	public UpgradeDetailsForProduct[] upgradeDetailsForProduct;

	public ProductUpgradeDetails()
	{
	}
}

/// <summary>
/// One appliance cell of the kitchen upgrade screen (also the tutorial card). itemInfo is the
/// cell's price block; its second-to-last child lights up when the next level is affordable and
/// its last child is the "upgrade" hint hidden after the first purchase. The cell itself is
/// itemInfo's parent, a child of the appliances grid. The sprite and text arrays are indexed by
/// upgrade level.
/// </summary>
[Serializable]
public class UpgradeDetailsForKitchen : UpgradeDetailsForIngredients
{
	public string name;
	public int id;
	public string[] itemDescription;
	public string[] itemInfoString;
	public Text itemDescriptionText;
	public Text itemInfoText;

	public UpgradeDetailsForKitchen()
	{
	}
}

/// <summary>
/// One ingredient cell (a child of the ingredients grid, itemInfo's parent); laid out as the
/// appliance cell. Its parts are those that every upgrade cell has: the appliance and product
/// cells extend it.
/// </summary>
[Serializable]
public class UpgradeDetailsForIngredients
{
	public string[] itemSpriteName;
	public Sprite[] itemSprite;
	public Transform xpObject;
	public GameObject itemInfo;
	public ParticleSystem upgradeEffect;
	public GameObject highLight;
	public GameObject[] upgradeLevelIndicator;
	public Image itemImage;
	public Text coinForUpgrade;
	public Text goldForUpgrade;
	public Animator itemAnimator;
	public Text xpText;

	public UpgradeDetailsForIngredients()
	{
	}
}

/// <summary>
/// One product cell (dishes and the gem-priced special item, on the ingredients tab); laid out as
/// the ingredient cell, plus the gem price of a special-item refill.
/// </summary>
[Serializable]
public class UpgradeDetailsForProduct : UpgradeDetailsForIngredients
{
	public Text gemForRefill;

	public UpgradeDetailsForProduct()
	{
	}
}

/// <summary>
/// An auto-cooker image whose sprite comes from the city's asset bundle (Game.spriteDict).
/// </summary>
[Serializable]
public class AutoCookerForAssetBundle
{
	public string autoCookerSpriteName;
	public Image autoCookerUI_Image;

	public AutoCookerForAssetBundle()
	{
	}
}
