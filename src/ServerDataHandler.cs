using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ConfigCSharp;
using Facebook.Unity;
using AdAssemblyCSharp;
using Playblazer;
using ArabicSupport;
using DravaRio;

/// <summary>
/// This class loads the game and ad configuration data and drives the splash screen.
/// </summary>
public class ServerDataHandler : MonoBehaviour
{
	#region PUBLIC_VARIABLES
	public RectTransform privacyPolicyRect;
	public RectTransform termsOfUseRect;
	public RectTransform andTextRect;
	public GameObject pressAgainToExit;
	public GameObject[] cloudObj;
	public string buildVersionNumber = "1.0.1.0";
	public static ServerDataHandler instance;
	public GameObject additionalPermissionPopup;
	public GameObject permissionPopup;
	public GameObject internetConnectionPopup;
	public string flurryIDAndroid;
	public string flurryIDOnePlay;
	public string flurryIDOpera;
	public string flurryIDPlayPhone;
	public string flurryIDIOS;
	public string flurryIDWindowsPhone;
	public string flurryID;
	public LoadingTextData loadingTextData;
	public string noInternetConnectionText;
	public Text loadingText;
	public int applicationCurrentVersionCode;
	public int max = 2;
	public int offSet = 1;
	public string success;
	public string box;
	public static float progressCounter;
	private float currentProgressionCounter = 0.1f;
	public static ServerData.BucketDetail bucketDetail;
	private bool callbucketDetail;
	public Text tiptxt;
	private int loadingTextCount;
	private float loadingBarIncrement;
	[HideInInspector]
	public bool isShowLoadingText;
	public static DateTime savedDate;
	private bool loadGame = true;
	private bool run = true;
	[HideInInspector]
	public bool loadFromPersistentPath = true;
	public string sceneName = "MainMenu";
	private bool isSceneLoaded;
	private static bool isLoadAdFromServer;
	public static bool isPermissionGranted;
	private bool isPermissionPopUpCloseClicked;
	public GameObject facebookButton;
	public GameObject facebookButtonParent;
	public GameObject _TermsOfuse;
	public GameObject _TermsOfuse_English;
	public GameObject _TermsOfuse_Arabic;
	public GameObject loadingAnimatorObject;
	public GameObject loadingTipsObject;
	public Text fbLoginGemText;
	public Text fbLoginCoinText;
	public string fbLoginGemReward;
	public string fbLoginCoinReward;
	public SoundManagerForSplash soundManagerForSplash;
	public GameObject fbRewardObject;
	private int exitValue;
	public Text notificationTitleText;
	public Text notificationText;
	public GameObject notificationPopUp;
	public GameObject errorPopUp;
	public CanvasScaler canvas;
	public GameObject giftBox;
	public GameObject multipleDeviceOnlinePopUp;
	#endregion

	#region PUBLIC_VARIABLES
	public static string reachedCounter = string.Empty;
	public static string playBlazerFlowReach = string.Empty;
	public static string liveUserPBID = "10000000000000001";
	public static string liveUserPBMode = "fb";
	/// <summary>
	/// These flags and the session count live in PlayerPrefs, so they persist between launches.
	/// </summary>
	public static bool OpenDemoLevel
	{
		get
		{
			return PlayerPrefsX.GetBool("OpenDemoLevel", false);
		}
		set
		{
			PlayerPrefsX.SetBool("OpenDemoLevel", value);
		}
	}
	public static bool IsDataLoaded
	{
		get
		{
			return PlayerPrefsX.GetBool("IsDataLoaded", false);
		}
		set
		{
			PlayerPrefsX.SetBool("IsDataLoaded", value);
		}
	}
	public static bool IsAdDataLoaded
	{
		get
		{
			return PlayerPrefsX.GetBool("IsAdDataLoaded", false);
		}
		set
		{
			PlayerPrefsX.SetBool("IsAdDataLoaded", value);
		}
	}
	public static int gameSession
	{
		get
		{
			return PlayerPrefs.GetInt("gameSession", 0);
		}
		set
		{
			PlayerPrefs.SetInt("gameSession", value);
		}
	}
	public static bool shouldWaitForLoad;
	public static bool isInterrupted;
	public static bool sceneLoadCalled;
	private bool isGuestLoginCalled;
	private bool isLoadingDone;
	private Coroutine coroutine;
	#endregion

	#region PRIVATE_VARIABLES
	private List<int> textID = new List<int>();
	private static int versionCode;
	private static Dictionary<string, int> afd;
	#endregion

	#region MONO
	/// <summary>
	/// Awake method for initialization.
	/// </summary>
	void Awake()
	{
		// Only the first instance is stored; later ones still scale their canvas.
		if (instance == null)
		{
			instance = this;
		}
		
		MenuSystem.ChangeCanvasScale(canvas);
	}

