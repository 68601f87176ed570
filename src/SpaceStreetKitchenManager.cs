using UnityEngine;

/// <summary>
/// The kitchen of the space city. Its pans (FryingPanDetails ID 0-3), food warmers (4-7) and
/// microwave ovens (8-11) cook the star steak, the grilled space crab and the astro burrito. Items
/// of the kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class SpaceStreetKitchenManager : CityKitchen
{
	public static SpaceStreetKitchenManager instance;

	/// <summary>
	/// Rows of this city's appliance table in UpgradeManager.
	/// </summary>
	public enum Appliances
	{
		Pan,
		FreezerAndWarmer,
		MicrowaveOven
	}

	/// <summary>
	/// Rows of this city's ingredient table in UpgradeManager: the raw shells the dishes are made of.
	/// </summary>
	public enum Ingredients
	{
		SteakShell,
		CrabShell,
		BurritoShell
	}

	/// <summary>
	/// The IngredientDetails.ID a dish gets once cooked.
	/// </summary>
	public enum IngredientType
	{
		StarSteak,
		GrilledSpaceCrab,
		AstroBurrito
	}

	// The sprites each dish goes through on a pan, one set per ingredient upgrade level (0-3).
	public FryingPanCombination[] fryingPanStarSteakCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanGrilledSpaceCrabCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanAstroBurritoCombination = new FryingPanCombination[4];

	void Awake()
	{
		instance = this;
	}

	protected override FryingPanCombination[][] Looks { get { return new FryingPanCombination[][] { fryingPanStarSteakCombination, fryingPanGrilledSpaceCrabCombination, fryingPanAstroBurritoCombination }; } }

	/// <summary>
	/// True when the level ends with no dish or ingredient left behind: every pan is empty.
	/// </summary>
	public bool CheckForDishRemainAtLevelEnd()
	{
		for (int i = 0; i < fryingPan.Length; i++)
		{
			if (fryingPan[i] != null && !fryingPan[i].IsEmpty)
			{
				return false;
			}
		}
		return true;
	}
}
