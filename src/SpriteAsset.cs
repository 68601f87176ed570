using System;
using UnityEngine;

/// <summary>
/// One sprite of a city's art bundle, by name. Two entries with the same name and sprite are
/// equal, so a list keeps each once.
/// </summary>
[Serializable]
public class SpriteAsset
{
	public string name;
	public Sprite sprite;

	public SpriteAsset(string name, Sprite sprite)
	{
		this.name = name;
		this.sprite = sprite;
	}

	public override bool Equals(object obj)
	{
		SpriteAsset other = obj as SpriteAsset;
		return other != null && other.name == name && other.sprite == sprite;
	}

	public override int GetHashCode()
	{
		return name == null ? 0 : name.GetHashCode();
	}
}
