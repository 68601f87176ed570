using System;
using UnityEngine;

/// <summary>
/// The sprites one kitchen dish goes through on a pan, at one ingredient upgrade level: the raw
/// forms first, then cooked, then burnt. FryingPanDetails finds the item's sprite at index i and
/// moves it to i+1 when it cooks and on to i+2 when it burns, so each set holds at least four.
/// </summary>
[Serializable]
public class FryingPanCombination
{
	public Sprite[] sprite = new Sprite[4];
}
