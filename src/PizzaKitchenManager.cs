using UnityEngine;

/// <summary>
/// The kitchen of the pizza city (city 1): the effects of its ovens and the refill button of the
/// city's special item (the chocolate truffle). Toppings and bases unlock as the player reaches
/// the level that introduces them.
/// </summary>
public class PizzaKitchenManager : MonoBehaviour
{
	public static PizzaKitchenManager instance;

	public GameObject refillSpecialItem2;

	// Every effect of the kitchen's stations (baking, ready, burnt).
	public ParticleSystem[] ovenParticles = new ParticleSystem[0];

	// Items that a level introduces, with the level (1-based in the city) that unlocks each.
	// Entry i also sets the unlock flag i of the upgrade screen (see UnlockFlag).
	public GameObject[] unlockableItems = new GameObject[0];
	public int[] unlockLevel = new int[0];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Clears the kitchen for a new run: the station effects are off.
	/// </summary>
	public void ResetProgress()
	{
		DisableAllParticles();
	}

	/// <summary>
	/// Stops every effect of the ovens (level end).
	/// </summary>
	public void DisableAllParticles()
	{
		for (int i = 0; i < ovenParticles.Length; i++)
		{
			ovenParticles[i].Stop();
			ovenParticles[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Unlocks the items that the given level introduces.
	/// </summary>
	public void CheckForItemUnlocking(int nextLevel)
	{
		for (int i = 0; i < unlockLevel.Length; i++)
		{
			if (unlockLevel[i] == nextLevel)
			{
				UnlockFlag(i);
				if (i < unlockableItems.Length && unlockableItems[i] != null)
				{
					unlockableItems[i].SetActive(true);
				}
			}
		}
	}

	// The flags the upgrade screen reads for this city (UpgradeMenuState.CheckLockedItemsForPizzaStreet).
	void UnlockFlag(int i)
	{
		switch (i)
		{
			case 0:
				Global.PizzaBaseSquareUnlocked = 1;
				break;
			case 1:
				Global.PizzaBaseTriangleUnlocked = 1;
				break;
			case 2:
				Global.PizzaOliveUnlocked = 1;
				break;
			case 3:
				Global.PizzaPepperoniUnlocked = 1;
				break;
			case 4:
				Global.PizzaJalapenoUnlocked = 1;
				break;
		}
	}
}
