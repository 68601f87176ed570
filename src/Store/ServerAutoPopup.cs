using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The server-driven offer popup (on ChineseNewYearEvent.chineseOfferPopUp): title, description
/// and picture of an "autoPopupData" entry; texts are keys of ServerControlLocalization, the
/// picture a sprite of the downloaded bundle.
/// </summary>
public class ServerAutoPopup : MonoBehaviour
{
	public Text titleText;
	public Text descriptionText;
	public Image offerImage;

	public void DisplayPopUp(JSONNode node, List<Sprite> sprites)
	{
		if (titleText != null && node["title"] != null)
			titleText.text = ServerControlLocalization.Get(node["title"].Value);
		if (descriptionText != null && node["description"] != null)
			descriptionText.text = ServerControlLocalization.Get(node["description"].Value);
		if (offerImage != null && sprites != null && node["bgImage"] != null)
		{
			string spriteName = node["bgImage"].Value;
			Sprite sprite = sprites.Find(s => s != null && s.name == spriteName);
			if (sprite != null)
				offerImage.sprite = sprite;
		}
		gameObject.SetActive(true);
		// The offer popup has been seen: an offer's end is told from now on (IAPMenuUIElements).
		ChineseNewYearEvent.IsChineseEventOfferShownOnce = true;
	}

	public void DisablePopup()
	{
		gameObject.SetActive(false);
	}
}
