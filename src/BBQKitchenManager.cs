using UnityEngine;

/// <summary>
/// The kitchen of the BBQ city (city 6): its grills (FryingPanDetails) and the pork chop sprites
/// they show. Items of the kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class BBQKitchenManager : CityKitchen
{
	/// <summary>
	/// Slot of the city's appliance table that times every grill.
	/// </summary>
	public enum Appliances
	{
		BBQClassic
	}

	/// <summary>
	/// Slot of the city's ingredient table: its level picks the pork chop sprites and its price is
	/// what a pork chop earns.
	/// </summary>
	public enum Ingredients
	{
		PorkChop
	}

	/// <summary>
	/// The IngredientDetails.ID a cooked pork chop carries.
	/// </summary>
	public enum IngredientTypes
	{
		PorkChop
	}

	public static BBQKitchenManager instance;

	// Pork chop sprites by ingredient upgrade level (levels 0 to 3).
	public Sprite[] porkChopsSpritesCooked = new Sprite[4];
	public Sprite[] porkChopsSpritesBurnt = new Sprite[4];

	void Awake()
	{
		instance = this;
	}

	// The cooking step finds its one dish by this name.
	protected override void LayRaw(Transform item, int dish)
	{
		item.name = "PorkChops_Cooking";
	}
}
