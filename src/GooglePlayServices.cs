/*
 * Google Play Games sign-in. There is no Play Games service on this machine: LogIn answers
 * not signed in, and the achievements screen cannot open.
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
		isSignedIn = false;
		Debug.Log("GooglePlayServices: not signed in");
	}

	public void DisplayAchievement()
	{
		if (!isSignedIn)
			Debug.Log("GooglePlayServices: not signed in, achievements not shown");
	}
}