	/// <summary>
	/// Parses the Android form of SystemInfo.operatingSystem, e.g. "Android OS 9 / API-28
	/// (PPR1...)": the part after the first '/' is trimmed to "API-28 (PPR1...", its first word is
	/// "API-28", and the number after '-' gives 28. A string with no '/' or no '-' throws here.
	/// </summary>
	public int GetAPILevel()
	{
		string osInfo = SystemInfo.operatingSystem;
		string[] temp = osInfo.Split('/');
		temp[1] = temp[1].Trim();
		string[] v = temp[1].Split(' ');
		string[] apiLevel = v[0].Split('-');
		int aLevel = int.Parse(apiLevel[1]);
		return aLevel;
	}

	private void LoadVersionCode()
	{
		versionCode = PlayerPrefs.GetInt("versionCode", 0);
	}

	private void SaveVersionCode()
	{
		PlayerPrefs.SetInt("versionCode", versionCode);
	}

	private void ResetDataForLoading()
	{
		IsDataLoaded = false;

		if (IsFileExists("ServerData"))
		{
			File.Delete(Application.persistentDataPath + "/" + "ServerData" + ".txt");
		}
	}

	private IEnumerator AdjustTextPosition()
	{
		if (Global.oldLanguageSelected == "Arabic")
		{
			_TermsOfuse_English.SetActive(false);
			_TermsOfuse_Arabic.SetActive(true);
		}
		else
		{
			_TermsOfuse_English.SetActive(true);
			_TermsOfuse_Arabic.SetActive(false);
		}

		// Offsets and x-scales indexed by the language index set in the switch below. The Arabic
		// entry, 11, is never applied, and a language not listed uses index 0.
		float[] posX = new float[] { -34f, 26f, -116f, -87f, -134f, -81f, -110f, 000f, -41f, -81f, -151f, 000f };
		float[] scale = new float[] { 01f, 01f, .9f, 01f, .85f, 01f, .9f, 01f, 01f, 01f, .8f, 01f };
		
		// Positions are set only once the terms panel is active, which SetFBUI does.
		yield return new WaitUntil(() => _TermsOfuse.activeSelf);
		int index = 0;

		switch (Global.oldLanguageSelected)
		{
			case "English":
				{
					index = 0;
				}
				break;
			case "Chinese":
				{
					index = 1;
				}
				break;
			case "German":
				{
					index = 2;
				}
				break;
			case "Spanish":
				{
					index = 3;
				}
				break;
			case "French":
				{
					index = 4;
				}
				break;
			case "Indonesian":
				{
					index = 5;
				}
				break;
			case "Italian":
				{
					index = 6;
				}
				break;
			case "Japanese":
				{
					index = 7;
				}
				break;
			case "Korean":
				{
					index = 8;
				}
				break;
			case "Portuguese":
				{
					index = 9;
				}
				break;
			case "Russian":
				{
					index = 10;
				}
				break;
			case "Arabic":
				{
					index = 11;
				}
				break;
		}


		if (index != 11)
		{
			_TermsOfuse.GetComponent<RectTransform>().localPosition = new Vector2(posX[index], _TermsOfuse.GetComponent<RectTransform>().localPosition.y);
			_TermsOfuse.GetComponent<RectTransform>().localScale = new Vector2(scale[index], _TermsOfuse.GetComponent<RectTransform>().localScale.y);
		}

		// Each short wait lets the layout update widths before the next element is placed from
		// them. For example, the "and" text goes at the terms x plus its width plus 15.
		yield return new WaitForSecondsRealtime(0.05f);
		andTextRect.localPosition = new Vector2(termsOfUseRect.localPosition.x + termsOfUseRect.rect.width + 15, andTextRect.localPosition.y);

		yield return new WaitForSecondsRealtime(0.05f);
		privacyPolicyRect.localPosition = new Vector2(andTextRect.localPosition.x + andTextRect.rect.width, privacyPolicyRect.localPosition.y);

		yield return new WaitForSecondsRealtime(0.05f);
		termsOfUseRect.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(termsOfUseRect.rect.width + 10, termsOfUseRect.rect.height);

		yield return new WaitForSecondsRealtime(0.05f);
		privacyPolicyRect.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(privacyPolicyRect.rect.width + 10, privacyPolicyRect.rect.height);
	}

