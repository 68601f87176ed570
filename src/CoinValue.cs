using UnityEngine;

/// <summary>
/// A coin pile left on the counter by a served customer: its coins, its XP and the counter place
/// it lies on (-1 when the place is free).
/// </summary>
public class CoinValue : MonoBehaviour
{
	public int amount;
	public int XP;
	public int placeID = -1;
}
