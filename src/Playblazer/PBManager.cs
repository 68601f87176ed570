/*
 * The game's backend client: login and the saves of the player's profile. The backend answers
 * from this machine: login succeeds at once in the chosen mode and the splash goes on to the
 * next scene; the saved values are kept locally (PlayerPrefs "PB_" keys).
 */
using System;
using System.Collections;
using UnityEngine;

namespace Playblazer
{
	public class PBManager : MonoBehaviour
	{
		public static PBManager instance;
		/// <summary>The user of the next login.</summary>
		public static PBUser User;
		/// <summary>Set when the last backend call failed.</summary>
		public static bool isPBError;

		/// <summary>Set once the login has handed over to the scene load.</summary>
		public bool isSceneLoadCalled;
		public bool isLoggedIn;

		void Awake()
		{
			if (instance == null)
			{
				instance = this;
				DontDestroyOnLoad(gameObject);
			}
		}

		/// <summary>An id for this device, made once and kept.</summary>
		public static string GetDeviceUniqueID()
		{
			string id = PlayerPrefs.GetString("PB_DeviceID", string.Empty);
			if (string.IsNullOrEmpty(id))
			{
				id = Guid.NewGuid().ToString("N");
				PlayerPrefs.SetString("PB_DeviceID", id);
			}
			return id;
		}

		/// <summary>
		/// Logs User in and, once, hands over to the splash's scene load (as the offline path
		/// does, with the IAP handler created first when none exists).
		/// </summary>
		public IEnumerator CallLogin()
		{
			yield return null;
			isPBError = false;
			isLoggedIn = true;
			PlayerPrefs.SetString("PB_UserMode", User != null ? User.mode : "guest");
			PlayerPrefs.SetString("PB_UserID", User != null ? User.id : GetDeviceUniqueID());
			Global.analytics_playerMode = User != null ? User.mode : "guest";
			MenuSystem.isOnlinePlayer = true;
			if (!isSceneLoadCalled && ServerDataHandler.instance != null)
			{
				isSceneLoadCalled = true;
				if (ServerIAPHandler.Instance == null && !Global.isUpdateAvailableForAndroid)
				{
					GameObject obj = new GameObject();
					obj.AddComponent<ServerIAPHandler>();
					obj.name = "ServerIAPHandler";
				}
				ServerDataHandler.instance.LoadNextScene();
			}
		}

		public void SaveBoosterData(int value, bool sync)
		{
			PlayerPrefs.SetInt("PB_Booster", value);
		}

		public void SavePropertiesData(bool sync)
		{
			PlayerPrefs.SetString("PB_FirstLaunchDate", PlayerPrefs.GetString("FirstLaunchDate", string.Empty));
			PlayerPrefs.SetInt("PB_PL", PlayerExperience.PL);
			PlayerPrefs.SetInt("PB_PX", PlayerExperience.PX);
			PlayerPrefs.SetInt("PB_Purchases", Global.noOfPurchasesDone);
		}

		public void SaveOfferCountData()
		{
			PlayerPrefs.SetString("PB_OfferCountSaved", DateTime.Now.ToString());
		}

		public void SaveOfferData()
		{
			PlayerPrefs.SetString("PB_OfferSaved", DateTime.Now.ToString());
		}

		public void SaveSpaceStreetData(bool sync)
		{
			PlayerPrefs.SetString("PB_SpaceStreetSaved", DateTime.Now.ToString());
		}

		public void SaveRegenPopUpData(bool sync)
		{
			PlayerPrefs.SetString("PB_RegenPopUpSaved", DateTime.Now.ToString());
		}
	}
}