	/// <summary>
	/// Method is called once when script is enabled.
	/// </summary>
	void Start()
	{
		StartCoroutine(AdjustTextPosition());

		if (!Global.isDemoLevelEnabled)
		{
			OpenDemoLevel = false;
			Global.IsDemoLevelCompleted = true;
		}
		Time.timeScale = 1f;

		StartCoroutine("RandomTiptxt");
		// Counts one session per splash start.
		gameSession++;
		
		reachedCounter += "1 ";
		LoadVersionCode();
		// When the installed version code differs from the stored one, the saved ServerData file
		// is deleted and the flag cleared, so the bundled copy is written again for the new build.
		if (applicationCurrentVersionCode != versionCode)
		{
			ResetDataForLoading();
			versionCode = applicationCurrentVersionCode;
			SaveVersionCode();
		}
		
		// Runtime permissions exist only from API 23 on, so older devices mark every permission as
		// already granted and are never shown the popup.
		if (GetAPILevel() < 23)
		{
			NukePermissionGranter.isGrantedWriteExternalStoragePermission = true;
			NukePermissionGranter.isGrantedReadPhoneStatePermission = true;
			NukePermissionGranter.isGrantedAccessFineLocationPermission = true;
			NukePermissionGranter.isGrantedGetAccountsPermission = true;
		}
		else
		{
			if (!NukePermissionGranter.isGrantedWriteExternalStoragePermission && !NukePermissionGranter.isNeverAskWriteExternalStoragePermission)
			{
				NukePermissionGranter.GrantPermissionStatus(NukePermissionGranter.NukeAndroidPermission.WRITE_EXTERNAL_STORAGE);
			}
		}

		if (!IsFileExists("ServerData"))
		{
			reachedCounter += "30 ";
			IsDataLoaded = false;
		}
		
		LoadDay();
		if (string.IsNullOrEmpty(Global.gameData))
		{
			// Retries every 2 seconds after a 1 second delay until LoadData cancels the repeat. It
			// is scheduled only while no game data is held.
			InvokeRepeating("InvokeGameLoad", 1f, 2f);
		}
		AndroidNative.instance.SendReferrerData();
		
		if (!Global.isTPInitialized)
		{
			DravaRioSDK.Instance.Initialize();
		}

		InAppPurchaseScript.SetTypeOfPayer();
		
		if (GameManager.TC == 0 && GameManager.TG == 0 && PlayerExperience.PX == 0 && PlayerExperience.PL == 1)
		{
			if (!Global.IsDemoLevelCompleted)
			{
				OpenDemoLevel = true;
			}
			else
			{
				OpenDemoLevel = false;
			}
		}
		else
		{
			OpenDemoLevel = false;
		}
		
		//Start Onboarding
		if (!Global.isWelcomingOnBoardingDone)
		{
			if (!Global.IsDemoLevelCompleted)
			{
				OpenDemoLevel = true;
			}
			else
			{
				OpenDemoLevel = false;
			}
		}

		//to enable sales again on after sales switch on
		if (!Global.isCyberMondayEnabledOnServer) Global.IsCyberMondayOfferAutoShownOnce = false;
		if (!Global.isThanksGivingEnabledOnServer)
		{
			Global.IsThanksGivingOfferAutoShownOnce = false;
			Global.IsThanksGivingOfferAutoShownOnceAfter24Hours = false;
			Global.IsThanksGivingOfferAutoShownOnceAfter48Hours = false;
			Global.IsThanksGivingOfferAutoShownOnceAfter72Hours = false;
		}
	}
	
	public void OnClickRetry()
	{
		// Retry clears the trace and the scene-load flag, so the login UI and a new login can run
		// again.
		progressCounter = 0f;
		reachedCounter = string.Empty;
		soundManagerForSplash.PlayTapSound();
		if (MenuSystem.CheckInternetConnection())
		{
			PBManager.instance.isSceneLoadCalled = false;
			isGuestLoginCalled = false;
			errorPopUp.SetActive(false);
			SetFBUI();
		}
		else
		{
			errorPopUp.SetActive(true);
		}
	}
	
	private void InvokeGameLoad()
	{
		// While the permission is still undecided, the popup is shown and both flags block
		// loading. Later repeats then do nothing, so loading resumes only through the popup close
		// or the additional popup.
		if (!NukePermissionGranter.isGrantedWriteExternalStoragePermission && !NukePermissionGranter.isNeverAskWriteExternalStoragePermission && !notificationPopUp.activeSelf)
		{
			permissionPopup.SetActive(true);
			Global.isCustomPermissionPopupShown = true;
			shouldWaitForLoad = true;
			loadGame = false;
		}
		if (loadGame && !shouldWaitForLoad)
		{
			LoadData();
		}
	}

	/// <summary>
	/// Checks for ad load from server.
	/// </summary>
	public void CheckForAdLoadFromServer()
	{
		// Compares calendar dates only, so 23:59 yesterday against 00:01 today counts as one day.
		int diffDay = (DateTime.Now.Date - savedDate.Date).Days;
		// A new day prefers the server when online, then the saved file, then the bundled copy. On
		// the same day the saved file wins over the server.
		if (diffDay >= 1)
		{
			reachedCounter += "11 ";
			bool isInternetConnect = MenuSystem.CheckInternetConnection() && MenuSystem.isOnlinePlayer;
			if (isInternetConnect)
			{
				reachedCounter += "12 ";
				isLoadAdFromServer = true;
			}
			else if (IsFileExists("ServerDataForAd") && IsAdDataLoaded)
			{
				reachedCounter += "13 ";
				isLoadAdFromServer = false;
			}
			else
			{
				reachedCounter += "14 ";
				StartCoroutine(LoadOfflineAdConfig());
			}
		}
		else
		{
			if (IsFileExists("ServerDataForAd"))
			{
				reachedCounter += "15 ";
				isLoadAdFromServer = false;
			}
			else
			{
				bool isInternetConnect = MenuSystem.CheckInternetConnection() && MenuSystem.isOnlinePlayer;
				if (isInternetConnect)
				{
					reachedCounter += "16 ";
					isLoadAdFromServer = true;
				}
				else
				{
					reachedCounter += "17 ";
					StartCoroutine(LoadOfflineAdConfig());
				}
			}
		}
	}

