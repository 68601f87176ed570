/*
 * The game's Facebook features: login, friends, invites, scores. Facebook sign-in answers
 * not logged in here, so there are no friends, scores or invites.
 */
using System.Collections.Generic;
using UnityEngine;

public class FacebookManager : MonoBehaviour
{
	public static FacebookManager instance;

	/// <summary>"null" while no user is logged in.</summary>
	public static string userId = "null";
	/// <summary>Set once a Facebook login succeeded: its offer (the gift box, the store pack) is taken.</summary>
	public static bool launchedOnce;
	public static List<PlayerFbData> playerLeaderBoardList = new List<PlayerFbData>();
	public static int coinRewardedForInvite;
	public static int gemRewardedForInvite;
	public static int friendsNeeded;

	/// <summary>Set when the last Facebook request failed.</summary>
	public bool isFBError;

	void Awake()
	{
		instance = this;
		Facebook.Unity.FB.Init();
	}

	/// <summary>Asks Facebook for a login (source: 0 the store's login pack, 2 its page like).</summary>
	public void CallFBLogin(int source)
	{
		Facebook.Unity.FB.LogInWithReadPermissions(new List<string> { "public_profile", "user_friends" }, OnLogin);
	}

	// Only a logged-in user counts: a cancelled or failed login leaves the login offer open.
	private void OnLogin(Facebook.Unity.ILoginResult result)
	{
		if (!Facebook.Unity.FB.IsLoggedIn)
		{
			Debug.Log("FacebookManager: login " + (result.Cancelled ? "cancelled" : "failed"));
			return;
		}
		launchedOnce = true;
	}

	public void GetFriends()
	{
		playerLeaderBoardList.Clear();
	}

	public void SetCityFriendsUI()
	{
	}

	public void SendAppInvite(bool fromStore)
	{
		Debug.Log("FacebookManager: not logged in, no invite sent");
	}

	public void PostScore()
	{
	}

	public void OnClickCancelFBLogout()
	{
		if (MenuSystem.instance != null && MenuSystem.instance.fbLogoutPopUp != null)
			MenuSystem.instance.fbLogoutPopUp.SetActive(false);
	}

	/// <summary>The page-like popup is offered only to a logged-in player.</summary>
	public void CheckFacebookLikedPopup()
	{
	}
}
