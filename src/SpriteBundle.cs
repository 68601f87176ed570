using UnityEngine;

/// <summary>
/// Marks an Image or SpriteRenderer whose sprite comes from the city's art bundle: Game.ChangeSprite
/// sets it to the bundle sprite named spriteName.
/// </summary>
public class SpriteBundle : MonoBehaviour
{
	public string spriteName;
}
