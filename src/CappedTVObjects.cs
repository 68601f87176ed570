using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Unity needs this attribute to store these references with the scene.
/// </summary>
[Serializable]
public class CappedTVObjects 
{
public GameObject adEnabledButtton;
public GameObject adDisabledButtton;
public Text cappedTVTimer;
public GameObject NextAdAvailablePopup;
public Text NextAdAvailablePopupTimerText;

public CappedTVObjects()
{
}
}
