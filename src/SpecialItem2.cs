using UnityEngine;

/// <summary>
/// The kitchen tray of the city's special item (the one refilled for gems). Its children are the
/// pieces on the tray; Fill shows them all again after a refill has set the count back to its
/// maximum.
/// </summary>
public class SpecialItem2 : MonoBehaviour
{
	public static SpecialItem2 instance;

	void Awake()
	{
		instance = this;
	}

	public void Fill()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(true);
		}
	}
}
