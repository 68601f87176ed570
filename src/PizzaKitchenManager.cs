using UnityEngine;

/// <summary>
/// The kitchen of the pizza city (city 1): the effects of its ovens and the refill button of the
/// city's special item (the chocolate truffle). Toppings and bases unlock as the player reaches
/// the level that introduces them.
/// </summary>
public class PizzaKitchenManager : CityKitchen
{
	public static PizzaKitchenManager instance;

	public GameObject refillSpecialItem2;

	// Every effect of the kitchen's stations (baking, ready, burnt).
	public ParticleSystem[] ovenParticles = new ParticleSystem[0];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Clears the kitchen for a new run: the station effects are off.
	/// </summary>
	public override void ResetProgress()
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

	// The flags the upgrade screen reads for this city (UpgradeMenuState.CheckLockedItemsForPizzaStreet).
	protected override void UnlockFlag(int i)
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
