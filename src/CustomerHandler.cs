/*
 * Runs the customers of a level: builds them from LevelData when the level starts, keeps the
 * level clock (time), sends each customer in at its arrival time and lets it leave when its
 * patience runs out. customerDetails holds the live values and customerDetailsForTotal the
 * values each customer started with, both indexed by CustomerDetail.Id. The customers order the
 * kitchen's dishes in turn, and a served one leaves its coins on the counter. In Pasta Street
 * every other customer also orders one of the special items unlocked on the upgrade screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomerHandler : MonoBehaviour
{
	public static CustomerHandler instance;

	/// <summary>The customer objects of the scene, each with a MoveCustomer.</summary>
	public GameObject[] Customers;

	public List<CustomerDetail> customerDetails = new List<CustomerDetail>();
	public List<CustomerDetail> customerDetailsForTotal = new List<CustomerDetail>();

	/// <summary>Seconds since the level started, without the time the game was held.</summary>
	public float time;
	/// <summary>Time.time at the start of the level, moved on by every hold.</summary>
	public float startTime;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		MenuSystem.OnUpdate += CustomerHandlerUpdate;
	}

	void OnDisable()
	{
		MenuSystem.OnUpdate -= CustomerHandlerUpdate;
	}

	void Start()
	{
		// A challenge level plays the challenge's own levels.
		if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
			LevelData.Load(Global.cityID, Global.challangeLevelNumber, "challengeLevelData");
		else
			LevelData.Load(Global.cityID, Global.levelNumber);
		IngredientDetails[] menu = FindObjectOfType<CityKitchen>().ingredients;
		List<int> specials = KitchenManager.instance != null ? KitchenManager.UnlockedSpecialItems() : new List<int>();
		KitchenManager.specialItemInHand = -1;
		customerDetails.Clear();
		customerDetailsForTotal.Clear();
		for (int i = 0; i < LevelData.maxCustomer; i++)
		{
			CustomerDetail detail = new CustomerDetail();
			detail.Id = i;
			detail.SpawnTime = i * LevelData.customerInterval;
			detail.WaitingTime = LevelData.customerWaitingTime;
			detail.NumberOfItemOrdered = LevelData.itemsPerCustomer;
			detail.CoinAmount = LevelData.coinsPerCustomer;
			detail.OrderedItem = menu.Length > 0 ? menu[i % menu.Length].ID : -1;
			detail.IsOrderedSpecialItem = specials.Count > 0 && i % 2 == 0;
			detail.OrderedSpecialItem = detail.IsOrderedSpecialItem ? specials[i / 2 % specials.Count] : -1;
			customerDetails.Add(detail);
			customerDetailsForTotal.Add(detail.Copy());
		}
		// The level's customers: the result screen shows the served ones against this.
		Global.totalNoOfCustomers = LevelData.maxCustomer;
		startTime = Time.time;
		time = 0f;
	}

	private void CustomerHandlerUpdate()
	{
		if (MenuSystem.instance.CurrentStateID != StateID.InGameState || (OnBoarding.instance != null && OnBoarding.instance.disableTimer))
		{
			// A held game does not age: the start moves on with the clock. A tutorial's hold
			// (disableTimer) moves it on once, by the time held, where the tutorial ends.
			if (OnBoarding.instance == null || !OnBoarding.instance.disableTimer)
				startTime = Time.time - time;
			return;
		}
		time = Time.time - startTime;

		for (int i = 0; i < customerDetails.Count; i++)
		{
			CustomerDetail detail = customerDetails[i];
			if (!detail.IsSpawned)
			{
				if (detail.SpawnTime <= time && time < LevelData.levelTimer)
					SendCustomerIn(detail);
			}
			else if (detail.IsOrdered && !detail.IsWaitingTimeOver && !detail.IsWaitingTimeOverForSpecialItem
				&& (!detail.IsServed || (detail.IsOrderedSpecialItem && !detail.IsServedSpecialItem)))
			{
				// Out of patience, the customer leaves what is still unserved.
				detail.WaitingTime -= Time.deltaTime;
				if (detail.WaitingTime <= 0f)
				{
					detail.WaitingTime = 0f;
					detail.IsWaitingTimeOver = !detail.IsServed;
					detail.IsWaitingTimeOverForSpecialItem = detail.IsOrderedSpecialItem && !detail.IsServedSpecialItem;
					MoveCustomer customer = FindCustomerOf(detail);
					if (customer != null)
						Leave(customer, detail);
				}
			}
		}
	}

	private void SendCustomerIn(CustomerDetail detail)
	{
		if (Customers == null)
			return;
		for (int i = 0; i < Customers.Length; i++)
		{
			MoveCustomer customer = Customers[i].GetComponent<MoveCustomer>();
			if (customer != null && !customer.enabled)
			{
				detail.IsSpawned = true;
				customer.customerDetail.Clear();
				customer.customerDetail.Add(detail);
				customer.customerNumber = i;
				// The order bubble names the dish.
				IngredientDetails dish = Array.Find(FindObjectOfType<CityKitchen>().ingredients, d => d.ID == detail.OrderedItem);
				Text order = Customers[i].GetComponentInChildren<Text>(true);
				if (order != null && dish != null)
					order.text = dish.name;
				// The special item's bubble beside it names the item (the upgrade screen's product).
				customer.DestroySpecialItem();
				if (detail.IsOrderedSpecialItem)
				{
					customer.specialItem = new GameObject("SpecialOrder");
					customer.specialItem.transform.SetParent(Customers[i].transform, false);
					customer.specialItem.AddComponent<Text>().text = UpgradeManager.productUpgradePerCity[Global.cityID]
						.productUpgrade[detail.OrderedSpecialItem == Products.SpecialItem1 ? 4 : 5].productName;
				}
				customer.isGoing = false;
				customer.target = customer.customerGoingTarget[0];
				Customers[i].SetActive(true);
				customer.enabled = true;
				return;
			}
		}
	}

	private MoveCustomer FindCustomerOf(CustomerDetail detail)
	{
		if (Customers == null)
			return null;
		for (int i = 0; i < Customers.Length; i++)
		{
			MoveCustomer customer = Customers[i].GetComponent<MoveCustomer>();
			if (customer != null && customer.enabled && customer.customerDetail.Count > 0 && customer.customerDetail[0] == detail)
				return customer;
		}
		return null;
	}

	/// <summary>
	/// Hands customer the dish in hand. The dish it ordered, brought while it waits at the counter,
	/// empties the pan; once all its items (and a special item it ordered) are served it pays and
	/// walks out. Any other dish is refused and goes back on its pan.
	/// </summary>
	public void Serve(MoveCustomer customer)
	{
		FryingPanDetails pan = CityKitchen.panInHand;
		if (pan == null)
			return;
		CityKitchen.panInHand = null;
		CustomerDetail detail = customer.customerDetail.Count > 0 ? customer.customerDetail[0] : null;
		if (detail == null || !detail.IsOrdered || detail.IsServed || detail.IsWaitingTimeOver
			|| pan.transform.GetChild(0).GetComponent<IngredientDetails>().ID != detail.OrderedItem)
		{
			pan.ResetAfterPuttingInWrongPlace();
			return;
		}
		pan.ResetAfterPuttingInRightPlace();
		detail.NumberOfItemOrdered--;
		if (detail.NumberOfItemOrdered > 0)
			return;
		detail.IsServed = true;
		Global.noOfCustomersServedInCurrentLevel++;
		if (!detail.IsOrderedSpecialItem || detail.IsServedSpecialItem)
			Leave(customer, detail);
	}

	/// <summary>
	/// Hands customer the special item in hand. The one it ordered beside its dish, brought while
	/// it waits at the counter, is served (a cheesecake is taken off the tray); a customer whose
	/// dish is served too pays and walks out. Any other special item goes back.
	/// </summary>
	public void ServeSpecialItem(MoveCustomer customer)
	{
		int item = KitchenManager.specialItemInHand;
		KitchenManager.specialItemInHand = -1;
		CustomerDetail detail = customer.customerDetail.Count > 0 ? customer.customerDetail[0] : null;
		if (detail == null || !detail.IsOrdered || detail.IsWaitingTimeOver || detail.IsWaitingTimeOverForSpecialItem
			|| !detail.IsOrderedSpecialItem || detail.IsServedSpecialItem || item != detail.OrderedSpecialItem)
			return;
		detail.IsServedSpecialItem = true;
		customer.DestroySpecialItem();
		if (item == Products.SpecialItem2)
		{
			Global.SI_2_Count--;
			SpecialItem2.instance.ShowCount();
		}
		if (detail.IsServed)
			Leave(customer, detail);
	}

	/// <summary>
	/// Walks customer out. A customer served its dish first leaves its coins (with a coin of tip
	/// for each second of patience left, and a served special item's price) and the level's XP on
	/// its counter place.
	/// </summary>
	private void Leave(MoveCustomer customer, CustomerDetail detail)
	{
		if (detail.IsServed)
		{
			int tip = (int)detail.WaitingTime;
			Global.tipEarnedInCurrentLevel += tip;
			CoinValue coin = GameManager.instance.coins[customer.customerNumber].GetComponent<CoinValue>();
			coin.transform.parent.gameObject.SetActive(true);
			coin.gameObject.SetActive(true);
			coin.amount += detail.CoinAmount + tip;
			coin.XP += LevelData.xpPerCustomer;
			if (detail.IsServedSpecialItem)
			{
				bool cheesecake = detail.OrderedSpecialItem == Products.SpecialItem2;
				coin.amount += cheesecake ? Products.SpecialItem2_Price : Products.SpecialItem1_Price;
				coin.XP += cheesecake ? Products.SpecialItem2_XP : Products.SpecialItem1_XP;
			}
			coin.placeID = customer.customerNumber;
			coin.customerID = detail.Id;
		}
		customer.isGoing = true;
		customer.target = customer.customerGoingTarget[1];
	}

	/// <summary>The customers that have not come in yet, or null when all have.</summary>
	public List<CustomerDetail> GetCustomerToBeCome()
	{
		List<CustomerDetail> toCome = new List<CustomerDetail>();
		for (int i = 0; i < customerDetails.Count; i++)
		{
			if (!customerDetails[i].IsSpawned)
				toCome.Add(customerDetails[i]);
		}
		return toCome.Count > 0 ? toCome : null;
	}

	/// <summary>Coins of the customers that were served but whose coins are still on the counter.</summary>
	public int CoinAmountForServedCustomerWhoDidNotPaid()
	{
		int amount = 0;
		for (int i = 0; i < customerDetails.Count; i++)
		{
			if (customerDetails[i].IsServed && !customerDetails[i].IsCoinCollected)
				amount += customerDetails[i].CoinAmount;
		}
		return amount;
	}
}
