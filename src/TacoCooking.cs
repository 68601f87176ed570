using UnityEngine;

/// <summary>
/// One taco cooker: it cooks with timed steps (invokes and coroutines) until the dish is ready.
/// </summary>
public class TacoCooking : MonoBehaviour
{
	/// <summary>
	/// Stops the cooker's running timers; what it holds stays.
	/// </summary>
	public void StopTimers()
	{
		CancelInvoke();
		StopAllCoroutines();
	}
}
