/*
 * Google Play Games sign-in and its achievements list, through the engine's Social API.
 */
using UnityEngine;

public class GooglePlayServices : MonoBehaviour
{
	public static GooglePlayServices instance;

	/// <summary>The splash signs in once while this is set.</summary>
	public static bool checkAuthentication = true;
	/// <summary>Set when a sign-in was asked for without internet.</summary>
	public static bool clickNoInternet;

	public bool isSignedIn;

	void Awake()
	{
		instance = this;
	}

	public void LogIn()
	{
		Social.localUser.Authenticate(success => isSignedIn = success);
	}

	public void DisplayAchievement()
	{
		Social.ShowAchievementsUI();
	}
}
