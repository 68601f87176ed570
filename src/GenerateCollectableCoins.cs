using System.Collections;
using UnityEngine;

/// <summary>
/// The coin and XP icons that fly from where a reward was earned to the HUD counter. The icons
/// are only a show: the amount itself is credited by the caller.
/// </summary>
public class GenerateCollectableCoins : MonoBehaviour
{
	public static GenerateCollectableCoins instance;

	/// <summary>
	/// Holds the flying icons during play (the pause menu hides it while icons are in flight).
	/// </summary>
	public Transform parentObj;

	/// <summary>
	/// Holds the flying icons when they fly over the menu HUD (see isMenuHUD).
	/// </summary>
	public Transform menuHUDParentObj;

	public GameObject coinPrefab;
	public GameObject xpPrefab;

	/// <summary>
	/// Set before a fly-in that lands on the menu HUD (a store purchase); the icons started in that
	/// frame fly over the menu HUD, and the flag clears when they have landed.
	/// </summary>
	[HideInInspector]
	public bool isMenuHUD;

	/// <summary>
	/// Seconds one icon takes to reach its target.
	/// </summary>
	public float flyTime = 0.6f;

	// At most this many icons fly for one reward, however large the amount.
	private const int maxIcons = 10;
	// Seconds between two icons of one reward.
	private const float spawnInterval = 0.05f;

	void Awake()
	{
		instance = this;
	}

	public void GenerateCoins(int count, Vector3 from, Vector3 to)
	{
		Generate(coinPrefab, count, from, to);
	}

	public void GenerateXP(int count, Vector3 from, Vector3 to)
	{
		Generate(xpPrefab, count, from, to);
	}

	private void Generate(GameObject prefab, int count, Vector3 from, Vector3 to)
	{
		Transform parent = isMenuHUD ? menuHUDParentObj : parentObj;
		parent.gameObject.SetActive(true);
		StartCoroutine(FlyIcons(prefab, parent, Mathf.Clamp(count, 1, maxIcons), from, to, isMenuHUD));
	}

	// Real time is used throughout: the store and the pause menu stop game time.
	private IEnumerator FlyIcons(GameObject prefab, Transform parent, int count, Vector3 from, Vector3 to, bool menuHUD)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject icon = Instantiate(prefab, from, Quaternion.identity, parent);
			StartCoroutine(MoveIcon(icon.transform, from, to));
			yield return new WaitForSecondsRealtime(spawnInterval);
		}
		yield return new WaitForSecondsRealtime(flyTime);
		// The XP counter shows the XP the caller credited once its icons have landed.
		if (prefab == xpPrefab)
		{
			PlayerExperience.SetHUDValue();
		}
		if (menuHUD)
		{
			isMenuHUD = false;
		}
	}

	private IEnumerator MoveIcon(Transform icon, Vector3 from, Vector3 to)
	{
		float elapsed = 0f;
		while (elapsed < flyTime)
		{
			elapsed += Time.unscaledDeltaTime;
			icon.position = from + (to - from) * Mathf.Clamp01(elapsed / flyTime);
			yield return null;
		}
		Destroy(icon.gameObject);
	}
}
