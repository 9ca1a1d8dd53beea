// Stand-in for the Unity engine: UnityEngine.Events (UnityEvent and UnityAction).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	/// <summary>A list of listeners called in the order they were added.</summary>
	[Serializable]
	public abstract class UnityEventBase
	{
		internal readonly List<Delegate> m_Listeners = new List<Delegate>();
		internal void Add(Delegate d) { if(d != null) m_Listeners.Add(d); }
		internal void Remove(Delegate d) { m_Listeners.Remove(d); }
		public void RemoveAllListeners() { m_Listeners.Clear(); }
		public int GetPersistentEventCount() { return 0; }
		internal Delegate[] Snapshot() { return m_Listeners.ToArray(); }
		/// <summary>A copy for Instantiate: listeners added by code are not copied, as in Unity.</summary>
		internal UnityEventBase CloneEmpty() { return (UnityEventBase)Activator.CreateInstance(GetType(), true); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }
		public void Invoke() { foreach(Delegate d in Snapshot()) ((UnityAction)d)(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0) { foreach(Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0); }
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1) { foreach(Delegate d in Snapshot()) ((UnityAction<T0, T1>)d)(arg0, arg1); }
	}
}
