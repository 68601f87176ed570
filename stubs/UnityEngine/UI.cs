// Stands in for UnityEngine.UI: the uGUI components (Graphic, Text, Image, RawImage, Selectable, Button, ScrollRect, CanvasScaler) as plain state holders.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;

		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		private string m_Text = "";

		// As in Unity, setting null leaves an empty text.
		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}

		public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;

		public int fontSize { get; set; } = 14;

		public float lineSpacing { get; set; } = 1f;
	}

	public class Image : MaskableGraphic
	{
		private float m_FillAmount = 1f;

		public Sprite sprite { get; set; }

		// Unity clamps the fill amount to 0..1.
		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		public bool preserveAspect { get; set; }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;

		// Unity: whether the selectable accepts input (its interactable flag; no CanvasGroup here).
		public virtual bool IsInteractable()
		{
			return interactable;
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class ScrollRect : UIBehaviour
	{
	}

	public class CanvasScaler : UIBehaviour
	{
		// 0 matches the reference width, 1 the reference height.
		public float matchWidthOrHeight { get; set; }
	}
}
