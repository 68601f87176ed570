using System;
using UnityEngine;

/// <summary>
/// The daily reward popup of the main menu, and the days-since-install figures that analytics
/// sends.
/// </summary>
public class DailyRewardSystem : MonoBehaviour
{
	public static DailyRewardSystem instance;

	public GameObject dailyRewardPopUp;

	/// <summary>
	/// The popup elements that swap sides for Arabic (right to left).
	/// </summary>
	public RectTransform[] arabicMirroredElements;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Lays the popup out right to left for Arabic: each listed element sits at its mirrored x.
	/// </summary>
	public void ResetPosForArabic()
	{
		for (int i = 0; i < arabicMirroredElements.Length; i++)
		{
			Vector2 pos = arabicMirroredElements[i].anchoredPosition;
			arabicMirroredElements[i].anchoredPosition = new Vector2(-Mathf.Abs(pos.x), pos.y);
		}
	}

	/// <summary>
	/// Days (with fraction) since the first launch, on the server clock. An unreadable first launch
	/// date counts as today.
	/// </summary>
	public static double GetDaysRetainedDouble()
	{
		DateTime now = SessionHandler.instance.currentTimeFromServer;
		DateTime firstLaunch;
		if (!DateTime.TryParse(Global.FirstLaunchDate, out firstLaunch))
		{
			firstLaunch = now;
		}
		return (now - firstLaunch).TotalDays;
	}

	/// <summary>
	/// Whole days since the first launch, as text.
	/// </summary>
	public static string GetDaysPassedForAnalytics()
	{
		return ((int)GetDaysRetainedDouble()).ToString();
	}
}
