// Stand-in for the Unity engine: UnityEngine.EventSystems (pointer and drag handler interfaces, event data, EventTrigger, the base of the UI components).
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

	/// <summary>Base of the UI components: a MonoBehaviour that knows whether it is active.</summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>What an input event carries; the pointer press of a tap.</summary>
	public class BaseEventData
	{
	}

	/// <summary>A press or drag; the host makes one for a handler that takes it.</summary>
	public class PointerEventData : BaseEventData
	{
	}

	public enum EventTriggerType
	{
		PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4
	}

	/// <summary>Forwards each pointer event to the callbacks registered for its type.</summary>
	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		public System.Collections.Generic.List<Entry> triggers = new System.Collections.Generic.List<Entry>();

		void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach(Entry e in triggers.ToArray()) if(e.eventID == id && e.callback != null) e.callback.Invoke(eventData);
		}
		public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
		public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
	}
}