	public void CallLoadOfflineGameData()
	{
		StartCoroutine(LoadOfflineGameData());
	}

	public void CallLoadOfflineAdConfig()
	{
		StartCoroutine(LoadOfflineAdConfig());
	}

	public IEnumerator LoadOfflineGameData()
	{
		// Copies the bundled config into the persistent file only once. After that, the saved file
		// is read. IsDataLoaded is set only if the write produced the file.
		if (!IsFileExists("ServerData") && !IsDataLoaded)
		{
			loadFromPersistentPath = false;
			TextAsset gameAsset = Resources.Load("ServerData") as TextAsset;
			if (gameAsset == null)
			{
				gameAsset = Resources.Load("ServerData") as TextAsset;
			}
			reachedCounter += "8 ";
			
			yield return new WaitForSeconds(2f);
			new ConfigResponse().WriteDataIntoText(gameAsset.text);
			if (IsFileExists("ServerData"))
			{
				IsDataLoaded = true;
			}
		}
		else
		{
			reachedCounter += "9 ";
			new ConfigResponse().ReadDataFromText();
		}
	}

	public IEnumerator LoadOfflineAdConfig()
	{
		if (!IsFileExists("ServerDataForAd") && !IsAdDataLoaded)
		{
			TextAsset adTextAsset = Resources.Load("ServerDataForAd") as TextAsset;
			if (adTextAsset == null)
			{
				adTextAsset = Resources.Load("ServerDataForAd") as TextAsset;
			}
			reachedCounter += "21 ";
			
			// The day is stored before the bundled ad config is written, so the daily check starts
			// counting from this copy.
			savedDate = DateTime.Now;
			SaveDay();
			yield return new WaitForSeconds(2f);
			new AdConfigResponse().WriteAdDataIntoText(adTextAsset.text);
			if (IsFileExists("ServerDataForAd"))
			{
				IsAdDataLoaded = true;
			}
		}
		else
		{
			reachedCounter += "22 ";
			new AdConfigResponse().ReadDataFromText();
		}
	}

	/// <summary>
	/// Method to check whether file is present in persistent path or not.
	/// </summary>
	/// <returns><c>true</c>, if file exists, <c>false</c> otherwise.</returns>
	/// <param name="fileName">File name.</param>
	public bool IsFileExists(string fileName)
	{
		return File.Exists(Application.persistentDataPath + "/" + fileName + ".txt");
	}

	/// <summary>
	/// Method to check whether file is present in resources path or not.
	/// </summary>
	/// <returns><c>true</c>, if file exists in data path, <c>false</c> otherwise.</returns>
	/// <param name="fileName">File name.</param>
	public bool IsFileExistsInDataPath(string fileName)
	{
		string platformString = string.Empty;
		string extensionString = string.Empty;
		
		platformString = "jar:file://";
		extensionString = "!/assets";
		
		return File.Exists(platformString + Application.dataPath + extensionString + "/Resources/" + fileName + ".txt");
	}

	/// <summary>
	/// Method is called when no internet connection popup is clicked.
	/// </summary>
	public void OnClickNoInternetPopup()
	{
		float delayTime = 0.5f;
		GetComponent<AudioSource>().Play();
		// The delay lets the click sound play before the scene is reloaded.
		Invoke("DoInvoke", delayTime);
	}

	private void DoInvoke()
	{
		isLoadAdFromServer = false;
		isInterrupted = false;
		Global.previousSceneName = string.Empty;
		SceneManager.LoadScene("ParserScene");
	}

	public void checkToDownloadAdConfig()
	{
		reachedCounter += "10 ";
		CheckForAdLoadFromServer();

		if (isLoadAdFromServer)
		{
			reachedCounter += "18 ";
			new ServerDataHandler().LoadAdData();
		}
		else if (IsFileExists("ServerDataForAd"))
		{
			reachedCounter += "19 ";
			new AdConfigResponse().ReadDataFromText();
		}
		else
		{			
			reachedCounter += "20 ";
			StartCoroutine(LoadOfflineAdConfig());
		}
	}

	public static void LoadDay()
	{
		// With no saved key the default is the current time, so a first run counts as the same
		// day. The value is written and parsed with the current culture's date format; text that
		// does not parse, written under another culture, counts as the same day too.
		string dateString = PlayerPrefs.GetString("currentDay", string.Empty + DateTime.Now);
		if (!DateTime.TryParse(dateString, out savedDate))
			savedDate = DateTime.Now;
	}

	public static void SaveDay()
	{
		PlayerPrefs.SetString("currentDay", string.Empty + savedDate);
	}
	#endregion

