using UnityEngine;

/// <summary>
/// Start-up of the platform plug-ins. The store polls it every frame to check the Google Play
/// sign-in; the check records the state and asks nothing of the player.
/// </summary>
public class InitPlugins : MonoBehaviour
{
	public static InitPlugins instance;

	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	public void CheckGoogleplayLoggIn()
	{
		GooglePlayServices.instance.isSignedIn = Social.localUser.authenticated;
	}
}
