using System;
using UnityEngine.UI;

/// <summary>
/// The Facebook friends shown on the level map: a name and a profile picture per slot.
/// </summary>
[Serializable]
public class FbFriendUI
{
	public Text[] name;
	public RawImage[] profilePics;
}