	#region PRIVATE_METHODS
	/// <summary>
	/// Reads the saved ad data when there is no internet connection.
	/// </summary>
	private void LoadAdData()
	{
		bool isInternetConnect = MenuSystem.CheckInternetConnection();
		if (isInternetConnect)
		{
			try
			{
				// The game's server answers from this machine: its ad config is the bundled copy.
				TextAsset adTextAsset = Resources.Load("ServerDataForAd") as TextAsset;
				new AdConfigResponse().WriteAdDataIntoText(adTextAsset.text);
				savedDate = DateTime.Now;
				SaveDay();
				IsAdDataLoaded = true;
			}
			catch (System.Exception)
			{
			}
		}
		else
		{
			if (File.Exists(Application.persistentDataPath + "/" + "ServerDataForAd" + ".txt"))
			{
				new AdConfigResponse().ReadDataFromText();
			}
			else
			{
				new AdConfigResponse().ReadDataFromText();
			}
		} 
	}

	private static string GetCountryCode()
	{
		AndroidJavaClass aNative = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		return aNative.CallStatic<string>("getCountryCode");
	}

	/// <summary>
	/// Loads the data.
	/// </summary>
	public void LoadData()
	{
		// Stops the repeating load so the config is read only once, even when LoadData is also
		// reached from the permission popup close.
		run = false;
		reachedCounter += "4 ";

		CancelInvoke("InvokeGameLoad");

		if (!IsDataLoaded)
		{
			reachedCounter += "5 ";
			bool isInternetConnect = MenuSystem.CheckInternetConnection();
			isInternetConnect = false;
			if (isInternetConnect)
			{
				internetConnectionPopup.SetActive(false);
				isShowLoadingText = true;
				
			}
			else
			{
				reachedCounter += "6 ";
				isShowLoadingText = true;
				loadFromPersistentPath = true;
				StartCoroutine(LoadOfflineGameData());
			}
		}
		else
		{
			reachedCounter += "7 ";
			isShowLoadingText = true;
			StartCoroutine(LoadOfflineGameData());
		}
	}

	/// <summary>
	/// Shows the internet connection popup.
	/// </summary>
	public void ShowInternetConnectionPopup()
	{
		isShowLoadingText = false;
		internetConnectionPopup.SetActive(true);
		// Backdating the saved day by one makes the next ad check see a new day and try the server
		// again.
		savedDate = DateTime.Now.AddDays(-1);
		loadingText.text = noInternetConnectionText;
	}
	
	public void OnClickPermissionPopupClose()
	{
		// Runs only once, so a repeated tap or back press cannot start a second permission request
		// or a second load.
		if (!isPermissionPopUpCloseClicked)
		{
			isPermissionPopUpCloseClicked = true;
			permissionPopup.SetActive(false);
			StartCoroutine(AskPermission());
			LoadData();
		}
	}

	private IEnumerator AskPermission()
	{
		// The short wait lets the custom popup close before the system permission dialog opens.
		yield return new WaitForSeconds(0.2f);
		if (!NukePermissionGranter.isGrantedWriteExternalStoragePermission)
		{
			NukePermissionGranter.GrantPermission(NukePermissionGranter.NukeAndroidPermission.WRITE_EXTERNAL_STORAGE);
		}
	}

	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update()
	{
		if (NukePermissionGranter.isGrantedWriteExternalStoragePermission)
		{
			permissionPopup.SetActive(false);
		}
		//perform every frame operation
		if (Input.GetKeyDown(KeyCode.Escape) && additionalPermissionPopup.activeSelf)
		{
			if (!SwrveManager.GetInstance().IsIamEnabled)
			{
				DisablePermisisonAdditionalPopup();
			}
			return;
		}

		if (Input.GetKeyDown(KeyCode.Escape) && permissionPopup.activeSelf)
		{
			if (!SwrveManager.GetInstance().IsIamEnabled)
			{
				OnClickPermissionPopupClose();
			}
			return;
		}

		if(Input.GetKeyDown(KeyCode.Escape) && notificationPopUp.activeSelf)
		{
			if (!SwrveManager.GetInstance().IsIamEnabled)
			{
				NavigateToPlayStore();
			}
			return;
		}

		if(Input.GetKeyDown(KeyCode.Escape) && facebookButtonParent.activeSelf)
		{
			if (!SwrveManager.GetInstance().IsIamEnabled)
			{
				// The first back press shows the hint and opens a 2.5 second window. A second
				// press inside it exits after 1 second.
				if (exitValue < 1)
				{
					exitValue = 1;
					SessionHandler.instance.SaveSessionData();
					Invoke("ResetExitValue", 2.5f);
					pressAgainToExit.SetActive(true);
				}
				else
				{
					CancelInvoke("ResetExitValue");
					pressAgainToExit.SetActive(false);
					Invoke("ExitGame", 1f);
				}
			}
		}

		if(Input.GetKeyDown(KeyCode.Escape) && internetConnectionPopup.activeSelf)
		{
			if (!SwrveManager.GetInstance().IsIamEnabled)
			{
				Application.Quit();
			}
		}

		if(additionalPermissionPopup.activeSelf)
		{
			return;
		}

		if(notificationPopUp.activeSelf)
		{
			return;
		}

		// isSceneLoaded makes ChangeScene run once after game data arrives. The two popup checks
		// above delay it while either popup is open.
		if (!string.IsNullOrEmpty(Global.gameData) && !isSceneLoaded)
		{	
			ChangeScene();
		}	
		// The bucket id is taken once, 2 seconds after the bucket detail first appears.
		if (bucketDetail != null && !callbucketDetail)
		{
			callbucketDetail = true;
			CallFindByDocID();
		}	
	}

