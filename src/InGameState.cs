/*
 * The menu state of a level being played: shows the in-game HUD while entered. GameManager
 * and the kitchens read its HUD objects (pause and mission buttons, gold ticket, refill popup).
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameState : MenuState
{
	public static InGameState instance;
	/// <summary>Set while a level is being played.</summary>
	public static bool isPlayerPlaying;

	public GameObject inGameHUD;
	public GameObject bgOverlay;
	public GameObject pauseBtn;
	public GameObject missionButton;
	public GameObject goldTicketEnable;
	public GameObject refillPopup;
	public Transform refillPopupPos;
	public Text refillButtonGemCostText;
	public GameObject refillSpecialItem;
	public GameObject refillSpecialItem2;

	void Awake()
	{
		instance = this;
		stateID = StateID.InGameState;
		enabled = false;
	}

	public override void OnEnter()
	{
		enabled = true;
		isPlayerPlaying = true;
		// A level runs in game time (the pause menu stopped it).
		Time.timeScale = 1f;
		if (inGameHUD != null)
		{
			inGameHUD.transform.parent.gameObject.SetActive(true);
			inGameHUD.SetActive(true);
		}
	}

	public override void OnExit()
	{
		enabled = false;
	}

	void Update()
	{
		// During onboarding, back is passed on as a tap, as on the menu screens.
		if (Input.GetKeyDown(KeyCode.Escape) && OnBoarding.instance.onBoardingPlaying)
			Global.isTapped = true;
	}
}
