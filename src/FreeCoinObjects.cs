using UnityEngine;
using System;

/// <summary>
/// Without this attribute, Unity drops these references from the Inspector.
/// </summary>
[Serializable]
public class FreeCoinObjects 
{
public GameObject adEnabledButtton;
public GameObject adDisabledButtton;
public GameObject offerWallEnableButton;
public GameObject offerWallDisableButton;
public FreeCoinObjects()
{
}
}
