/*
 * The time-booster offer shown when a level's time runs out short of the gold target.
 */
using UnityEngine;

public class BoostUIHandler : MonoBehaviour
{
	public static BoostUIHandler instance;

	public GameObject BoostPopUp;

	void Awake()
	{
		instance = this;
	}

	public void EnableBoostPopUp()
	{
		if (BoostPopUp.transform.parent != null)
			BoostPopUp.transform.parent.gameObject.SetActive(true);
		BoostPopUp.SetActive(true);
	}
}
