// Stand-in for the Unity engine: the player loop (lifecycle, Invoke, coroutines, Destroy), Inspector wiring,
// Instantiate and Resources. EngineLoop is not Unity API: it is what the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The frame loop the host runs, and the engine's bookkeeping of live objects.</summary>
	public static class EngineLoop
	{
		/// <summary>Deepest level at which blank scene objects are made for unwired Inspector fields.</summary>
		const int MaxWireDepth = 4;

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<Action> s_NextFrame = new List<Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly Dictionary<string, Type> s_TypesByName = new Dictionary<string, Type>();
		static readonly Dictionary<string, Object> s_Resources = new Dictionary<string, Object>();
		static readonly Assembly s_EngineAssembly = typeof(Object).Assembly;
		/// <summary>Wall-clock time when the process started; the engine clock counts from it.</summary>
		static readonly DateTime s_StartTime = DateTime.Now;
		static double s_Clock;

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		/// <summary>True once Application.Quit was called.</summary>
		public static bool QuitRequested { get; internal set; }
		/// <summary>The engine clock as a local date: process start plus the time the frames have run.</summary>
		public static DateTime Now { get { return s_StartTime.AddSeconds(s_Clock); } }
		/// <summary>The engine clock as a UTC date.</summary>
		public static DateTime UtcNow { get { return Now.ToUniversalTime(); } }

		/// <summary>Every live scene object (not prefab assets), in creation order.</summary>
		public static List<GameObject> AllLiveObjects()
		{
			List<GameObject> result = new List<GameObject>(s_Objects.Count);
			foreach(GameObject go in s_Objects) if(!go.m_Destroyed && !go.IsAsset) result.Add(go);
			return result;
		}

		/// <summary>Holds the key down for exactly the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.s_Pending.Add(key); }

		/// <summary>Reports an exception thrown by game code the way the host shows it, then goes on.</summary>
		public static void ReportException(Exception e)
		{
			while(e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Console.Out.WriteLine("[error] " + e.GetType().FullName + ": " + e.Message);
			Console.Out.Flush();
			Console.Error.WriteLine(e.ToString());
		}

		/// <summary>Runs one frame of dt seconds: next-frame answers, Start, Update, Invoke, coroutines, Destroy.</summary>
		public static void Step(float dt)
		{
			// The clock adds up in double precision so that long waits do not drift.
			s_Clock += dt;
			Time.realtimeSinceStartup = (float)s_Clock;
			Time.deltaTime = dt;
			Time.frameCount++;
			Input.NextFrame();

			Action[] next = s_NextFrame.ToArray();
			s_NextFrame.Clear();
			foreach(Action a in next)
			{
				try { a(); }
				catch(Exception e) { ReportException(e); }
			}

			MonoBehaviour[] behaviours = s_Behaviours.ToArray();
			foreach(MonoBehaviour mb in behaviours)
			{
				if(mb.m_Started || !mb.m_Awoken || !Runs(mb)) continue;
				mb.m_Started = true;
				Call(mb, "Start");
			}
			foreach(MonoBehaviour mb in behaviours) if(mb.m_Started && Runs(mb)) Call(mb, "Update");
			RunInvokes();
			RunCoroutines();
			RunDestroys();
		}

		static bool Runs(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy; }

		internal static void RunNextFrame(Action a) { s_NextFrame.Add(a); }

		// ---------- Objects and lifecycle ----------

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		static void CollectHierarchy(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach(Transform child in go.m_Transform.m_Children) CollectHierarchy(child.m_GameObject, into);
		}

		/// <summary>Brings every script under go in line with its object's active state: Awake, OnEnable, OnDisable.</summary>
		internal static void RefreshHierarchy(GameObject go)
		{
			if(go == null || go.m_Destroyed) return;
			List<GameObject> all = new List<GameObject>();
			CollectHierarchy(go, all);
			foreach(GameObject g in all)
			{
				if(g.m_Destroyed) continue;
				foreach(Component c in g.m_Components.ToArray())
					if(c is MonoBehaviour) RefreshBehaviour((MonoBehaviour)c);
			}
		}

		internal static void RefreshBehaviour(MonoBehaviour mb)
		{
			if(mb.m_Destroyed || mb.m_GameObject == null) return;
			if(!mb.m_Awoken && mb.m_GameObject.activeInHierarchy)
			{
				mb.m_Awoken = true;
				Call(mb, "Awake");
			}
			bool active = !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy;
			bool enable = active && mb.m_Enabled;
			if(enable && !mb.m_EnableCalled)
			{
				mb.m_EnableCalled = true;
				Call(mb, "OnEnable");
			}
			else if(!enable && mb.m_EnableCalled)
			{
				mb.m_EnableCalled = false;
				Call(mb, "OnDisable");
			}
			if(!active) StopCoroutines(mb);
		}

		internal static bool CanAdd(Type type)
		{
			return type != null && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters
				&& type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour);
		}

		/// <summary>Adds a component: its Inspector fields are wired, then (with lifecycle) Awake and OnEnable run.</summary>
		internal static Component AddComponent(GameObject go, Type type, bool lifecycle)
		{
			if(go == null || go.m_Destroyed) return null;
			if(type == typeof(Transform)) return go.m_Transform;
			if(type == typeof(RectTransform)) return MakeRectTransform(go);
			if(!CanAdd(type))
			{
				Debug.LogError("AddComponent asking for invalid type " + (type == null ? "null" : type.FullName));
				return null;
			}
			foreach(RequireComponent rc in type.GetCustomAttributes<RequireComponent>(true))
				if(go.FindComponent(rc.m_Type0) == null) AddComponent(go, rc.m_Type0, lifecycle);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if(mb != null) s_Behaviours.Add(mb);
			Wire(c, go.m_WireDepth + 1);
			if(lifecycle && mb != null) RefreshBehaviour(mb);
			return c;
		}

		/// <summary>Replaces the object's plain Transform by a RectTransform, keeping its place in the hierarchy.</summary>
		static RectTransform MakeRectTransform(GameObject go)
		{
			RectTransform rt = go.m_Transform as RectTransform;
			if(rt != null) return rt;
			Transform old = go.m_Transform;
			rt = new RectTransform();
			rt.m_GameObject = go;
			old.CopyPlacementTo(rt);
			rt.m_Parent = old.m_Parent;
			if(old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
			foreach(Transform child in old.m_Children) { child.m_Parent = rt; rt.m_Children.Add(child); }
			old.m_Children.Clear();
			old.m_Parent = null;
			old.m_Destroyed = true;
			go.m_Components[go.m_Components.IndexOf(old)] = rt;
			go.m_Transform = rt;
			return rt;
		}

		// ---------- Inspector wiring ----------

		/// <summary>The engine's own components (UnityEngine namespaces), whose state lives in private fields.</summary>
		static bool IsEngineType(Type t)
		{
			return t.Assembly == s_EngineAssembly && t.Namespace != null && (t.Namespace == "UnityEngine" || t.Namespace.StartsWith("UnityEngine."));
		}

		/// <summary>An Inspector field: public, of the instance, and not readonly.</summary>
		static bool IsSerialized(FieldInfo f) { return f.IsPublic && !f.IsStatic && !f.IsInitOnly; }

		/// <summary>The Inspector fields of a component, base class first, as the Inspector lists them.</summary>
		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			List<Type> chain = new List<Type>();
			for(Type t = type; t != typeof(Component); t = t.BaseType) chain.Insert(0, t);
			foreach(Type t in chain)
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if(IsSerialized(f)) yield return f;
		}

		/// <summary>
		/// Fills the component's still-empty Inspector fields as the scene would have: a blank child object holding the
		/// field's type for GameObject/Transform/Component fields; a list of GameObjects holding one blank child, as the
		/// scene holds at least one; a prefab's own array of objects or components three; other arrays, lists and strings empty.
		/// </summary>
		static void Wire(Component c, int depth)
		{
			GameObject go = c.m_GameObject;
			foreach(FieldInfo f in SerializedFields(c.GetType()))
			{
				Type ft = f.FieldType;
				bool rowOfObjects = ft.IsArray && ft.GetArrayRank() == 1 && (ft.GetElementType() == typeof(GameObject) || CanAdd(ft.GetElementType()));
				// A prefab's own unset array of objects or components (a dialog's row of pack cells) holds three, as such rows do.
				if(rowOfObjects && go.m_Blank && go.m_IsAsset && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 3));
				Array sized = f.GetValue(c) as Array;
				// A prefab's array sized in code (slots, cells): each empty place holds a blank object.
				if(sized != null && depth <= MaxWireDepth && rowOfObjects)
					for(int i = 0; i < sized.Length; i++)
						if(sized.GetValue(i) == null) sized.SetValue(BlankChildHolding(go, f.Name + i, depth, ft.GetElementType()), i);
				object held = f.GetValue(c);
				if(held != null)
				{
					// A [Serializable] class of the game (a screen's tags) holds scene objects too.
					if(ft.IsClass && ft.IsSerializable && !(held is IEnumerable) && ft.Assembly != typeof(object).Assembly && !IsEngineType(ft) && depth <= MaxWireDepth)
						foreach(FieldInfo inner in ft.GetFields(BindingFlags.Instance | BindingFlags.Public))
							if(inner.GetValue(held) == null && (inner.FieldType == typeof(GameObject) || CanAdd(inner.FieldType)))
								inner.SetValue(held, BlankChildHolding(go, inner.Name, depth, inner.FieldType));
					continue;
				}
				object value = null;
				if(ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
				{
					if(depth > MaxWireDepth || (ft != typeof(GameObject) && !CanAdd(ft))) continue;
					value = BlankChildHolding(go, f.Name, depth, ft);
				}
				else if(ft == typeof(List<GameObject>) && depth <= MaxWireDepth)
				{
					List<GameObject> objects = new List<GameObject> { MakeBlankChild(go, f.Name + "0", depth) };
					// A prefab's list of objects (sparkles, slots) holds at least one.
					if(go.m_Blank) objects.Add(MakeBlankChild(go, f.Name, depth));
					value = objects;
				}
				else if(go.m_Blank && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && CanAdd(ft.GetGenericArguments()[0]) && depth <= MaxWireDepth)
				{
					// A prefab's list of components (image slots) holds blank children as its list of objects does.
					IList list = (IList)Activator.CreateInstance(ft);
					list.Add(BlankChildHolding(go, f.Name + "0", depth, ft.GetGenericArguments()[0]));
					list.Add(BlankChildHolding(go, f.Name + "1", depth, ft.GetGenericArguments()[0]));
					value = list;
				}
				else value = DefaultSerializedValue(ft);
				if(value != null) f.SetValue(c, value);
			}
		}

		static GameObject MakeBlankChild(GameObject parent, string name, int depth)
		{
			GameObject child = new GameObject(name);
			child.m_Blank = true;
			child.m_WireDepth = depth;
			child.m_Transform.m_Parent = parent.m_Transform;
			parent.m_Transform.m_Children.Add(child.m_Transform);
			return child;
		}

		/// <summary>A blank child of parent holding type: the child itself for GameObject, else its component of that type.</summary>
		static object BlankChildHolding(GameObject parent, string name, int depth, Type type)
		{
			GameObject child = MakeBlankChild(parent, name, depth);
			return type == typeof(GameObject) ? (object)child : child.GetComponent(type);
		}

		/// <summary>What Unity's serializer leaves in an unset field: an empty array, list or string.</summary>
		static object DefaultSerializedValue(Type ft)
		{
			if(ft == typeof(string)) return "";
			if(ft.IsArray && ft.GetArrayRank() == 1) return Array.CreateInstance(ft.GetElementType(), 0);
			if(ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
			return null;
		}

		// ---------- Messages ----------

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			(Type, string, int) key = (type, name, argCount);
			MethodInfo found;
			if(s_Methods.TryGetValue(key, out found)) return found;
			for(Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(m.Name != name || m.ContainsGenericParameters) continue;
					int n = m.GetParameters().Length;
					if(n == argCount || (argCount < 0 && n <= 1)) { found = m; break; }
				}
			}
			s_Methods[key] = found;
			return found;
		}

		/// <summary>Calls a lifecycle message if the script has it; an exception is reported and the loop goes on.</summary>
		static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, 0);
			if(m == null) return;
			try { m.Invoke(m.IsStatic ? null : mb, null); }
			catch(Exception e) { ReportException(e); }
		}

		internal static bool SendMessage(GameObject go, string methodName, object value)
		{
			bool any = false;
			foreach(Component c in go.m_Components.ToArray())
			{
				if(c.m_Destroyed) continue;
				MethodInfo m = FindMethod(c.GetType(), methodName, -1);
				if(m == null) continue;
				any = true;
				object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
				try { m.Invoke(m.IsStatic ? null : c, args); }
				catch(Exception e) { ReportException(e); }
			}
			return any;
		}

		/// <summary>Calls a message that takes no arguments on every live script.</summary>
		internal static void SendToAll(string message)
		{
			foreach(MonoBehaviour mb in s_Behaviours.ToArray())
				if(!mb.m_Destroyed && mb.m_GameObject != null && !mb.m_GameObject.IsAsset) Call(mb, message);
		}

		// ---------- Invoke ----------

		internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
		{
			s_Invokes.Add(new InvokeEntry { target = mb, method = method, due = Time.realtimeSinceStartup + Math.Max(0f, delay) });
		}

		/// <summary>Calls every due Invoke in time order, the earlier call first on a tie.</summary>
		static void RunInvokes()
		{
			for(int guard = 0; guard < 100000; guard++)
			{
				InvokeEntry next = null;
				foreach(InvokeEntry e in s_Invokes)
					if(e.due <= Time.realtimeSinceStartup && (next == null || e.due < next.due)) next = e;
				if(next == null) return;
				s_Invokes.Remove(next);
				if(next.target.m_Destroyed) continue;
				MethodInfo m = FindMethod(next.target.GetType(), next.method, 0);
				if(m == null)
				{
					Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
					continue;
				}
				try { m.Invoke(m.IsStatic ? null : next.target, null); }
				catch(Exception ex) { ReportException(ex); }
			}
		}

		// ---------- Coroutines ----------

		/// <summary>Starts a coroutine and runs it at once up to its first yield.</summary>
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if(routine == null) throw new NullReferenceException("routine is null");
			if(mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_Owner = mb, m_Routine = routine };
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		/// <summary>Runs the coroutine to its next yield: null waits a frame, WaitForSeconds its seconds.</summary>
		static void Advance(Coroutine co)
		{
			co.m_LastFrame = Time.frameCount;
			bool more;
			try { more = co.m_Routine.MoveNext(); }
			catch(Exception e) { ReportException(e); co.m_Done = true; return; }
			if(!more || co.m_Done) { co.m_Done = true; return; }
			WaitForSeconds wait = co.m_Routine.Current as WaitForSeconds;
			co.m_WaitUntil = wait == null ? 0f : Time.realtimeSinceStartup + wait.m_Seconds;
		}

		static void RunCoroutines()
		{
			foreach(Coroutine co in s_Coroutines.ToArray())
			{
				if(co.m_Done) continue;
				if(co.m_Owner.m_Destroyed) { co.m_Done = true; continue; }
				if(co.m_LastFrame == Time.frameCount || Time.realtimeSinceStartup < co.m_WaitUntil) continue;
				Advance(co);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		static void StopCoroutines(MonoBehaviour mb)
		{
			foreach(Coroutine co in s_Coroutines)
				if(ReferenceEquals(co.m_Owner, mb)) co.m_Done = true;
		}

		// ---------- Destroy ----------

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if(ReferenceEquals(obj, null) || obj.m_Destroyed) return;
			if(obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			if(delay <= 0f)
			{
				if(obj.m_DestroyPending) return;
				obj.m_DestroyPending = true;
			}
			s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.realtimeSinceStartup + Math.Max(0f, delay)));
		}

		static void RunDestroys()
		{
			for(int guard = 0; guard < 100; guard++)
			{
				List<KeyValuePair<Object, float>> due = s_PendingDestroy.FindAll(p => p.Value <= Time.realtimeSinceStartup);
				if(due.Count == 0) return;
				s_PendingDestroy.RemoveAll(p => p.Value <= Time.realtimeSinceStartup);
				foreach(KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
			}
		}

		/// <summary>Destroys at once: OnDisable then OnDestroy for its scripts (and its children's), then it counts as null.</summary>
		internal static void DestroyNow(Object obj)
		{
			if(ReferenceEquals(obj, null) || obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if(go != null)
			{
				List<GameObject> all = new List<GameObject>();
				CollectHierarchy(go, all);
				foreach(GameObject g in all) foreach(Component c in g.m_Components.ToArray()) DisableForDestroy(c as MonoBehaviour);
				foreach(GameObject g in all) foreach(Component c in g.m_Components.ToArray()) CallOnDestroy(c as MonoBehaviour);
				if(go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
				go.m_Transform.m_Parent = null;
				foreach(GameObject g in all)
				{
					foreach(Component c in g.m_Components) Forget(c);
					g.m_Destroyed = true;
					s_Objects.Remove(g);
				}
				return;
			}
			Component comp = obj as Component;
			if(comp != null)
			{
				if(comp is Transform) return;
				DisableForDestroy(comp as MonoBehaviour);
				CallOnDestroy(comp as MonoBehaviour);
				if(comp.m_GameObject != null) comp.m_GameObject.m_Components.Remove(comp);
				Forget(comp);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DisableForDestroy(MonoBehaviour mb)
		{
			if(mb == null || mb.m_Destroyed || !mb.m_EnableCalled) return;
			mb.m_EnableCalled = false;
			Call(mb, "OnDisable");
		}
		static void CallOnDestroy(MonoBehaviour mb)
		{
			if(mb == null || mb.m_Destroyed || !mb.m_Awoken) return;
			Call(mb, "OnDestroy");
		}
		static void Forget(Component c)
		{
			c.m_Destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if(mb == null) return;
			s_Behaviours.Remove(mb);
			s_Invokes.RemoveAll(e => ReferenceEquals(e.target, mb));
			StopCoroutines(mb);
		}

		/// <summary>What Unity does when the application ends after Quit: every scene object is destroyed.</summary>
		public static void Shutdown()
		{
			foreach(GameObject go in AllLiveObjects())
				if(!go.m_Destroyed && go.m_Transform.m_Parent == null) DestroyNow(go);
		}

		// ---------- Instantiate ----------

		/// <summary>Copies the object of original with its children, components and field values; the copy wakes under parent.</summary>
		internal static Object Clone(Object original, Transform parent)
		{
			if(ReferenceEquals(original, null) || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if(src == null) src = ((Component)original).m_GameObject;

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject root = CloneObject(src, parent, map, sources);
			root.m_Name = src.m_Name + "(Clone)";
			foreach(Component s in sources) CopyFields(s, (Component)map[s], map);
			RefreshHierarchy(root);
			return map[original];
		}

		static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
		{
			GameObject g = new GameObject(src.m_Name);
			if(src.m_Transform is RectTransform) MakeRectTransform(g);
			src.m_Transform.CopyPlacementTo(g.m_Transform);
			g.m_ActiveSelf = src.m_ActiveSelf;
			g.m_Blank = src.m_Blank;
			g.m_WireDepth = src.m_WireDepth;
			map[src] = g;
			map[src.m_Transform] = g.m_Transform;
			if(parent != null)
			{
				g.m_Transform.m_Parent = parent;
				parent.m_Children.Add(g.m_Transform);
			}
			foreach(Component c in src.m_Components)
			{
				if(c is Transform || c.m_Destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = g;
				g.m_Components.Add(n);
				if(c is Behaviour) ((Behaviour)n).m_Enabled = ((Behaviour)c).m_Enabled;
				if(n is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)n);
				map[c] = n;
				sources.Add(c);
			}
			foreach(Transform child in src.m_Transform.m_Children.ToArray())
				if(!child.m_Destroyed) CloneObject(child.m_GameObject, g.m_Transform, map, sources);
			return g;
		}

		/// <summary>Copies the serialized fields (all fields of engine components), pointing references inside the copied hierarchy at the copies.</summary>
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for(Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(!engine && !IsSerialized(f)) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if(v == null) return null;
			Object o = v as Object;
			if(o != null) { Object c; return map.TryGetValue(o, out c) ? c : o; }
			if(v is Events.UnityEventBase) return ((Events.UnityEventBase)v).CloneEmpty();
			Array a = v as Array;
			if(a != null && a.Rank == 1)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for(int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			Type t = v.GetType();
			if(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach(object e in (IList)v) list.Add(Remap(e, map));
				return list;
			}
			// A [Serializable] class of the game is copied, its scene objects remapped.
			if(t.IsClass && t.IsSerializable && t.Assembly != typeof(object).Assembly && !IsEngineType(t))
			{
				object copy = Activator.CreateInstance(t, true);
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) f.SetValue(copy, Remap(f.GetValue(v), map));
				return copy;
			}
			return v;
		}

		// ---------- Resources ----------

		/// <summary>A type by its simple name (any namespace) among the loaded assemblies, deriving from baseType.</summary>
		static Type FindTypeByName(string name, Type baseType)
		{
			string key = name + "|" + baseType.FullName;
			Type found;
			if(s_TypesByName.TryGetValue(key, out found) && found != null) return found;
			foreach(Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if(asm.IsDynamic) continue;
				Type[] types;
				try { types = asm.GetTypes(); }
				catch(ReflectionTypeLoadException e) { types = e.Types; }
				foreach(Type t in types)
				{
					if(t == null || t.Name != name || !baseType.IsAssignableFrom(t)) continue;
					if(found == null || (found.IsAbstract && !t.IsAbstract)) found = t;
				}
			}
			s_TypesByName[key] = found;
			return found;
		}

		internal static Object LoadResource(string path, Type type)
		{
			if(string.IsNullOrEmpty(path)) return null;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			string key = (prefab ? "prefab" : type.FullName) + ":" + path;
			Object asset;
			if(!s_Resources.TryGetValue(key, out asset) || asset.m_Destroyed)
			{
				if(prefab)
				{
					Type script = FindTypeByName(name, typeof(MonoBehaviour));
					if(script == null || script.IsAbstract) return null;
					GameObject go = new GameObject(name);
					go.m_IsAsset = true;
					go.m_Blank = true;
					AddComponent(go, script, false);
					asset = go;
				}
				else
				{
					if(type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
						return null;
					asset = (Object)Activator.CreateInstance(type, true);
					asset.m_Name = name;
				}
				s_Resources[key] = asset;
			}
			if(typeof(Component).IsAssignableFrom(type)) return ((GameObject)asset).GetComponent(type);
			return type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	/// <summary>Prefabs known by name: Load of ".../Name" gives an object holding the script called Name.</summary>
	public sealed class Resources
	{
		public static T Load<T>(string path) where T : Object { return EngineLoop.LoadResource(path, typeof(T)) as T; }
		public static void UnloadUnusedAssets() { GC.Collect(); }
	}
}
