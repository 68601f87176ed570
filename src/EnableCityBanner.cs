using UnityEngine;

/// <summary>
/// The banner of the city that a level-up has just made available, shown on the new-city
/// level-up screen.
/// </summary>
public class EnableCityBanner : MonoBehaviour
{
	/// <summary>
	/// The city whose banner OnEnableCustom shows; set by the level-up popup before it calls it.
	/// </summary>
	public static int index;

	/// <summary>
	/// One banner per city, by city id.
	/// </summary>
	public GameObject[] cityBanners;

	public void OnEnableCustom()
	{
		for (int i = 0; i < cityBanners.Length; i++)
		{
			cityBanners[i].SetActive(i == index);
		}
	}

	public void OnDisableCustom()
	{
		for (int i = 0; i < cityBanners.Length; i++)
		{
			cityBanners[i].SetActive(false);
		}
	}
}
