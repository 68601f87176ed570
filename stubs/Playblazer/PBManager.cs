// Stands in for the Playblazer backend SDK (login and the saves of the player's profile): there is no backend here. A login succeeds at once in the user's mode and hands over once to onLogin (the game's handler, set where the scene holds the component); each save is printed as `[Playblazer] name {}`.
using System;
using System.Collections;
using StandIn;
using UnityEngine;
using UnityEngine.Events;

namespace Playblazer
{
	public class PBManager : MonoBehaviour
	{
		public static PBManager instance;
		/// <summary>The user of the next login.</summary>
		public static PBUser User;
		/// <summary>Set when the last backend call failed.</summary>
		public static bool isPBError;

		/// <summary>Set once a login has handed over to onLogin; the game clears it to log in again.</summary>
		public bool isSceneLoadCalled;
		/// <summary>Called when a login succeeds.</summary>
		public UnityEvent onLogin = new UnityEvent();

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

		public IEnumerator CallLogin()
		{
			yield return null;
			isPBError = false;
			Console.WriteLine("[Playblazer] login {mode=" + (User != null ? User.mode : "guest") + "}");
			if (!isSceneLoadCalled)
			{
				isSceneLoadCalled = true;
				onLogin.Invoke();
			}
		}

		public void SaveBoosterData(int value, bool sync) { Saved("SaveBoosterData"); }
		public void SavePropertiesData(bool sync) { Saved("SavePropertiesData"); }
		public void SaveOfferCountData() { Saved("SaveOfferCountData"); }
		public void SaveOfferData() { Saved("SaveOfferData"); }
		public void SaveSpaceStreetData(bool sync) { Saved("SaveSpaceStreetData"); }
		public void SaveRegenPopUpData(bool sync) { Saved("SaveRegenPopUpData"); }

		static void Saved(string name)
		{
			VendorEvents.PrintPairs("Playblazer", name, null);
		}
	}
}
