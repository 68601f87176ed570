using UnityEngine;

/// <summary>
/// The kitchen of the ramen city. Its pots (FryingPanDetails) boil the noodles. Items of the
/// kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class RamenStreetKitchenManager : CityKitchen
{
	public static RamenStreetKitchenManager instance;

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
		Pasta
	}

	/// <summary>
	/// The IngredientDetails.ID the noodles get once cooked.
	/// </summary>
	public enum IngredientTypes
	{
		pasta
	}

	// The cooked and the burnt noodles, by noodle upgrade level (0-3).
	public Sprite[] noodlesSpritesCooked = new Sprite[4];
	public Sprite[] noodlesSpritesBurnt = new Sprite[4];

	void Awake()
	{
		instance = this;
	}

	// The cooking step finds its one dish by this name.
	protected override void LayRaw(Transform item, int dish)
	{
		item.name = "Noodles_Cooking";
	}
}
