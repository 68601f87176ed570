using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ExteriorUpgradeTapIssue : MonoBehaviour, IPointerClickHandler {

	public int ItemID;

	public void OnPointerClick(PointerEventData eventData)
	{
		// Keys on the touched child's name; renaming a button makes its taps fall through to item
		// selection.
		switch(eventData.pointerEnter.name)
		{
		case "Upgrad_Button" :
			ExteriorUpgradeState.instance.OnClickBuyItem();
			break;
		case "Help_Button" :
			ExteriorUpgradeState.instance.OnClickInfoButton();
			break;
		case "Timer_Button" :
			ExteriorUpgradeState.instance.OnClickInstantInstall();
			break;
		default :
			ExteriorUpgradeState.instance.OnClickItemSelect(ItemID);
			break;
		}
	}
}
