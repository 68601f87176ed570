using UnityEngine;

/// <summary>
/// The kitchen of the oriental city (city 5): its woks (FryingPanDetails) and the sprite sets
/// they step through for each dish. Items of the kitchen unlock as the player reaches the level
/// that introduces them.
/// </summary>
public class AsianKitchenManager : CityKitchen
{
	/// <summary>
	/// Slots of the city's appliance table. Woks 0-3 cook at the Wok's time, 4-7 at the
	/// FreezerAndWarmer's and 8-11 at the MicrowaveOven's.
	/// </summary>
	public enum Appliances
	{
		Wok,
		FreezerAndWarmer,
		MicrowaveOven
	}

	/// <summary>
	/// Slots of the city's ingredient table: their levels pick the dishes' sprite sets and their
	/// prices are what the dishes earn.
	/// </summary>
	public enum Ingredients
	{
		Tofu,
		Fish,
		Steak
	}

	/// <summary>
	/// The IngredientDetails.ID a cooked dish carries.
	/// </summary>
	public enum IngredientTypes
	{
		Tofu,
		Fish,
		Steak
	}

	public static AsianKitchenManager instance;

	// One sprite set per ingredient upgrade level (levels 0 to 3).
	public FryingPanCombination[] fryingPanTofuCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanFishCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanSteakCombination = new FryingPanCombination[4];

	void Awake()
	{
		instance = this;
	}

	protected override FryingPanCombination[][] Looks { get { return new FryingPanCombination[][] { fryingPanTofuCombination, fryingPanFishCombination, fryingPanSteakCombination }; } }
}
