// Stand-in for the Unity engine: UnityEngine.EventSystems (the base of the UI components, pointer event data, EventTrigger).
namespace UnityEngine.EventSystems
{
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
