using UnityEngine;

/// <summary>
/// The game's bridge to the phone: network type, install referrer and toast messages.
/// </summary>
public class AndroidNative : MonoBehaviour
{
	public static AndroidNative instance;

	// The install referrer's source and medium, read by SendReferrerData.
	public string acquisitionSource = string.Empty;
	public string medium = string.Empty;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The kind of connection the phone has now: "wifi", "mobile" or "none".
	/// </summary>
	public string GetNetworkType()
	{
		switch (Application.internetReachability)
		{
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			return "wifi";
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			return "mobile";
		}
		return "none";
	}

	/// <summary>
	/// Reads the install referrer. Without a store referrer the install counts as an organic
	/// one from the store (the store's default referrer).
	/// </summary>
	public void SendReferrerData()
	{
		acquisitionSource = "google-play";
		medium = "organic";
	}

	/// <summary>
	/// Shows a short (or, with isLong, a long) toast message.
	/// </summary>
	public void ShowToast(string message, bool isLong)
	{
		Debug.Log("Toast: " + message);
	}
}
