using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Unity serializes these public fields only because of this attribute.
/// </summary>
[Serializable]
public class ExteriorUpgradeSpeedupObjects 
{
public Text rewardInfoTextForEnableButton;
public Text rewardInfoTextForDisableButton;
public GameObject adEnabledButtonForExterior;
public GameObject adDisabledButtonForExterior;

public ExteriorUpgradeSpeedupObjects()
{
}
}
