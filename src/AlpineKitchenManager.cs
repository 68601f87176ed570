using UnityEngine;

/// <summary>
/// The kitchen of the alpine (sausage) city. Its fire stoves (FryingPanDetails ID 0-2) and
/// microwave ovens (3-5) cook the sausage and the rosti; cheese is melted onto a cooked rosti.
/// Items of the kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class AlpineKitchenManager : CityKitchen
{
	public static AlpineKitchenManager instance;

	/// <summary>
	/// Rows of this city's appliance table in UpgradeManager.
	/// </summary>
	public enum Appliances
	{
		FireStoveSausageCity,
		MicrowaveOvenSausageCity
	}

	/// <summary>
	/// Rows of this city's ingredient table in UpgradeManager. The cooked sausage also takes
	/// Sausage as its IngredientDetails.ID.
	/// </summary>
	public enum Ingredients
	{
		RawSausage,
		Sausage,
		Rosti,
		Cheese
	}

	/// <summary>
	/// The IngredientDetails.ID a dish gets once cooked. It follows the numbering of Ingredients,
	/// from which the cooked sausage takes its ID, so the two cooked dishes never share one.
	/// </summary>
	public enum IngredientTypes
	{
		Rosti = (int)Ingredients.Rosti
	}

	// The sprites each dish goes through on a stove, one set per ingredient upgrade level (0-3).
	// A rosti set holds the raw, cooked, cheese-topped and burnt looks (sprite 0-3).
	public FryingPanCombination[] fryingPanSausageCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanRostiCombination = new FryingPanCombination[4];

	// The cheese put on a rosti, by cheese upgrade level (0-3).
	public Sprite[] cheeseDeliverySprite = new Sprite[4];

	void Awake()
	{
		instance = this;
	}

	// The sausage cooks from the raw sausage's sprites, the rosti from its own.
	protected override void LayRaw(Transform item, int dish)
	{
		item.GetComponent<SpriteRenderer>().sprite = dish == (int)IngredientTypes.Rosti
			? RawLook(fryingPanRostiCombination, (int)Ingredients.Rosti) : RawLook(fryingPanSausageCombination, (int)Ingredients.RawSausage);
	}
}
