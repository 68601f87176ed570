using UnityEngine;

/// <summary>
/// The kitchen of the ice cream city. Its machines (fridge, smoothie dispenser ...) play their own
/// sounds, which stop when the level ends. Items of the kitchen unlock as the player reaches the
/// level that introduces them.
/// </summary>
public class IcecreamKitchenManager : CityKitchen
{
	public static IcecreamKitchenManager instance;

	// The sounds of the kitchen's machines.
	public AudioSource[] kitchenAudio = new AudioSource[0];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Silences the kitchen's machines (at the end of a level).
	/// </summary>
	public void ResetIcecreamAudio()
	{
		for (int i = 0; i < kitchenAudio.Length; i++)
		{
			if (kitchenAudio[i] != null)
			{
				kitchenAudio[i].Stop();
			}
		}
	}
}
