/*
 * Walks one customer: to customerGoingTarget[0] (the counter), where it orders, and out to
 * customerGoingTarget[1] once it is going. Leaving frees the object for the next customer. A tap
 * hands it the special item in hand, else the dish in hand.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MoveCustomer : MonoBehaviour, IPointerClickHandler
{
	/// <summary>The customer this object shows; entry 0 is the current one.</summary>
	public List<CustomerDetail> customerDetail = new List<CustomerDetail>();
	/// <summary>The customer slot, also the index into the sprite handlers and sorting layers.</summary>
	public int customerNumber;
	public bool isGoing;
	public Transform target;
	public Transform[] customerGoingTarget = new Transform[2];
	/// <summary>Units per second.</summary>
	public float speed = 3f;
	/// <summary>The special item shown over the customer while it waits for it.</summary>
	public GameObject specialItem;

	void Update()
	{
		if (target == null)
			return;
		Vector3 position = transform.position;
		Vector3 goal = target.position;
		Vector3 step = goal - position;
		float distance = step.magnitude;
		float move = speed * Time.deltaTime;
		if (distance > move)
		{
			transform.position = position + step / distance * move;
			return;
		}
		transform.position = goal;
		if (isGoing)
		{
			// Left the shop: the object waits for the next customer.
			target = null;
			isGoing = false;
			enabled = false;
			gameObject.SetActive(false);
		}
		else if (customerDetail.Count > 0 && !customerDetail[0].IsOrdered)
		{
			customerDetail[0].IsOrdered = true;
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (KitchenManager.specialItemInHand >= 0)
			CustomerHandler.instance.ServeSpecialItem(this);
		else
			CustomerHandler.instance.Serve(this);
	}

	public void DestroySpecialItem()
	{
		if (specialItem != null)
		{
			Destroy(specialItem);
			specialItem = null;
		}
	}
}
