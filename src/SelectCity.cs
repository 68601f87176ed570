using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SelectCity : MonoBehaviour, IPointerClickHandler{
	
	Transform menuState;
	int cityID;

	public void OnPointerClick(PointerEventData eventData)
	{
		menuState = CitySelectionState.instance.gameObject.transform;
		CitySelectionState citySelectionState = menuState.GetComponent<CitySelectionState>();

		// This fallback has no numeric suffix, so a tapped object matching neither branch makes
		// int.Parse below throw.
		string checkTransformName = "City";

		if(transform.name.Contains("City_"))
		{
			checkTransformName = transform.parent.parent.name;
			transform.parent.GetComponent<Animator>().Play("Pressed");
		}
		else if(transform.name.Contains("Play") || transform.name.Contains("Lock"))
		{
			if(transform.name.Contains("Play"))
			{
				checkTransformName = transform.parent.parent.parent.parent.name;
				transform.parent.parent.parent.GetComponent<Animator>().Play("Pressed");
			}
			else
			{
				checkTransformName = transform.parent.parent.parent.parent.name;
				if (transform.parent.parent.parent.GetComponent<Animator>() != null)
				{
					transform.parent.parent.parent.GetComponent<Animator>().Play("Pressed");
				}
			}
		}

		// The city number follows the last underscore and is 1-based, e.g. "City_3" gives 3,
		// passed on as 2.
		string[] characterArrayIndex = checkTransformName.Split('_');
		int index = int.Parse(characterArrayIndex[characterArrayIndex.Length-1]);

		if(transform.name.Contains("Play") || transform.name.Contains("Lock"))
		{
			if(transform.parent.parent.parent.name.Contains("Unlock"))
			{
				citySelectionState.SetStatScreen(index-1);
			}
			else if(transform.parent.parent.parent.name.Contains("Lock"))
			{
				cityID = index;
				// Invoke finds OnSelectCity by name after 0.2 seconds, so renaming that method
				// silently stops selection.
				Invoke("OnSelectCity",0.2f);
			}
		}
	}

	void OnSelectCity()
	{
		CitySelectionState citySelectionState = menuState.GetComponent<CitySelectionState>();
		citySelectionState.OnSelectCity(cityID - 1);
	}
}
