using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloads the seasonal event's asset bundle and keeps its sprites by name
/// (spriteDictForEvent), for the event map and the event result screen.
/// </summary>
public class BundleScript : MonoBehaviour
{
	public static BundleScript instance;

	public static Dictionary<string, Sprite> spriteDictForEvent = new Dictionary<string, Sprite>();

	// Where the seasonal event bundle is downloaded from.
	public string seasonalBundleURL;

	bool isSeasonalDownloadRunning = false;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Starts the download of the seasonal bundle unless its sprites are already loaded or a
	/// download is running.
	/// </summary>
	public void SeasonalAssetsDownload()
	{
		if (spriteDictForEvent.Count > 0 || isSeasonalDownloadRunning || string.IsNullOrEmpty(seasonalBundleURL))
			return;
		StartCoroutine(DownloadSeasonalAssets());
	}

	IEnumerator DownloadSeasonalAssets()
	{
		isSeasonalDownloadRunning = true;
		WWW www = new WWW(seasonalBundleURL.Trim());
		yield return www;

		if (string.IsNullOrEmpty(www.error) && www.bytes != null)
		{
			AssetBundle bundle = AssetBundle.LoadFromMemory(www.bytes);
			if (bundle != null)
			{
				Object[] sprites = bundle.LoadAllAssets(typeof(Sprite));
				for (int i = 0; i < sprites.Length; i++)
				{
					if (!spriteDictForEvent.ContainsKey(sprites[i].name))
					{
						spriteDictForEvent.Add(sprites[i].name, (Sprite)sprites[i]);
					}
				}
			}
		}
		isSeasonalDownloadRunning = false;
	}
}
