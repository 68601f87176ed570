using System.Collections.Generic;

/// <summary>
/// Helpers on lists.
/// </summary>
public static class ListExtensions
{
	/// <summary>
	/// Puts the list's elements in a random order, in place.
	/// </summary>
	public static void Shuffle<T>(this List<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T temp = list[i];
			list[i] = list[j];
			list[j] = temp;
		}
	}
}
