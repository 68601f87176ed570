using UnityEngine;

/// <summary>
/// The kitchen of the Tex-Mex city (city 2): its pans (FryingPanDetails), the sprite sets the
/// pans step through for each dish, the churros tray and the refill button of the city's special
/// item. Items of the kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class MaxiconKitchenManager : CityKitchen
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
		QesadillaShell,
		FajitaShell,
		TacoShell
	}

	/// <summary>
	/// The IngredientDetails.ID a cooked dish carries.
	/// </summary>
	public enum IngredientTypes
	{
		Quesadilla,
		ChickenSteak,
		Chimichanga
	}

	public static MaxiconKitchenManager instance;

	// One sprite set per ingredient upgrade level (levels 0 to 3).
	public FryingPanCombination[] fryingPanQuesadillaCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanChickenSteakCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanChickenChimichangaCombination = new FryingPanCombination[4];

	public GameObject refillSpecialItem;

	// The churros tray's collider: on once the churros are unlocked.
	public BoxCollider churrosTray;

	void Awake()
	{
		instance = this;
	}

	protected override FryingPanCombination[][] Looks { get { return new FryingPanCombination[][] { fryingPanQuesadillaCombination, fryingPanChickenSteakCombination, fryingPanChickenChimichangaCombination }; } }

	/// <summary>
	/// True when no dish or ingredient was left on a pan at the end of the level.
	/// </summary>
	public bool CheckForDishRemainAtLevelEnd()
	{
		for (int i = 0; i < fryingPan.Length; i++)
		{
			if (!fryingPan[i].isEmpty)
			{
				return false;
			}
		}
		return true;
	}
}
