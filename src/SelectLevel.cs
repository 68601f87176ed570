using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SelectLevel : MonoBehaviour, IPointerClickHandler, IPointerUpHandler{

	Transform menuState;
	Dictionary<string, string> paramForTP = new Dictionary<string, string>();

	public void OnPointerClick(PointerEventData eventData)
	{
		
	
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		// A drag ending on a level means scrolling, not a pick, so nothing is selected or
		// reported.
		if (eventData.dragging)
		{
			return;
		}

		transform.GetComponent<Animator>().Play("Pressed");

		menuState = CitySelectionState.instance.gameObject.transform;
		LevelSelection levelSelection = menuState.GetComponent<LevelSelection>();

		string checkTransformName = transform.parent.transform.name;

		string[] characterArrayIndex = checkTransformName.Split('_');
		// The parent must end in "_<number>", 1-based: "Level_4" selects index 3 but reports level
		// 4.
		int index = int.Parse(characterArrayIndex[characterArrayIndex.Length-1]);
		levelSelection.SelectLevel(index-1);
        paramForTP = new Dictionary<string, string>()
        {
            { "content_city_number", Global.cityID.ToString() },
            { "content_level_number", index.ToString() },
        };
        // For city 2, level 4 the event name is "content_city_number2_content_level_number4".
        TiltingPoint.TiltingPointSDK.Instance.TrackGameProgression("content_city_number" + Global.cityID.ToString() + "_content_level_number" + index.ToString(), paramForTP, true);
	}
}
