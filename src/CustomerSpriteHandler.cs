using System;
using UnityEngine;

/// <summary>
/// The sprite renderers of one customer, whose sorting layer changes as it walks in and out.
/// </summary>
[Serializable]
public class CustomerSpriteHandler
{
	public SpriteRenderer[] sprites;
}
