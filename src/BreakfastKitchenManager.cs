using UnityEngine;

/// <summary>
/// The kitchen of the breakfast city (city 7): its pans (FryingPanDetails) and the sprite sets
/// they step through for each dish. Items of the kitchen unlock as the player reaches the level
/// that introduces them.
/// </summary>
public class BreakfastKitchenManager : CityKitchen
{
	/// <summary>
	/// Slots of the city's appliance table. Pans 0-3 cook at the Pan's time, 4-7 at the
	/// FreezerAndWarmer's and 8-11 at the MicrowaveOven's.
	/// </summary>
	public enum Appliances
	{
		Pan,
		FreezerAndWarmer,
		MicrowaveOven
	}

	/// <summary>
	/// Slots of the city's ingredient table: their levels pick the dishes' sprite sets and their
	/// prices are what the dishes earn.
	/// </summary>
	public enum Ingredients
	{
		Bacon,
		Egg,
		Sausage
	}

	/// <summary>
	/// The IngredientDetails.ID a cooked dish carries.
	/// </summary>
	public enum IngredientTypes
	{
		Bacon,
		Egg,
		Sausage
	}

	public static BreakfastKitchenManager instance;

	// One sprite set per ingredient upgrade level (levels 0 to 3).
	public FryingPanCombination[] fryingPanBaconCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanEggCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanSausageCombination = new FryingPanCombination[4];

	void Awake()
	{
		instance = this;
	}

	protected override FryingPanCombination[][] Looks { get { return new FryingPanCombination[][] { fryingPanBaconCombination, fryingPanEggCombination, fryingPanSausageCombination }; } }
}