	private void ExitGame()
	{
		ResetExitValue();
		// Kills the process directly after resetting the exit hint.
		System.Diagnostics.Process.GetCurrentProcess().Kill();
	}

	private void ResetExitValue()
	{
		exitValue = 0;
		pressAgainToExit.SetActive(false);		
	}
	
	public void showToast(string msg)
	{
		AndroidNative.instance.ShowToast(msg, true);
	}

	public void CallFindByDocID()
	{
		Invoke("StartFindDocByID", 2f);
	}
	
	private void StartFindDocByID()
	{	
		Global.bucketID = bucketDetail.bucketID;
	}
	
	private IEnumerator StartProgress(float fillAmmount)
	{
		currentProgressionCounter = progressCounter;
		
		yield return new WaitForEndOfFrame();

	}

	public void LoadNextScene()
	{
		// The static flag keeps the scene load and mission loading to one run, even if several
		// callers reach this.
		if (!sceneLoadCalled)
		{
			sceneLoadCalled = true;
			Global.noOfPurchasesDone = Global.noOfPurchasesDone;
			// Loads missions for cities 0 through totalCitiesImplemented - 1.
			for (int i = 0; i <= Global.totalCitiesImplemented - 1; i++)
			{
				NewMissionManager.LoadMission(i);
			}
			if (Global.IsDemoLevelCompleted)
			{
				StartCoroutine(LoadAsyncScene());
			}
			else
			{
				// A fresh profile, with zero TC, TG and PX and PL at 1, that has not finished the
				// demo takes this branch. Here no scene load starts; only the cloud objects are
				// activated.
				if (GameManager.TC == 0 && GameManager.TG == 0 && PlayerExperience.PX == 0 && PlayerExperience.PL == 1)
				{
					OpenDemoLevel = true;
					Global.IsSpecialItem_2_Unlocked = 0;
					Global.isAutoCookerEnabledForPasta = false;
					for (int i = 0; i < instance.cloudObj.Length; i++)
					{
						instance.cloudObj[i].SetActive(true);
					}

				}
				else
				{
					StartCoroutine(LoadAsyncScene());
				}
			}
		}
	}

	private void ChangeScene()
	{
		// Returns before isSceneLoaded is set, so Update calls this again on the next frame until
		// the popup closes.
		if (additionalPermissionPopup.activeSelf)
		{
			return;
		}

		if (IsFileExists("ServerData"))
		{
			IsDataLoaded = true;
		}
		if (IsFileExists("ServerDataForAd"))
		{
			IsAdDataLoaded = true;
		}

		isSceneLoaded = true;
		isLoadAdFromServer = false;
		isInterrupted = false;		
		reachedCounter += " END ";

		SessionHandler.canGetTimeFromServer = true;
		// The login UI is shown right away only once party bus data is read. Otherwise the server
		// time request is started instead.
		if (ServerDataConfigHandler.partyBusDataReaded)
		{
			SetFBUI();
		}
		else
		{
			if (SessionHandler.instance != null && !SessionHandler.isRunning)
			{
				StartCoroutine(SessionHandler.instance.GetServerTime());
			}
		}

		if (MenuSystem.CheckInternetConnection() && GooglePlayServices.checkAuthentication)
		{
			reachedCounter += "GPlay Login";
			GooglePlayServices.instance.LogIn();
			GooglePlayServices.checkAuthentication = false;
			playBlazerFlowReach += "GPlay Login";
		}
	}
	#endregion

	#region PUBLIC_METHODS
	/// <summary>
	/// The backend's answer to a login: the player plays online in the login's mode (a new day's ad
	/// config then loads), and the splash goes on to the next scene, with the IAP handler created
	/// first when none exists (as offline).
	/// </summary>
	public void OnBackendLogin()
	{
		Global.analytics_playerMode = PBManager.User.mode;
		MenuSystem.isOnlinePlayer = true;
		// Online now: a new day's ad config comes from the server.
		checkToDownloadAdConfig();
		if (ServerIAPHandler.Instance == null && !Global.isUpdateAvailableForAndroid)
			new GameObject("ServerIAPHandler").AddComponent<ServerIAPHandler>();
		LoadNextScene();
	}

