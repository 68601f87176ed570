/*
 * Stands for the result screen's opening animation, at whose end the trophy (the mission button)
 * could be tapped: LevelResultState's first entry plays the animation and leaves the button off;
 * later entries switch the animator off and turn the button on themselves (not in the demo level).
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ResultScreenAnimation : MonoBehaviour
{
	/// <summary>The animation's length, in real time.</summary>
	public float animationTime = 1f;
	public Button missionButton;

	void OnEnable()
	{
		StartCoroutine(Play());
	}

	IEnumerator Play()
	{
		yield return new WaitForSecondsRealtime(animationTime);
		if (!ServerDataHandler.OpenDemoLevel)
			missionButton.interactable = true;
	}
}
