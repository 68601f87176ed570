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
	/// Reads the install referrer ("utm_source=...&utm_medium=...") from the phone.
	/// </summary>
	public void SendReferrerData()
	{
		string referrer = new AndroidJavaClass("com.solvalor.android.AndroidNative").CallStatic<string>("getInstallReferrer") ?? string.Empty;
		foreach (string pair in referrer.Split('&'))
		{
			if (pair.StartsWith("utm_source="))
				acquisitionSource = pair.Substring("utm_source=".Length);
			else if (pair.StartsWith("utm_medium="))
				medium = pair.Substring("utm_medium=".Length);
		}
	}

	/// <summary>
	/// Shows a short (or, with isLong, a long) toast message.
	/// </summary>
	public void ShowToast(string message, bool isLong)
	{
		new AndroidJavaClass("com.solvalor.android.AndroidNative").CallStatic("showToast", message, isLong);
	}
}
