// Stand-in for the Unity engine: UnityEngine.Events (UnityEvent and UnityAction).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		/// <summary>A copy for Instantiate: listeners added by code are not copied, as in Unity.</summary>
		internal UnityEventBase CloneEmpty() { return (UnityEventBase)Activator.CreateInstance(GetType(), true); }
	}

	/// <summary>A list of listeners called in the order they were added.</summary>
	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> m_Listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { if(call != null) m_Listeners.Add(call); }
		public void RemoveListener(UnityAction call) { m_Listeners.Remove(call); }
		public void RemoveAllListeners() { m_Listeners.Clear(); }
		public void Invoke() { foreach(UnityAction call in m_Listeners.ToArray()) call(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> m_Listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { if(call != null) m_Listeners.Add(call); }
		public void RemoveAllListeners() { m_Listeners.Clear(); }
		public void Invoke(T0 arg0) { foreach(UnityAction<T0> call in m_Listeners.ToArray()) call(arg0); }
	}
}
