// Stand-in for the Unity engine: Behaviour, MonoBehaviour, Invoke and coroutines with their yield instructions.
using System.Collections;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if(m_Enabled == value) return;
				m_Enabled = value;
				if(this is MonoBehaviour) EngineLoop.RefreshBehaviour((MonoBehaviour)this);
			}
		}
		public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
	}

	/// <summary>Base of the game's scripts; the engine calls Awake, OnEnable, Start, Update, OnDisable, OnDestroy.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_EnableCalled;

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }
	}

	/// <summary>A running coroutine: it goes on each frame after what it yielded (null or WaitForSeconds) is over.</summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal bool m_Done;
		internal int m_LastFrame;
		internal float m_WaitUntil;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>The engine's animation player on an object; nothing is drawn.</summary>
	public class Animator : Behaviour
	{
	}
}
