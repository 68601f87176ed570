using System;

/// <summary>
/// One city's row of each upgrade table that UpgradeManager holds per city
/// (UpgradeManager.applianceUpgradePerCity[city].applianceUpgrade[i] and the like).
/// </summary>
[Serializable]
public class ApplianceUpgradePerCity
{
	public ApplianceUpgrade[] applianceUpgrade;

	public ApplianceUpgradePerCity()
	{
	}
}

[Serializable]
public class IngredientUpgradePerCity
{
	public IngredientUpgrade[] ingredientUpgrade;

	public IngredientUpgradePerCity()
	{
	}
}

[Serializable]
public class ProductUpgradePerCity
{
	public ProductUpgrade[] productUpgrade;

	public ProductUpgradePerCity()
	{
	}
}

/// <summary>
/// The exterior decorations of one city; the records use the InteriorUpgrade type.
/// </summary>
[Serializable]
public class ExteriorUpgradePerCity
{
	public InteriorUpgrade[] interiorUpgrade;

	public ExteriorUpgradePerCity()
	{
	}
}