	public void GuestLogin()
	{
		Global.previousSceneName = SceneNames.Splash.ToString();
		Global.loadTime = Time.realtimeSinceStartup;
		instance.loadingAnimatorObject.SetActive(true);
		instance.loadingTipsObject.SetActive(true);
		// The tips stopped with the login screen cycle again while the login loads.
		instance.StopCoroutine("RandomTiptxt");
		instance.StartCoroutine("RandomTiptxt");
		instance.facebookButtonParent.SetActive(false);
		instance._TermsOfuse.SetActive(false);

		if (MenuSystem.CheckInternetConnection())
		{
			// Guards against starting a second login. Retry and refresh clear the flag.
			if (!isGuestLoginCalled)
			{
				instance.soundManagerForSplash.PlayTapSound();
				isGuestLoginCalled = true;
				// A logged-in Facebook user logs in with the "fb" mode and the token's user id.
				// Everyone else logs in as a guest with the device id.
				if (FB.IsLoggedIn && FacebookManager.userId != "null")
				{
					FacebookManager.userId = AccessToken.CurrentAccessToken.UserId;
					PBManager.User = new PBUser("fb", FacebookManager.userId);
				}
				else
				{
					PBManager.User = new PBUser("guest", PBManager.GetDeviceUniqueID());
				}
				StartCoroutine(PBManager.instance.CallLogin());
			}
		}
		else
		{
			// Offline, LoadAsyncScene waits for a ServerIAPHandler to exist, so one is created
			// here when absent and no update is pending.
			if (ServerIAPHandler.Instance == null && Global.isUpdateAvailableForAndroid == false)
			{
				GameObject obj = new GameObject();
				obj.AddComponent<ServerIAPHandler>();
				obj.name = "ServerIAPHandler";
			}
			LoadNextScene();
		}
	}

