using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Serializable lets references assigned in the Inspector persist; unassigned ones stay null.
/// </summary>
[Serializable]
public class FreeSpinObjects 
{
public GameObject adEnabledButtton;
public GameObject adDisabledButtton;
public Text freeSpinTimer;
public Text freeSpinFreeText;
public Text freeSpinText;
public FreeSpinObjects()
{
}
}
