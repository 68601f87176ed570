using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Serializable, so Unity keeps these references when this class is a component's field.
/// </summary>
[Serializable]

public class LevelEarningBoosterObjects 
{
public GameObject adEnabledButtton;
public GameObject adDisabledButtton;
public GameObject adEnabledButttonTextBg;
public GameObject adDisabledButttonTextBg;
public Text watchAndEarnText;
public Text moreAdsLaterText;
public Text rewardAmountText;
public LevelResultState levelResultState;

public LevelEarningBoosterObjects()
{
}
}
