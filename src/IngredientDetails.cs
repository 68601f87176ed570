using UnityEngine;

/// <summary>
/// Sits on every item a kitchen station holds (a pan's cooking item, a sandwich layer). ID tells
/// what the item is now: the city's cooked ingredient type once cooked, -1 when burnt (or, on a
/// sandwich layer, the bottom bread). price is what the item earns, taken from the ingredient's
/// upgrade table at its current level.
/// </summary>
public class IngredientDetails : MonoBehaviour
{
	public int ID;
	public int price;
}
