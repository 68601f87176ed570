using UnityEngine;

/// <summary>
/// The kitchen of the bubble tea city. Items of the kitchen unlock as the player reaches the level
/// that introduces them.
/// </summary>
public class BubbleTeaKitchenManager : MonoBehaviour
{
	public static BubbleTeaKitchenManager instance;

	// What the kitchen's stations, plates and counters hold during a level (a dish or ingredient
	// put there): active while it is there.
	public GameObject[] stationItems = new GameObject[0];

	// Items that a level introduces, with the level (1-based in the city) that unlocks each.
	public GameObject[] unlockableItems = new GameObject[0];
	public int[] unlockLevel = new int[0];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Clears the kitchen for a new level: whatever sits on the stations, plates and counters is
	/// put away.
	/// </summary>
	public void ResetProgress()
	{
		for (int i = 0; i < stationItems.Length; i++)
		{
			if (stationItems[i] != null)
			{
				stationItems[i].SetActive(false);
			}
		}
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
				PlayerPrefs.SetInt("BubbleTeaItemUnlocked" + i, 1);
				if (unlockableItems[i] != null)
				{
					unlockableItems[i].SetActive(true);
				}
			}
		}
	}
}
