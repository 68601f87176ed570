using System;

/// <summary>
/// The state of one customer of the level. CustomerHandler keeps two parallel lists indexed by
/// Id: the live values and the values the customer started with.
/// </summary>
[Serializable]
public class CustomerDetail
{
	public int Id;
	public bool IsSpawned;
	public bool IsOrdered;
	public bool IsServed;
	public bool IsCoinCollected;
	public bool IsWaitingTimeOver;
	public bool IsOrderedSpecialItem;
	public bool IsServedSpecialItem;
	public bool IsWaitingTimeOverForSpecialItem;
	/// <summary>Seconds of patience left (live list) or in total (starting list).</summary>
	public float WaitingTime;
	/// <summary>Items still to serve (live list) or ordered in total (starting list).</summary>
	public int NumberOfItemOrdered;
	/// <summary>Seconds into the level at which the customer arrives.</summary>
	public float SpawnTime;
	/// <summary>Coins the customer pays once served.</summary>
	public int CoinAmount;
	/// <summary>The dish the customer orders (the IngredientDetails.ID of a cooked dish).</summary>
	public int OrderedItem;
	/// <summary>The special item ordered beside the dish (Products.SpecialItem1 or SpecialItem2), -1 when none.</summary>
	public int OrderedSpecialItem = -1;

	public CustomerDetail Copy()
	{
		return (CustomerDetail)MemberwiseClone();
	}
}
