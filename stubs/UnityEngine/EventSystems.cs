// Stand-in for the Unity engine: UnityEngine.EventSystems (pointer and drag handler interfaces, event data, EventSystem).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
	public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
	public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }

	public abstract class AbstractEventData
	{
		protected bool m_Used;
		public virtual bool used { get { return m_Used; } }
		public virtual void Reset() { m_Used = false; }
		public virtual void Use() { m_Used = true; }
	}

	public class BaseEventData : AbstractEventData
	{
		readonly EventSystem m_EventSystem;
		public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
		public GameObject selectedObject
		{
			get { return m_EventSystem == null ? null : m_EventSystem.currentSelectedGameObject; }
			set { if(m_EventSystem != null) m_EventSystem.SetSelectedGameObject(value); }
		}
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { clickCount = 1; }
		public GameObject pointerEnter { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject rawPointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public GameObject lastPress { get; set; }
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public Vector2 scrollDelta { get; set; }
		public float clickTime { get; set; }
		public int clickCount { get; set; }
		public bool eligibleForClick { get; set; }
		public bool dragging { get; set; }
		public bool useDragThreshold { get; set; }
		public InputButton button { get; set; }
		public bool IsPointerMoving() { return delta.sqrMagnitude > 0f; }
	}

	/// <summary>Base of the UI components: a MonoBehaviour that knows whether it is active.</summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
		public bool IsDestroyed() { return m_Destroyed; }
	}

	/// <summary>Keeps the current selection; nothing is drawn or ray-cast here.</summary>
	public class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> s_Systems = new List<EventSystem>();
		GameObject m_Selected;
		public static EventSystem current
		{
			get { s_Systems.RemoveAll(s => s == null); return s_Systems.Count > 0 ? s_Systems[s_Systems.Count - 1] : null; }
			set { if(value != null) { s_Systems.Remove(value); s_Systems.Add(value); } }
		}
		public bool sendNavigationEvents { get; set; } = true;
		public int pixelDragThreshold { get; set; } = 5;
		public GameObject currentSelectedGameObject { get { return m_Selected; } }
		public GameObject firstSelectedGameObject { get; set; }
		public bool alreadySelecting { get { return false; } }
		public void SetSelectedGameObject(GameObject selected) { m_Selected = selected; }
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer) { m_Selected = selected; }
		/// <summary>No pointer is ever over the UI: input comes only from the host's taps.</summary>
		public bool IsPointerOverGameObject() { return false; }
		public bool IsPointerOverGameObject(int pointerId) { return false; }
		void OnEnable() { current = this; }
		void OnDisable() { s_Systems.Remove(this); }
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
		public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return (h, d) => h.OnPointerDown((PointerEventData)d); } }
		public static EventFunction<IPointerUpHandler> pointerUpHandler { get { return (h, d) => h.OnPointerUp((PointerEventData)d); } }
		public static EventFunction<ISubmitHandler> submitHandler { get { return (h, d) => h.OnSubmit(d); } }
		/// <summary>Calls the handler on every active component of the target implementing T.</summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			if(target == null || !target.activeInHierarchy) return false;
			bool any = false;
			foreach(T handler in target.GetComponents<T>())
			{
				Behaviour b = handler as Behaviour;
				if(b != null && !b.isActiveAndEnabled) continue;
				functor(handler, eventData);
				any = true;
			}
			return any;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, Drop = 6, Scroll = 7,
		UpdateSelected = 8, Select = 9, Deselect = 10, Move = 11, InitializePotentialDrag = 12, BeginDrag = 13, EndDrag = 14, Submit = 15, Cancel = 16
	}

	/// <summary>Forwards each pointer event to the callbacks registered for its type.</summary>
	public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
		IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler, IScrollHandler, ISelectHandler, IDeselectHandler, ISubmitHandler, ICancelHandler
	{
		[System.Serializable] public class TriggerEvent : Events.UnityEvent<BaseEventData> { }
		[System.Serializable]
		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}
		public List<Entry> triggers = new List<Entry>();
		public List<Entry> delegates { get { return triggers; } set { triggers = value; } }

		void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach(Entry e in triggers.ToArray()) if(e.eventID == id && e.callback != null) e.callback.Invoke(eventData);
		}
		public virtual void OnPointerEnter(PointerEventData eventData) { Execute(EventTriggerType.PointerEnter, eventData); }
		public virtual void OnPointerExit(PointerEventData eventData) { Execute(EventTriggerType.PointerExit, eventData); }
		public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
		public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
		public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
		public virtual void OnBeginDrag(PointerEventData eventData) { Execute(EventTriggerType.BeginDrag, eventData); }
		public virtual void OnDrag(PointerEventData eventData) { Execute(EventTriggerType.Drag, eventData); }
		public virtual void OnEndDrag(PointerEventData eventData) { Execute(EventTriggerType.EndDrag, eventData); }
		public virtual void OnDrop(PointerEventData eventData) { Execute(EventTriggerType.Drop, eventData); }
		public virtual void OnScroll(PointerEventData eventData) { Execute(EventTriggerType.Scroll, eventData); }
		public virtual void OnSelect(BaseEventData eventData) { Execute(EventTriggerType.Select, eventData); }
		public virtual void OnDeselect(BaseEventData eventData) { Execute(EventTriggerType.Deselect, eventData); }
		public virtual void OnSubmit(BaseEventData eventData) { Execute(EventTriggerType.Submit, eventData); }
		public virtual void OnCancel(BaseEventData eventData) { Execute(EventTriggerType.Cancel, eventData); }
	}
}
