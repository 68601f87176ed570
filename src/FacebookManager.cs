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
	/// <summary>Set once the login offer (gift box) has been shown.</summary>
	public static bool launchedOnce;
	public static List<PlayerFbData> playerLeaderBoardList = new List<PlayerFbData>();
	public static int coinRewardedForInvite;
	public static int gemRewardedForInvite;
	public static int friendsNeeded;

	/// <summary>Set when the last Facebook request failed.</summary>
	public bool isFBError;
	public GameObject fbLikePopup;

	void Awake()
	{
		instance = this;
		Facebook.Unity.FB.Init();
	}

	/// <summary>The login is answered as cancelled.</summary>
	public void CallFBLogin(int source)
	{
		Debug.Log("FacebookManager: login cancelled");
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
