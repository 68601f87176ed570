using UnityEngine;

/// <summary>
/// The kitchen of the seasonal (taco) city: its auto cooker and its hard-shell and bowl taco
/// makers, each cooking with a TacoCooking. Items of the kitchen unlock as the player reaches
/// the level that introduces them.
/// </summary>
public class TacoKitchenManager : MonoBehaviour
{
	public static TacoKitchenManager instance;

	public GameObject autoCooker;
	public GameObject[] appliance_HardShellTacoMaker = new GameObject[4];
	public GameObject[] appliance_BowlTacoMaker = new GameObject[4];

	// Items that a level introduces, with the level (1-based in the city) that unlocks each.
	public GameObject[] unlockableItems = new GameObject[0];
	public int[] unlockLevel = new int[0];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Ends the level's cooking: every cooker stops.
	/// </summary>
	public void ResetProgress()
	{
		if (autoCooker != null)
		{
			foreach (TacoCooking cooking in autoCooker.GetComponentsInChildren<TacoCooking>())
			{
				cooking.StopTimers();
			}
		}
		ResetMakers(appliance_HardShellTacoMaker);
		ResetMakers(appliance_BowlTacoMaker);
	}

	void ResetMakers(GameObject[] makers)
	{
		for (int i = 0; i < makers.Length; i++)
		{
			if (makers[i] != null && makers[i].GetComponent<TacoCooking>() != null)
			{
				makers[i].GetComponent<TacoCooking>().StopTimers();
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
				PlayerPrefs.SetInt("TacoItemUnlocked" + i, 1);
				if (unlockableItems[i] != null)
				{
					unlockableItems[i].SetActive(true);
				}
			}
		}
	}
}
