/*
 * Stands for the Splash scene's cloud animation, whose closing event opened the demo level: once
 * ServerDataHandler.LoadNextScene has shown the cloud (a fresh profile) and the animation's time has
 * passed, the demo level starts as a level start does (city 0 "City1", level 1, gameplay on),
 * through ServerDataHandler's LoadCity.
 */
using System.Collections;
using UnityEngine;

public class DemoLevelCloud : MonoBehaviour
{
	/// <summary>The cloud animation's length, in real time.</summary>
	public float animationTime = 1f;

	IEnumerator Start()
	{
		yield return new WaitForSecondsRealtime(animationTime);
		Global.cityID = 0;
		Global.levelNumber = 1;
		Global.levelNoForAnalytics = 1;
		GameManager.levelNumber = 0;
		Global.noOfCustomersServedInCurrentLevel = 0;
		Global.tipEarnedInCurrentLevel = 0;
		Global.isGamePlayState = true;
		Global.loadDelay = Time.realtimeSinceStartup;
		ServerDataHandler.instance.sceneName = "City" + (Global.cityID + 1);
		ServerDataHandler.instance.StartCoroutine("LoadCity");
	}
}
