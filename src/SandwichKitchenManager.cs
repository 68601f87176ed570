using UnityEngine;

/// <summary>
/// The kitchen of the sandwich city (city 4): its grills (FryingPanDetails, each stacking a
/// sandwich from the layers under its item), the layer sprites at each ingredient upgrade level,
/// and the offsets the layers are stacked with. Items of the kitchen unlock as the player reaches
/// the level that introduces them.
/// </summary>
public class SandwichKitchenManager : CityKitchen
{
	/// <summary>
	/// A sandwich layer's IngredientDetails.ID. Bread to Onion are also slots 0 to 6 of the city's
	/// ingredient table; the bottom bread layer carries -1.
	/// </summary>
	public enum Ingredients
	{
		DownBread = -1,
		Bread = 0,
		Cheese = 1,
		Avocado = 2,
		Tomato = 3,
		Lettuce = 4,
		Ham = 5,
		Onion = 6
	}

	/// <summary>
	/// A sandwich's ProductManager.productID.
	/// </summary>
	public enum Sandwich
	{
		FullHouse
	}

	public static SandwichKitchenManager instance;

	// Raw layer sprites by ingredient upgrade level (levels 0 to 3).
	public Sprite[] downBreadSprites = new Sprite[4];
	public Sprite[] breadSprites = new Sprite[4];
	public Sprite[] cheeseSprites = new Sprite[4];
	public Sprite[] avocadoSprites = new Sprite[4];
	public Sprite[] tomatoSprites = new Sprite[4];
	public Sprite[] lettuceSprites = new Sprite[4];
	public Sprite[] hamSprites = new Sprite[4];
	public Sprite[] onionSprites = new Sprite[4];

	// Grilled layer sprites by ingredient upgrade level.
	public Sprite[] downBreadSpritesCooked = new Sprite[4];
	public Sprite[] breadSpritesCooked = new Sprite[4];
	public Sprite[] cheeseSpritesCooked = new Sprite[4];
	public Sprite[] avocadoSpritesCooked = new Sprite[4];
	public Sprite[] tomatoSpritesCooked = new Sprite[4];
	public Sprite[] lettuceSpritesCooked = new Sprite[4];
	public Sprite[] hamSpritesCooked = new Sprite[4];
	public Sprite[] onionSpritesCooked = new Sprite[4];

	// Burnt layer sprites; only [0] is used, whatever the level.
	public Sprite[] downBreadSpritesBurnt = new Sprite[1];
	public Sprite[] cheeseSpritesBurnt = new Sprite[1];
	public Sprite[] avocadoSpritesBurnt = new Sprite[1];
	public Sprite[] tomatoSpritesBurnt = new Sprite[1];
	public Sprite[] lettuceSpritesBurnt = new Sprite[1];
	public Sprite[] hamSpritesBurnt = new Sprite[1];
	public Sprite[] onionSpritesBurnt = new Sprite[1];

	public Color normalColor = Color.white;

	// Offsets of the eight layer slots of a grill's item, added up from slot 7 down to slot 0.
	public float[] sandwich_Item_OffsetForY = new float[8];
	public float[] sandwich_Item_OffsetForX = new float[8];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Puts every sandwich that is being carried back on its grill (level end).
	/// </summary>
	public void ResetItemBack()
	{
		for (int i = 0; i < fryingPan.Length; i++)
		{
			if (fryingPan[i].isIngredientInHand)
			{
				fryingPan[i].ResetAfterPuttingInWrongPlace();
			}
		}
	}
}
