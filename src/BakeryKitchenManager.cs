using UnityEngine;

/// <summary>
/// The kitchen of the bakery city (city 3): the dishes its stations hold during a level. Items of
/// the kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class BakeryKitchenManager : CityKitchen
{
	public static BakeryKitchenManager instance;

	// The dish shown on each station; active while a dish or ingredient sits there.
	public GameObject[] preparedDishes = new GameObject[0];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Clears the kitchen for a new run: every station is emptied.
	/// </summary>
	public override void ResetProgress()
	{
		for (int i = 0; i < preparedDishes.Length; i++)
		{
			preparedDishes[i].SetActive(false);
		}
	}

	/// <summary>
	/// True when no dish or ingredient was left on a station at the end of the level.
	/// </summary>
	public bool CheckForDishRemainAtLevelEnd()
	{
		for (int i = 0; i < preparedDishes.Length; i++)
		{
			if (preparedDishes[i].activeSelf)
			{
				return false;
			}
		}
		return true;
	}
}
