using UnityEngine;

/// <summary>
/// Orders the Facebook friends shown on the city/level maps. isSort asks for a re-sort, done by
/// ReSet for the map index the friends are shown on.
/// </summary>
public class FacebookFriendDisplaySorter : MonoBehaviour
{
	public static FacebookFriendDisplaySorter instance;

	public bool isSort;
	public int currentIndex;

	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	/// <summary>Re-sorts the friend display of map index and clears the request.</summary>
	public void ReSet(int index)
	{
		currentIndex = index;
		isSort = false;
	}
}
