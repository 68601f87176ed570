using UnityEngine;

/// <summary>
/// Start-up of the platform plug-ins. The store's free tab asks it to check the Google Play
/// sign-in: a player who is not signed in is offered the sign-in.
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
		if (!Social.localUser.authenticated)
			GooglePlayServices.instance.LogIn();
	}
}
