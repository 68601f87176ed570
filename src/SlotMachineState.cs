using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fortune wheel (slot machine) screen of the main menu. The player picks one of three spin
/// buttons (slotMachineButtonIndex 0, 1, 2: the 100, 200 and 300 spins), and the SlotMachine pays
/// out by that index.
/// </summary>
public class SlotMachineState : MenuState
{
	public GameObject slotMachineScreen;

	/// <summary>
	/// The screen's own coin and gem totals.
	/// </summary>
	public Text slotMachineCoinsText;
	public Text slotMachineGemsText;

	/// <summary>
	/// Offer tags on the screen's coin and gem counters, lit while an event offer runs.
	/// </summary>
	public GameObject menuHUDCoinOfferTag;
	public GameObject menuHUDGemOfferTag;

	/// <summary>
	/// Which spin button was chosen: 0, 1 or 2.
	/// </summary>
	[HideInInspector]
	public int slotMachineButtonIndex;

	void Awake()
	{
		enabled = false;
		stateID = StateID.SlotMachineState;
	}

	public override void OnEnter()
	{
		enabled = true;
		slotMachineScreen.transform.parent.gameObject.SetActive(true);
		slotMachineScreen.SetActive(true);
		UpdateCoinsAndGemsInSlotMachineHUD();
	}

	public override void OnExit()
	{
		enabled = false;
		slotMachineScreen.SetActive(false);
		slotMachineScreen.transform.parent.gameObject.SetActive(false);
	}

	void Update()
	{
		// Escape is the Android back key; it is ignored while a Swrve in-app message shows.
		if (Input.GetKeyDown(KeyCode.Escape) && !SwrveManager.GetInstance().IsIamEnabled)
		{
			OnBack();
		}
	}

	public override void OnBack()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		MenuSystem.instance.changeState(backID, false);
	}

	public void UpdateCoinsAndGemsInSlotMachineHUD()
	{
		slotMachineCoinsText.text = GameManager.TC.ToString();
		slotMachineGemsText.text = GameManager.TG.ToString();
	}

	/// <summary>
	/// After a payout: the main menu HUD and the screen's own totals.
	/// </summary>
	public void UpdateHUD()
	{
		MainMenuState.instance.UpdateTreasury();
		UpdateCoinsAndGemsInSlotMachineHUD();
	}
}
