using UnityEngine;

/// <summary>
/// The kitchen of the bakery city (city 3): the dishes its stations hold during a level. Items of
/// the kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class BakeryKitchenManager : MonoBehaviour
{
	public static BakeryKitchenManager instance;

	// The dish shown on each station; active while a dish or ingredient sits there.
	public GameObject[] preparedDishes = new GameObject[0];

	// Items that a level introduces, with the level (1-based in the city) that unlocks each.
	public GameObject[] unlockableItems = new GameObject[0];
	public int[] unlockLevel = new int[0];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Clears the kitchen for a new run: every station is emptied.
	/// </summary>
	public void ResetProgress()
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

	/// <summary>
	/// Unlocks the items that the given level introduces (kept in PlayerPrefs).
	/// </summary>
	public void CheckForItemUnlocking(int nextLevel)
	{
		for (int i = 0; i < unlockableItems.Length && i < unlockLevel.Length; i++)
		{
			if (unlockLevel[i] == nextLevel)
			{
				PlayerPrefs.SetInt("BakeryItemUnlocked" + i, 1);
				if (unlockableItems[i] != null)
				{
					unlockableItems[i].SetActive(true);
				}
			}
		}
	}
}
