// Stands in for UnityEngine's rendering and physics leaf components: Canvas, Renderer, SpriteRenderer, Collider, BoxCollider, TextAnchor, Screen, Handheld.
using UnityEngine;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public sealed class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }

		public string sortingLayerName { get; set; } = "Default";
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		public int sortingOrder { get; set; }

		public string sortingLayerName { get; set; } = "Default";
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		public Color color { get; set; } = Color.white;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	// The phone's screen; the stand-in reports a landscape 1920 x 1080 display.
	public static class Screen
	{
		public static int width
		{
			get { return 1920; }
		}

		public static int height
		{
			get { return 1080; }
		}
	}

	public class Handheld
	{
		// The phone's spinning activity indicator: nothing is shown here.
		public static void StopActivityIndicator()
		{
		}
	}
}
