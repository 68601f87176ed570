using UnityEngine;

/// <summary>
/// The kitchen of the fish and chips city. Its pans (FryingPanDetails) fry the cod. Items of the
/// kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class FishAndChipsKitchenManager : CityKitchen
{
	public static FishAndChipsKitchenManager instance;

	/// <summary>
	/// Rows of this city's appliance table in UpgradeManager.
	/// </summary>
	public enum Appliances
	{
		Pan
	}

	/// <summary>
	/// Rows of this city's ingredient table in UpgradeManager.
	/// </summary>
	public enum Ingredients
	{
		Cod
	}

	/// <summary>
	/// The IngredientDetails.ID a dish gets once cooked.
	/// </summary>
	public enum IngredientsType
	{
		Cod_type
	}

	// The sprites the cod goes through on a pan, one set per ingredient upgrade level (0-3).
	public FryingPanCombination[] fryingPanCodCombination = new FryingPanCombination[4];

	void Awake()
	{
		instance = this;
	}

	protected override FryingPanCombination[][] Looks { get { return new FryingPanCombination[][] { fryingPanCodCombination }; } }
}
