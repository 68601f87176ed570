using UnityEngine;

/// <summary>
/// The kitchen of the tapas city. Its fryers (FryingPanDetails ID 0-2), frying pans (3-5), food
/// warmers (6-8) and microwave ovens (9-11) cook the calamari, the patatas bravas, the chicken
/// chorizo and the padron peppers. Items of the kitchen unlock as the player reaches the level
/// that introduces them.
/// </summary>
public class TapasKitchenManager : CityKitchen
{
	public static TapasKitchenManager instance;

	/// <summary>
	/// Rows of this city's appliance table in UpgradeManager.
	/// </summary>
	public enum Appliances
	{
		Fryer,
		FryingPan,
		FreezerAndWarmer,
		MicrowaveOven
	}

	/// <summary>
	/// Rows of this city's ingredient table in UpgradeManager.
	/// </summary>
	public enum Ingredients
	{
		Calamari,
		PatatasBravas,
		ChickenChrorico,
		PadronPepper
	}

	/// <summary>
	/// The IngredientDetails.ID a dish gets once cooked (the chicken chorizo is
	/// ChikenSchnitzel_type).
	/// </summary>
	public enum IngredientsType
	{
		Calamari_type,
		PatatasBravas_type,
		ChikenSchnitzel_type,
		PadronPepper_type
	}

	// The sprites each dish goes through on a pan, one set per ingredient upgrade level (0-3).
	public FryingPanCombination[] fryingPanCalamariCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanPatatasBravasCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanChickenChorizoCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanPadronPepperCombination = new FryingPanCombination[4];

	void Awake()
	{
		instance = this;
	}

	protected override FryingPanCombination[][] Looks { get { return new FryingPanCombination[][] { fryingPanCalamariCombination, fryingPanPatatasBravasCombination, fryingPanChickenChorizoCombination, fryingPanPadronPepperCombination }; } }
}
