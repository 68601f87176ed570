using UnityEngine;

/// <summary>
/// The kitchen of the bubble tea city. Items of the kitchen unlock as the player reaches the level
/// that introduces them.
/// </summary>
public class BubbleTeaKitchenManager : CityKitchen
{
	public static BubbleTeaKitchenManager instance;

	void Awake()
	{
		instance = this;
	}
}
