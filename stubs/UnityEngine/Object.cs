// Stand-in for the Unity engine: Object, GameObject and Component, the scene graph the game builds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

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
		internal virtual void SetNameInternal(string inName) { m_Name = inName ?? ""; }
		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() { return m_InstanceID; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return m_InstanceID; }
		public override bool Equals(object other)
		{
			Object o = other as Object;
			if(other != null && ReferenceEquals(o, null)) return false;
			return Compare(this, o);
		}

		internal static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }
		static bool Compare(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null), bNull = ReferenceEquals(b, null);
			if(aNull && bNull) return true;
			if(bNull) return !IsAlive(a);
			if(aNull) return !IsAlive(b);
			return ReferenceEquals(a, b);
		}
		public static implicit operator bool(Object o) { return IsAlive(o); }
		public static bool operator ==(Object a, Object b) { return Compare(a, b); }
		public static bool operator !=(Object a, Object b) { return !Compare(a, b); }

		public static void Destroy(Object obj) { EngineLoop.ScheduleDestroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { EngineLoop.ScheduleDestroy(obj, t); }
		public static void DestroyObject(Object obj) { EngineLoop.ScheduleDestroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { EngineLoop.ScheduleDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineLoop.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if(go == null && target is Component) go = ((Component)target).gameObject;
			if(go != null) go.m_DontDestroyOnLoad = true;
		}

		public static Object Instantiate(Object original) { return EngineLoop.Clone(original, null, false, null, null); }
		public static Object Instantiate(Object original, Transform parent) { return EngineLoop.Clone(original, parent, false, null, null); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return EngineLoop.Clone(original, parent, instantiateInWorldSpace, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return EngineLoop.Clone(original, null, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return EngineLoop.Clone(original, parent, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)EngineLoop.Clone(original, null, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)EngineLoop.Clone(original, parent, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)EngineLoop.Clone(original, parent, worldPositionStays, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)EngineLoop.Clone(original, null, true, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)EngineLoop.Clone(original, parent, true, position, rotation); }

		internal Object CloneAsset()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_InstanceID = s_NextId++;
			copy.m_Name = m_Name + "(Clone)";
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] result = new T[all.Length];
			for(int i = 0; i < all.Length; i++) result[i] = (T)all[i];
			return result;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> result = new List<Object>();
			foreach(GameObject go in EngineLoop.AllLiveObjects())
			{
				if(!go.activeInHierarchy) continue;
				if(type.IsInstanceOfType(go)) result.Add(go);
				foreach(Component c in go.m_Components)
					if(!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
			}
			return result.ToArray();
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
		string m_Tag = "Untagged";
		public int layer;
		public bool isStatic;

		public GameObject() : this("New Game Object") { }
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
		public GameObject gameObject { get { return this; } }
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public bool CompareTag(string inTag) { return m_Tag == inTag; }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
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
		public void SetActiveRecursively(bool state)
		{
			foreach(Transform t in m_Transform) t.gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		// Components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return EngineLoop.AddComponent(this, componentType, true, true); }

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
			if(found == null && m_Blank && EngineLoop.CanAdd(type)) found = EngineLoop.AddComponent(this, type, true, true);
			return found;
		}
		public Component GetComponent(Type type) { return FindOrFill(type, FindComponent(type)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			Type t = EngineLoop.FindTypeByName(type, typeof(Component));
			return t == null ? null : GetComponent(t);
		}
		public bool TryGetComponent<T>(out T component) { component = (T)(object)FindComponent(typeof(T)); return component != null; }
		public Component[] GetComponents(Type type)
		{
			List<Component> result = new List<Component>();
			foreach(Component c in m_Components) if(!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
			return result.ToArray();
		}
		public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }
		public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

		internal Component FindInChildren(Type type, bool includeInactive)
		{
			if(!includeInactive && !ActiveChain) return null;
			Component c = FindComponent(type);
			if(c != null) return c;
			foreach(Transform child in m_Transform.m_Children)
			{
				c = child.m_GameObject.FindInChildren(type, includeInactive);
				if(c != null) return c;
			}
			return null;
		}
		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive) { return FindOrFill(type, FindInChildren(type, includeInactive)); }
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		internal void CollectInChildren(Type type, bool includeInactive, List<Component> result)
		{
			if(!includeInactive && !ActiveChain) return;
			foreach(Component c in m_Components) if(!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
			foreach(Transform child in m_Transform.m_Children) child.m_GameObject.CollectInChildren(type, includeInactive, result);
		}
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> result = new List<Component>();
			CollectInChildren(type, includeInactive, result);
			return result.ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return Cast<T>(GetComponentsInChildren(typeof(T), false)); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
		public void GetComponentsInChildren<T>(List<T> result) { GetComponentsInChildren<T>(false, result); }
		public Component GetComponentInParent(Type type)
		{
			for(Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if(!t.m_GameObject.ActiveChain) continue;
				Component c = t.m_GameObject.FindComponent(type);
				if(c != null) return c;
			}
			return null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
		public Component[] GetComponentsInParent(Type type, bool includeInactive = false)
		{
			List<Component> result = new List<Component>();
			for(Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if(!includeInactive && !t.m_GameObject.ActiveChain) continue;
				result.AddRange(t.m_GameObject.GetComponents(type));
			}
			return result.ToArray();
		}
		public T[] GetComponentsInParent<T>(bool includeInactive = false) { return Cast<T>(GetComponentsInParent(typeof(T), includeInactive)); }

		internal static T[] Cast<T>(Component[] all)
		{
			T[] result = new T[all.Length];
			for(int i = 0; i < all.Length; i++) result[i] = (T)(object)all[i];
			return result;
		}

		// Messages
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if(!EngineLoop.SendMessage(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			for(Transform t = m_Transform; t != null; t = t.m_Parent) any |= EngineLoop.SendMessage(t.m_GameObject, methodName, value);
			if(!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			List<GameObject> all = new List<GameObject>();
			EngineLoop.CollectHierarchy(this, all);
			bool any = false;
			foreach(GameObject go in all) if(go.activeInHierarchy) any |= EngineLoop.SendMessage(go, methodName, parameter);
			if(!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

		// Finding
		/// <summary>The first active object with that name; a name with '/' is a path from a root.</summary>
		public static GameObject Find(string name)
		{
			if(string.IsNullOrEmpty(name)) return null;
			bool rootOnly = name.StartsWith("/");
			string path = rootOnly ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach(GameObject go in EngineLoop.AllLiveObjects())
			{
				if(go.m_Name != first || !go.activeInHierarchy) continue;
				if((rootOnly || slash >= 0) && go.m_Transform.m_Parent != null) continue;
				if(slash < 0) return go;
				Transform t = go.m_Transform.Find(path.Substring(slash + 1));
				if(t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> result = new List<GameObject>();
			foreach(GameObject go in EngineLoop.AllLiveObjects()) if(go.activeInHierarchy && go.m_Tag == tag) result.Add(go);
			return result.ToArray();
		}
	}

	/// <summary>A part attached to a GameObject.</summary>
	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject == null ? null : m_GameObject.m_Transform; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public bool CompareTag(string inTag) { return m_GameObject.CompareTag(inTag); }
		internal override string GetNameInternal() { return m_GameObject != null ? m_GameObject.name : m_Name; }
		internal override void SetNameInternal(string inName) { if(m_GameObject != null) m_GameObject.name = inName; else m_Name = inName; }

		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public bool TryGetComponent<T>(out T component) { return m_GameObject.TryGetComponent<T>(out component); }
		public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public void GetComponents<T>(List<T> results) { m_GameObject.GetComponents<T>(results); }
		public Component GetComponentInChildren(Type t) { return m_GameObject.GetComponentInChildren(t); }
		public Component GetComponentInChildren(Type t, bool includeInactive) { return m_GameObject.GetComponentInChildren(t, includeInactive); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) { return m_GameObject.GetComponentsInChildren(t, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { m_GameObject.GetComponentsInChildren<T>(includeInactive, result); }
		public void GetComponentsInChildren<T>(List<T> result) { m_GameObject.GetComponentsInChildren<T>(result); }
		public Component GetComponentInParent(Type t) { return m_GameObject.GetComponentInParent(t); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public Component[] GetComponentsInParent(Type t, bool includeInactive = false) { return m_GameObject.GetComponentsInParent(t, includeInactive); }
		public T[] GetComponentsInParent<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.BroadcastMessage(methodName, parameter, options); }
	}
}
