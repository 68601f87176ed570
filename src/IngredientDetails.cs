using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Sits on every item a kitchen station holds (a pan's cooking item, a sandwich layer). ID tells
/// what the item is now: the city's cooked ingredient type once cooked, -1 when burnt (or, on a
/// sandwich layer, the bottom bread). price is what the item earns, taken from the ingredient's
/// upgrade table at its current level. In the kitchen's storage it names the dish that the
/// ingredient cooks into: a tap there puts it raw on a free pan, a tap on a pan's item takes the
/// cooked or burnt dish in hand.
/// </summary>
public class IngredientDetails : MonoBehaviour, IPointerClickHandler
{
	public int ID;
	public int price;

	public void OnPointerClick(PointerEventData eventData)
	{
		CityKitchen kitchen = FindObjectOfType<CityKitchen>();
		FryingPanDetails pan = transform.parent == null ? null : transform.parent.GetComponent<FryingPanDetails>();
		if (pan != null)
			kitchen.Take(pan);
		else if (System.Array.IndexOf(kitchen.ingredients, this) >= 0)
			kitchen.PutOnPan(ID);
	}
}
