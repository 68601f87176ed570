/*
 * The session and the server clock. The server time is this machine's clock: GetServerTime
 * reads it at once and, on the splash, goes on to the login screen. Each launch counts one
 * session; the first sets the first launch date; a pause or quit saves the play time.
 */
using System;
using System.Collections;
using UnityEngine;

public class SessionHandler : MonoBehaviour
{
	/// <summary>The start of a stored session.</summary>
	[Serializable]
	public class SessionData
	{
		public string sessionStartTime;
	}

	public static SessionHandler instance;

	/// <summary>Set while a server time request runs.</summary>
	public static bool isRunning;
	/// <summary>Set by the splash when the server time may be asked for.</summary>
	public static bool canGetTimeFromServer;
	public static bool isServerTimeFetched;
	public static bool isMiniStoreEnabled;
	public static bool isChallengeExpired;
	public static bool IsChallengeExpiredWithoutInternet;

	public ServerDataConfigHandler serverDataConfigHandler;
	public DateTime currentTimeFromServer = DateTime.Now;
	/// <summary>The session before this one.</summary>
	public SessionData previousWeekDaySessionData = new SessionData();

	private DateTime sessionStartTime;
	/// <summary>The play time of the sessions before this one (lifetime_seconds adds this session's).</summary>
	private float lifeTimeBeforeThisSession;

	public DateTime CurrentTimeFromServer
	{
		get { return currentTimeFromServer; }
	}

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		if (serverDataConfigHandler == null)
			serverDataConfigHandler = GetComponent<ServerDataConfigHandler>();
		if (serverDataConfigHandler == null)
			serverDataConfigHandler = gameObject.AddComponent<ServerDataConfigHandler>();
		previousWeekDaySessionData.sessionStartTime = PlayerPrefs.GetString("sessionStartTime", string.Empty);
		sessionStartTime = DateTime.Now;
		currentTimeFromServer = DateTime.Now;
	}

	void Start()
	{
		if (instance != this)
			return;
		Global.SessionCount++;
		if (Global.IsFirstLaunch)
		{
			Global.FirstLaunchDate = sessionStartTime.ToString();
			Global.IsFirstLaunch = false;
		}
		lifeTimeBeforeThisSession = Global.LifeTimeSessionTime;
	}

	/// <summary>
	/// Paused, the total holds this session's time too (the phone may end the app in the
	/// background); resumed, it holds the earlier sessions' again.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		Global.LifeTimeSessionTime = lifeTimeBeforeThisSession + (paused ? Time.realtimeSinceStartup : 0f);
	}

	void OnApplicationQuit()
	{
		OnApplicationPause(true);
	}

	void Update()
	{
		currentTimeFromServer = DateTime.Now;
	}

	public IEnumerator GetServerTime()
	{
		isRunning = true;
		yield return null;
		currentTimeFromServer = DateTime.Now;
		isServerTimeFetched = true;
		isRunning = false;
		if (canGetTimeFromServer && ServerDataHandler.instance != null)
		{
			canGetTimeFromServer = false;
			ServerDataConfigHandler.partyBusDataReaded = true;
			ServerDataHandler.instance.SetFBUI();
		}
	}

	/// <summary>Stores this session's start for the next session.</summary>
	public void SaveSessionData()
	{
		PlayerPrefs.SetString("sessionStartTime", sessionStartTime.ToString());
	}

	/// <summary>Whether the server enables offers and the config holds a payer or non-payer offer.</summary>
	public bool IsOfferAvailable()
	{
		return Global.isOfferEnableFromServer && serverDataConfigHandler != null
			&& (serverDataConfigHandler.nonPayerData.Length > 0 || serverDataConfigHandler.payerData.Length > 0);
	}
}
