// Stand-in for the Unity engine: Object, GameObject and Component, the scene graph the game builds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	/// <summary>Base of every engine object. A destroyed object compares equal to null, as in Unity.</summary>
	public class Object
	{
		static int s_NextId = 1;
		internal int m_InstanceID;
		internal bool m_Destroyed;
		internal bool m_DestroyPending;
		internal string m_Name = "";

		public Object() { m_InstanceID = s_NextId++; }

		public string name { get { return GetNameInternal(); } set { SetNameInternal(value); } }
		internal virtual string GetNameInternal() { return m_Name; }
		internal virtual void SetNameInternal(string inName) { m_Name = inName; }

		public int GetInstanceID() { return m_InstanceID; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return m_InstanceID; }
		public override bool Equals(object other)
		{
			Object o = other as Object;
			if(other != null && ReferenceEquals(o, null)) return false;
			return Compare(this, o);
		}

		static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }
		static bool Compare(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null), bNull = ReferenceEquals(b, null);
			if(aNull && bNull) return true;
			if(bNull) return !IsAlive(a);
			if(aNull) return !IsAlive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator ==(Object a, Object b) { return Compare(a, b); }
		public static bool operator !=(Object a, Object b) { return !Compare(a, b); }
		/// <summary>An object counts as true while it exists.</summary>
		public static implicit operator bool(Object exists) { return !Compare(exists, null); }

		public static void Destroy(Object obj) { EngineLoop.ScheduleDestroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { EngineLoop.ScheduleDestroy(obj, t); }
		public static void DestroyObject(Object obj) { EngineLoop.ScheduleDestroy(obj, 0f); }
		public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if(go == null && target is Component) go = ((Component)target).gameObject;
			if(go != null) go.m_DontDestroyOnLoad = true;
		}

		/// <summary>Clones the object (a GameObject, or the GameObject of a component) with its children, components and field values.</summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)EngineLoop.Clone(original, null); }
		/// <summary>As Instantiate(original), the copy placed under parent with its local placement kept.</summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)EngineLoop.Clone(original, parent); }

		/// <summary>The first active live component of type T.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach(GameObject go in EngineLoop.AllLiveObjects())
			{
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.m_Components)
					if(!c.m_Destroyed && c is T) return (T)(Object)c;
			}
			return null;
		}
	}

	/// <summary>An object of the scene: a name, a Transform, components and an active flag.</summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_Blank;
		internal bool m_IsAsset;
		internal int m_WireDepth;
		internal bool m_DontDestroyOnLoad;

		public GameObject(string name)
		{
			m_Name = name ?? "";
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			EngineLoop.Register(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach(Type t in components) AddComponent(t);
		}

		public Transform transform { get { return m_Transform; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>Active itself and through all parents, and not a prefab asset.</summary>
		public bool activeInHierarchy { get { return !m_Destroyed && ActiveChain && !IsAsset; } }
		internal bool ActiveChain
		{
			get
			{
				for(Transform t = m_Transform; t != null; t = t.m_Parent)
					if(!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}
		internal bool IsAsset
		{
			get
			{
				Transform t = m_Transform;
				while(t.m_Parent != null) t = t.m_Parent;
				return t.m_GameObject.m_IsAsset;
			}
		}

		public void SetActive(bool value)
		{
			if(m_Destroyed || m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			EngineLoop.RefreshHierarchy(this);
		}

		// Components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return EngineLoop.AddComponent(this, componentType, true); }

		internal Component FindComponent(Type type)
		{
			for(int i = 0; i < m_Components.Count; i++)
			{
				Component c = m_Components[i];
				if(!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}
		/// <summary>On a blank object (scene content that was never written) a missing component is added.</summary>
		internal Component FindOrFill(Type type, Component found)
		{
			if(found == null && m_Blank && EngineLoop.CanAdd(type)) found = EngineLoop.AddComponent(this, type, true);
			return found;
		}
		/// <summary>
		/// Unity's GetComponent never adds a component and gives null when none is found; here a
		/// blank object gets the missing one added, so the result can be non-null where Unity's
		/// would be null.
		/// </summary>
		public Component GetComponent(Type type) { return FindOrFill(type, FindComponent(type)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type)
		{
			List<Component> result = new List<Component>();
			foreach(Component c in m_Components) if(!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
			return result.ToArray();
		}
		public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }

		/// <summary>The first component of the type on this active object or its active children, depth first.</summary>
		Component FindInChildren(Type type)
		{
			if(!ActiveChain) return null;
			Component c = FindComponent(type);
			if(c != null) return c;
			foreach(Transform child in m_Transform.m_Children)
			{
				c = child.m_GameObject.FindInChildren(type);
				if(c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)FindOrFill(typeof(T), FindInChildren(typeof(T))); }
		void CollectInChildren(Type type, List<Component> result)
		{
			if(!ActiveChain) return;
			foreach(Component c in m_Components) if(!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
			foreach(Transform child in m_Transform.m_Children) child.m_GameObject.CollectInChildren(type, result);
		}
		public T[] GetComponentsInChildren<T>()
		{
			List<Component> result = new List<Component>();
			CollectInChildren(typeof(T), result);
			return Cast<T>(result.ToArray());
		}

		static T[] Cast<T>(Component[] all)
		{
			T[] result = new T[all.Length];
			for(int i = 0; i < all.Length; i++) result[i] = (T)(object)all[i];
			return result;
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if(!EngineLoop.SendMessage(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	/// <summary>A part attached to a GameObject.</summary>
	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject == null ? null : m_GameObject.m_Transform; } }
		internal override string GetNameInternal() { return m_GameObject != null ? m_GameObject.name : m_Name; }
		internal override void SetNameInternal(string inName) { if(m_GameObject != null) m_GameObject.name = inName; else m_Name = inName; }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
	}
}
