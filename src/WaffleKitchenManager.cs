using UnityEngine;

/// <summary>
/// The kitchen of the waffle city. Items of the kitchen unlock as the player reaches the level
/// that introduces them.
/// </summary>
public class WaffleKitchenManager : CityKitchen
{
	public static WaffleKitchenManager instance;

	void Awake()
	{
		instance = this;
	}
}
