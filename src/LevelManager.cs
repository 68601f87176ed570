using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// Serializable lets Unity edit and save these fields inside the owning component.
/// </summary>
[System.Serializable]
public class LevelDetails
{
    public GameObject disabledStars; 
    public GameObject truckObj;
	
    public GameObject[] starsAchieved;
    public Sprite truckImage;
    public Sprite[] SeasonaltruckImage;
}
[Serializable]
public class LevelButtonSpriteForEvent
{
    public Sprite disableButton;
    public string disableButtonName;
    public Sprite enableButton;
    public string enableButtonName;
    public Sprite unlockButton;
    public string unlockButtonName;
}
[Serializable]
public class LevelImageForChangeColorForEvent
{
    public Image images;
    public Color color;
}
[Serializable]
public class ItemUnlockDetails
{
    public Transform[] itemUnlockParent;
    public Image[] itemUnlockImage;
    public Sprite[] itemSprites;
    public String[] itemSpritesName;
    /// <summary>
    /// The six-slot default applies only when the field is created or reset; saved inspector data
    /// replaces it afterwards.
    /// </summary>
    public Vector2[] itemUnlockImageXYPos = new Vector2[6];
    public Vector2[] itemUnlockImageHeightWidth = new Vector2[6];
}
