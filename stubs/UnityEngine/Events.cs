// Stand-in for the Unity engine: UnityEngine.Events (UnityEvent and UnityAction).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	/// <summary>A list of listeners called in the order they were added.</summary>
	public class UnityEvent
	{
		readonly List<UnityAction> m_Listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { if(call != null) m_Listeners.Add(call); }
		public void RemoveAllListeners() { m_Listeners.Clear(); }
		public void Invoke() { foreach(UnityAction call in m_Listeners.ToArray()) call(); }
		/// <summary>A copy for Instantiate: listeners added by code are not copied, as in Unity.</summary>
		internal UnityEvent CloneEmpty() { return (UnityEvent)Activator.CreateInstance(GetType(), true); }
	}
}
