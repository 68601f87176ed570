/*
 * The state machine of the menus: every MenuState of a scene sits on this object; changeState
 * leaves the current one and enters the next. It also ticks OnUpdate for the in-level loops and
 * runs the cloud transition between the map, the level screens and the city scenes.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuSystem : MonoBehaviour
{
	public static MenuSystem instance;

	/// <summary>Ticked once per frame from Update; the level loops subscribe to it.</summary>
	public static event Action OnUpdate;

	/// <summary>Set while a transition runs so that back and repeated taps do nothing.</summary>
	public static bool isBackDisabled;
	public static bool isOnlinePlayer;
	public static bool isLevelClicked;

	/// <summary>The state entered at Start: MainMenuState in the menu scene, InGameState in a city.</summary>
	public StateID startStateID = StateID.MainMenuState;

	public GameObject cloudObject;
	public Animator cloudAnimator;
	public GameObject loadingScreen;
	public GameObject starterPack;
	public GameObject resetSyncPopUp;
	public GameObject fbLogoutPopUp;
	public GameObject dataSyncInProgressPopUp;

	private MenuState currentState;
	private StateID currentStateID = StateID.NullStateID;

	public StateID CurrentStateID
	{
		get { return currentStateID; }
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		if (currentState == null)
		{
			MenuState state = FindState(startStateID);
			if (state != null)
			{
				currentState = state;
				currentStateID = startStateID;
				state.OnEnter();
			}
		}
	}

	void Update()
	{
		if (OnUpdate != null)
			OnUpdate();
	}

	/// <summary>
	/// Leaves the current state and enters the one with this id. With setBackID the new state's
	/// back goes to the state left.
	/// </summary>
	public void changeState(StateID stateID, bool setBackID = false)
	{
		MenuState next = FindState(stateID);
		if (next == null)
		{
			Debug.LogError("MenuSystem: no state " + stateID + " on " + name);
			return;
		}
		StateID previousID = currentStateID;
		if (currentState != null)
			currentState.OnExit();
		if (setBackID)
			next.backID = previousID;
		currentState = next;
		currentStateID = stateID;
		// Reaching the next state ends the transition that held back and taps; its OnEnter may
		// hold them again.
		isBackDisabled = false;
		next.OnEnter();
	}

	private MenuState FindState(StateID stateID)
	{
		MenuState[] states = GetComponents<MenuState>();
		for (int i = 0; i < states.Length; i++)
		{
			if (states[i].ID == stateID)
				return states[i];
		}
		return null;
	}

	public static bool CheckInternetConnection()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Wide screens match the canvas by height, tall ones by width.
	/// </summary>
	public static void ChangeCanvasScale(CanvasScaler canvasScaler)
	{
		if (canvasScaler == null)
			return;
		float aspect = (float)Screen.width / Screen.height;
		canvasScaler.matchWidthOrHeight = aspect >= 16f / 9f ? 1f : 0f;
	}

	public void DisableStarterPack()
	{
		starterPack.SetActive(false);
	}

	/// <summary>
	/// Closes the clouds over the screen, then goes where the Global flags say: into the city
	/// scene when a level is being played, back to the menu scene from a city, or, inside the
	/// menu scene, to the level map for the LEVELSELECTION layer, else to the upgrade screen its
	/// Global.load* flag names, else to the city map (the level map's back and its city-map button).
	/// </summary>
	public void CloudStateTransition(CityUILayer layer)
	{
		StartCoroutine(CloudTransition(layer));
	}

	private IEnumerator CloudTransition(CityUILayer layer)
	{
		isBackDisabled = true;
		if (cloudObject != null)
		{
			cloudObject.transform.parent.gameObject.SetActive(true);
			cloudObject.SetActive(true);
		}
		if (cloudAnimator != null)
			cloudAnimator.SetTrigger("CloudOpen");
		yield return new WaitForSecondsRealtime(1f);

		string activeScene = SceneManager.GetActiveScene().name;
		// Leaving a level for the city map (result screen or pause menu): gameplay ends and the
		// menu scene opens on the map, not on a screen chosen before the level.
		if (Global.loadCitySelectionStateFromIngame && activeScene.StartsWith("City"))
		{
			Global.loadCitySelectionStateFromIngame = false;
			Global.isGamePlayState = false;
			Global.loadLevelSelectionScreen = false;
			Global.loadInteriorUpgradeScreen = false;
			Global.loadExteriorUpgradeScreen = false;
		}
		if (Global.isGamePlayState)
		{
			isBackDisabled = false;
			// A level's scene load is not timed (as the result screen's retry): no previous scene.
			Global.previousSceneName = "";
			SceneManager.LoadScene("City" + (Global.cityID + 1));
			yield break;
		}
		if (activeScene.StartsWith("City"))
		{
			isBackDisabled = false;
			SceneManager.LoadScene(SceneNames.MainMenu.ToString());
			yield break;
		}

		if (layer == CityUILayer.LEVELSELECTION)
			changeState(StateID.LevelSelectionState, true);
		else if (Global.loadInteriorUpgradeScreen)
			changeState(StateID.UpgradeMenuState, true);
		else if (Global.loadExteriorUpgradeScreen)
			changeState(StateID.ExteriorUpgradeState, true);
		else
			changeState(StateID.CitySelectionState);

		if (cloudAnimator != null)
			cloudAnimator.SetTrigger("CloudClose");
		if (cloudObject != null)
		{
			cloudObject.SetActive(false);
			cloudObject.transform.parent.gameObject.SetActive(false);
		}
		isBackDisabled = false;
	}
}