	public void SetFBUI()
	{
		MenuSystem.isBackDisabled = false;
		// Does nothing outside the Splash scene, before ChangeScene has run, or when the login
		// buttons are already shown.
		if (SceneManager.GetActiveScene().name != "Splash")
		{
			return;
		}
		if (!isSceneLoaded)
		{
			return;
		}

		if (facebookButtonParent != null && facebookButtonParent.activeSelf)
		{
			return;
		}
		if (Global.oldLanguageSelected == "Arabic")
		{
			instance.loadingText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("loading"), false, false);
		}
		else
		{
			instance.loadingText.text = Localization.Get("loading");
		}
		StopCoroutine("RandomTiptxt");
		soundManagerForSplash.PlayBGSound();
		loadingAnimatorObject.SetActive(false);
		loadingTipsObject.SetActive(false);
		facebookButtonParent.SetActive(true);
		_TermsOfuse.SetActive(true);
		// A Facebook session with a user id hides the Facebook button. Otherwise the button and
		// reward texts are shown, with the gift box only before the first launch.
		if (FB.IsLoggedIn && !string.IsNullOrEmpty(AccessToken.CurrentAccessToken.UserId))
		{
			FacebookManager.userId = AccessToken.CurrentAccessToken.UserId;
			facebookButton.SetActive(false);
		}
		else
		{
			if (FacebookManager.launchedOnce)
			{
				giftBox.SetActive(false);
			}
			else
			{
				giftBox.SetActive(true);
			}
			fbRewardObject.SetActive(false);
			fbLoginCoinText.text = fbLoginCoinReward;
			fbLoginGemText.text = fbLoginGemReward;
			facebookButton.SetActive(true);
		}
	}

	private IEnumerator LoadCity()
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);
		while (!async.isDone)
			yield return null;
	}

	private IEnumerator LoadAsyncScene()
	{
		// The scene load waits until the IAP handler exists and reports its download done. If
		// either never happens, the splash stays.
		yield return new WaitUntil(() => ServerIAPHandler.Instance != null);
		yield return new WaitUntil(() => ServerIAPHandler.Instance.isDownloadDone);
		AsyncOperation async = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Single);
		async.allowSceneActivation = true;
		yield return 0;
	}
	
	/// <summary>
	/// Shows the loading text.
	/// </summary>
	private void ShowLoadingText()
	{
		// Counts shown loading texts, up to the number of tips.
		if (loadingTextCount < loadingTextData.Tips.Length)
		{
			if (Global.oldLanguageSelected == "Arabic")
			{
				loadingText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("loading"), false, false);
			}
			else
			{
				loadingText.text = Localization.Get("loading");
			}
			loadingTextCount++;
		}
	}

	/// <summary>
	/// Randoms the tiptxt.
	/// </summary>
	/// <returns>The tiptxt.</returns>
	public IEnumerator RandomTiptxt()
	{
		SettingTiptxt();

		while (true)
		{
			yield return new WaitForSeconds(3f);
			SettingTiptxt();
		}
	}

	private void SettingTiptxt()
	{
		int textID = GetRandomNo(0, loadingTextData.Tips.Length);
		string toolTipText;
		if (Global.oldLanguageSelected == "Arabic")
		{
			toolTipText= ArabicSupport.ArabicFixer.Fix(Localization.Get("tip" + (textID + 1)), false, false);
		}
		else
		{
			// Tip keys are 1-based, so index 0 reads "tip1".
			toolTipText = Localization.Get("tip" + (textID + 1));
		}
		tiptxt.text = toolTipText;
	}

	/// <summary>
	/// Gets the random no.
	/// </summary>
	/// <returns>The random no.</returns>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	private int GetRandomNo(int min, int max)
	{
		// Avoids repeating a tip until every index has been shown, then clears the list and starts
		// over. With 5 tips, the sixth pick begins a new round.
		int randomNo = UnityEngine.Random.Range(min, max);
		if (!textID.Contains(randomNo))
		{
			textID.Add(randomNo);
		}
		else
		{
			if (textID.Count == loadingTextData.Tips.Length)
			{
				textID.Clear();
			}
			randomNo = GetRandomNo(0, loadingTextData.Tips.Length);
		}
		return randomNo;
	}
	
	public void DisplayNotificationPopUp(bool show, string notifyTitle, string notifyText)
	{
		if (show)
		{
			if (Global.oldLanguageSelected == "Arabic")
			{
				notificationTitleText.text = ArabicFixer.Fix(notifyTitle, false, false);
				notificationText.text = ArabicFixer.Fix(notifyText, false, false);
				// Arabic text flips only MiddleLeft alignment to MiddleRight. Other alignments
				// stay as they are.
				if (notificationTitleText.alignment == TextAnchor.MiddleLeft)
				{
					notificationTitleText.alignment = TextAnchor.MiddleRight;
				}
				if (notificationText.alignment == TextAnchor.MiddleLeft)
				{
					notificationText.alignment = TextAnchor.MiddleRight;
				}
			}
			else
			{
				notificationTitleText.text = notifyTitle;
				notificationText.text = notifyText;
			}
		}
		notificationPopUp.SetActive(show);
	}
	
	public void DisableNotificationPopUp()
	{
		soundManagerForSplash.PlayTapSound();
	}
	
	public void EnablePermisisonAdditionalPopup()
	{
		soundManagerForSplash.PlayTapSound();
		additionalPermissionPopup.SetActive(true);
	}
	
	public void DisablePermisisonAdditionalPopup()
	{
		soundManagerForSplash.PlayTapSound();
		additionalPermissionPopup.SetActive(false);
		shouldWaitForLoad = false;
	}	
	
	public void OpenAppSettings()
	{
		try
		{
			// The popup closes first, so it stays closed even if the settings intent fails and the
			// exception is swallowed.
			DisablePermisisonAdditionalPopup();
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					string packageName = currentActivity.Call<string>("getPackageName");
					using (AndroidJavaClass uriclass = new AndroidJavaClass("android.net.Uri"))
					{
						using (AndroidJavaObject uriobject = uriclass.CallStatic<AndroidJavaObject>("fromParts", "package", packageName, null))
						{
							using (AndroidJavaObject intentobject = new AndroidJavaObject("android.content.Intent", "android.settings.APPLICATION_DETAILS_SETTINGS", uriobject))
							{
								intentobject.Call<AndroidJavaObject>("addCategory", "android.intent.category.DEFAULT");
								intentobject.Call<AndroidJavaObject>("setFlags", 0x10000000);
								currentActivity.Call("startActivity", intentobject);
							}
						}
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}

	public void ShowUpdatePopUp()
	{
		if (notificationPopUp != null)
		{
			DisplayNotificationPopUp(true, Localization.Get("updateAvailable"), Localization.Get("updateGame"));
		}
	}
	
	public void NavigateToPlayStore()
	{
		soundManagerForSplash.PlayTapSound();
		// When the Facebook error flag is set, the button acts as a retry that restarts the server
		// time request and reshows the login UI, instead of opening the store.
		if (FacebookManager.instance.isFBError)
		{
			PBManager.isPBError = false;
			if (!SessionHandler.isRunning)
			{
				StartCoroutine(SessionHandler.instance.GetServerTime());
			}
			DisplayNotificationPopUp(false, string.Empty, string.Empty);
			SetFBUI();
		}
		else
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.pellevo.foodtruckchef");
		}
	}

	public void OnApplicationFocus(bool isFocused)
	{
		if (isFocused)
		{
			// Stops the previous check so only one focus check runs at a time.
			if (coroutine != null) StopCoroutine(coroutine);
			coroutine =	StartCoroutine(ApplicationFocusAfterInternetCheck());
		}
	}

	IEnumerator ApplicationFocusAfterInternetCheck()
	{
		// Waits one real second, then until the internet check has finished, before requesting
		// server time again.
		yield return new WaitForSecondsRealtime(1);
		yield return new WaitUntil(() => AgreementChecker.isInternetConnectionChecked == true);

		if (SessionHandler.instance != null && !SessionHandler.isRunning)
		{
			StartCoroutine(SessionHandler.instance.GetServerTime());
		}
	}
    #endregion
    public void DisableUpdatePopUp()
	{
		if (notificationPopUp != null)
		{
			notificationPopUp.SetActive(false);
		}
	}

	public void ShowErrorPopUp()
	{		
		errorPopUp.SetActive(true);
		Global.NumberOfTimesErrorPopUpShown++;
	}

	public void OnClickRefresh()
	{
		soundManagerForSplash.PlayTapSound();
		isGuestLoginCalled = false;
		multipleDeviceOnlinePopUp.SetActive(false);
		SetFBUI();	
	}
	
	public void GoToTermsOfUse()
	{
		Application.OpenURL("https://www.dravario.com/terms-of-service/");
	}

	public void GoToPrivacyPolicy()
	{
		Application.OpenURL("https://dravario.com/privacy-policy/");
	}
}
