// Stands in for UnityEngine.EventSystems: the pointer handler interfaces, the event data handed to them, EventSystem and UIBehaviour.
using UnityEngine;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	// Base of the UI components.
	public abstract class UIBehaviour : MonoBehaviour
	{
		// True when the component is enabled and its GameObject is active in the hierarchy.
		public virtual bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}

	public class EventSystem : UIBehaviour
	{
		// The EventSystem in use (none in the stand-in unless one is set).
		public static EventSystem current { get; set; }
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}

		// The object the pointer is over.
		public GameObject pointerEnter { get; set; }

		// True while the pointer is being dragged (a tap is never a drag).
		public bool dragging { get; set; }
	}
}
