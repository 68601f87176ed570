using UnityEngine;

/// <summary>
/// Sits on a dish being put together in the kitchen (the sandwich on the grill). productID is the
/// dish (for the sandwich city a SandwichKitchenManager.Sandwich value); isItemPrepared turns true
/// when the dish has finished cooking and false again when it burns.
/// </summary>
public class ProductManager : MonoBehaviour
{
	public int productID;
	public bool isItemPrepared;
	public bool isSandwichBurned;
}
