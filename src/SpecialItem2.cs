using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The kitchen tray of the city's special item (the one refilled for gems). Its children are the
/// pieces on the tray; Fill shows them all again after a refill has set the count back to its
/// maximum. In Pasta Street it is the cheesecake's tray: it shows the cheesecakes left, and a tap
/// takes one in hand.
/// </summary>
public class SpecialItem2 : MonoBehaviour, IPointerClickHandler
{
	public static SpecialItem2 instance;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		ShowCount();
	}

	public void Fill()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(true);
		}
	}

	/// <summary>Shows a piece for each cheesecake left, none while the cheesecake is locked.</summary>
	public void ShowCount()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(Global.IsSpecialItem_2_Unlocked == 1 && i < Global.SI_2_Count);
		}
	}

	/// <summary>
	/// A tap on Pasta Street's tray, once the cheesecake is unlocked, takes a cheesecake in hand. On an
	/// empty tray it opens the refill popup, the first time with the ran-out hint, which holds the game
	/// until the refill closes it.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		if (KitchenManager.instance == null || Global.IsSpecialItem_2_Unlocked != 1)
			return;
		if (Global.SI_2_Count > 0)
		{
			KitchenManager.instance.TakeSpecialItem(Products.SpecialItem2);
			return;
		}
		if (!Global.isRanOutOfCheeseOnBoardingDone && !Global.isRanOutOfBruschettaOnBoardingDone)
		{
			OnBoarding.instance.timeBeforeOnBoarding = Time.time;
			OnBoarding.instance.disableTimer = true;
			OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.ranOutOfCheeseCakes);
			Time.timeScale = 0f;
		}
		FindObjectOfType<UpgradeMenuState>().EnableRefillPopupForSpecialItem2();
	}
}
