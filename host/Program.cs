// The program's start: does the engine's part (first scene, frame loop) and reads the player's commands from stdin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static class HostProgram
	{
		/// <summary>
		/// Each frame advances the engine clock by a thirtieth of a second, so one second of frames
		/// is about 30 steps.
		/// </summary>
		const float kFrame = 1f / 30f;
		/// <summary>
		/// The game's assembly comes first, so FindType prefers the game's types over engine types
		/// of the same name, and ObjectArgument uses index 0 to tell the game's scripts apart.
		/// </summary>
		static readonly Assembly[] s_Assemblies = { typeof(Initializer).Assembly, typeof(GameObject).Assembly };

		public static int Main(string[] args)
		{
			// Passing false leaves out the byte-order mark, so stdout does not begin with stray
			// bytes before the first line.
			Console.OutputEncoding = new UTF8Encoding(false);
			// Options are applied before any object exists, so the first frames already see the
			// chosen language, OS string, permission answer and reachability.
			string error = ApplyOptions(args);
			if(error != null)
			{
				Console.Error.WriteLine(error);
				Console.Error.WriteLine("usage: Host [--api N] [--language Name] [--permission granted|denied|deniedDontAskAgain] [--offline]");
				return 2;
			}

			// The first scene: the object holding Initializer; the engine wires its Inspector fields.
			GameObject initializer = new GameObject("Initializer");
			initializer.AddComponent<Initializer>();
			// One second of frames lets Initializer wake up and build its first screen before any
			// command is read.
			if(RunSeconds(1f, kFrame)) return Quit();

			string line;
			while((line = Console.In.ReadLine()) != null)
			{
				line = line.Trim();
				if(line.Length == 0) continue;
				// Echoing each command lets a transcript pair every command with the output that
				// follows it.
				Console.Out.WriteLine("> " + line);
				List<string> words = Split(line);
				string command = words[0];
				words.RemoveAt(0);
				if(command == "quit") return 0;
				if(command == "wait")
				{
					float seconds;
					// Frames are capped at about 3000 per wait: with "wait 300", step is max(1/30,
					// 0.1) = 0.1, which gives 3000 frames instead of 9000.
					if(words.Count != 1 || !float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0f)
						Console.Out.WriteLine("[error] usage: wait SECONDS");
					else if(RunSeconds(seconds, Math.Max(kFrame, seconds / 3000f))) return Quit();
					continue;
				}
				// A throwing command is reported, and the loop keeps reading commands.
				try { Execute(command, words); }
				catch(Exception e) { EngineLoop.ReportException(e); }
				// After every command except wait and quit, one second of frames runs so the game
				// can react before the next command is read.
				if(EngineLoop.QuitRequested || RunSeconds(1f, kFrame)) return Quit();
			}
			return 0;
		}

		/// <summary>The start options: Android API level, device language, the permission answer, no network.</summary>
		static string ApplyOptions(string[] args)
		{
			for(int i = 0; i < args.Length; i++)
			{
				string option = args[i];
				if(option == "--offline")
				{
					Server.GameServer.Reachable = false;
					Application.internetReachability = NetworkReachability.NotReachable;
					continue;
				}
				// Every option except --offline takes the following argument as its value, and
				// that argument is skipped by the pre-increment below.
				if(i + 1 >= args.Length) return "missing value for " + option;
				string value = args[++i];
				switch(option)
				{
				case "--api":
					int api;
					if(!int.TryParse(value, out api) || api < 1) return "bad API level: " + value;
					SystemInfo.operatingSystem = "Android OS " + AndroidVersion(api) + " / API-" + api + " (standin)";
					break;
				case "--language":
					SystemLanguage language;
					if(!Enum.TryParse(value, true, out language)) return "unknown language: " + value;
					Application.systemLanguage = language;
					break;
				case "--permission":
					Platform.Android.ePermisionState state;
					// Answers are given without the enum prefix: "denied" becomes
					// "ePermisionState_denied". This parse is case-sensitive, unlike the language
					// parse.
					if(!Enum.TryParse("ePermisionState_" + value, out state)) return "unknown permission answer: " + value;
					Platform.Android.PermissionProvider.HostAnswer = state;
					break;
				default:
					return "unknown option: " + option;
				}
			}
			return null;
		}

		static string AndroidVersion(int api)
		{
			string[] names = { "1.0", "1.1", "1.5", "1.6", "2.0", "2.0.1", "2.1", "2.2", "2.3", "2.3.3", "3.0", "3.1", "3.2", "4.0", "4.0.3",
				"4.1", "4.2", "4.3", "4.4", "4.4W", "5.0", "5.1", "6.0", "7.0", "7.1", "8.0", "8.1", "9", "10", "11", "12", "12L", "13", "14", "15", "16" };
			// For API levels 1 to 36 the result is names[api - 1], so API 21 gives "5.0". Higher
			// levels use api - 20, so API 37 gives "17".
			return api <= names.Length ? names[api - 1] : (api - 20).ToString();
		}

		/// <summary>Runs frames of at most step seconds until seconds have passed; true when the game asked to quit.</summary>
		static bool RunSeconds(float seconds, float step)
		{
			// The tolerance stops float rounding from adding a near-zero extra frame. The last
			// frame is shortened, so the frames add up to seconds.
			double left = seconds;
			while(left > 1e-6)
			{
				float dt = (float)Math.Min(step, left);
				left -= dt;
				try { EngineLoop.Step(dt); }
				catch(Exception e) { EngineLoop.ReportException(e); }
				if(EngineLoop.QuitRequested) return true;
			}
			return false;
		}

		static int Quit()
		{
			EngineLoop.Shutdown();
			Console.Out.WriteLine("[quit]");
			return 0;
		}

		static void Execute(string command, List<string> args)
		{
			switch(command)
			{
			case "show": Show(); break;
			case "tap": Tap(args); break;
			case "key":
				KeyCode key;
				if(args.Count != 1 || !Enum.TryParse(args[0], true, out key)) Console.Out.WriteLine("[error] unknown key: " + string.Join(" ", args));
				else EngineLoop.PressKey(key);
				break;
			case "type":
				// The words are joined back with single spaces, so quoted spacing survives but
				// runs of spaces between unquoted words do not.
				if(!TouchScreenKeyboard.Type(string.Join(" ", args))) Console.Out.WriteLine("[error] no keyboard is open");
				break;
			case "add":
				Type type = args.Count == 1 ? FindType(args[0]) : null;
				// Only concrete Component types can be added; each one gets a new root object
				// named after the type.
				if(type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract) Console.Out.WriteLine("[error] unknown component type: " + string.Join(" ", args));
				else new GameObject(type.Name).AddComponent(type);
				break;
			default: Console.Out.WriteLine("[error] unknown command: " + command); break;
			}
		}

		/// <summary>Every active, non-empty Text as "path/to/object: text" (line breaks as \n), in creation order, then the open keyboard and the native alert.</summary>
		static void Show()
		{
			foreach(GameObject go in EngineLoop.AllLiveObjects())
			{
				if(!go.activeInHierarchy) continue;
				foreach(Text text in go.GetComponents<Text>())
					if(text.enabled && !string.IsNullOrEmpty(text.text)) Console.Out.WriteLine(PathOf(go.transform) + ": " + text.text.Replace("\n", "\\n"));
			}
			if(TouchScreenKeyboard.visible) Console.Out.WriteLine("keyboard: open");
			if(Prime31.EtceteraAndroid.PendingAlert != null) Console.Out.WriteLine("alert: " + Prime31.EtceteraAndroid.PendingAlert);
		}

		static string PathOf(Transform t)
		{
			// Builds the path from the root down by recursing to the parent first, e.g.
			// "Canvas/Dialog/Title".
			return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
		}

		static Type FindType(string name)
		{
			foreach(Assembly asm in s_Assemblies)
				foreach(Type t in asm.GetTypes())
					if(t.Name == name || t.FullName == name) return t;
			return null;
		}

		/// <summary>Calls Type.Method on the newest active component of Type (or statically), as a button's onClick would.</summary>
		static void Tap(List<string> args)
		{
			int dot = args.Count == 0 ? -1 : args[0].LastIndexOf('.');
			// A missing dot or a leading dot is rejected.
			if(dot <= 0) { Console.Out.WriteLine("[error] usage: tap Type.Method [args]"); return; }
			string typeName = args[0].Substring(0, dot), methodName = args[0].Substring(dot + 1);
			string selector = null;
			int at = typeName.IndexOf('@');
			if(at > 0) { selector = typeName.Substring(at + 1); typeName = typeName.Substring(0, at); }
			List<string> values = args.GetRange(1, args.Count - 1);
			Type type = FindType(typeName);
			if(type == null) { Console.Out.WriteLine("[error] unknown type: " + typeName); return; }

			object[] callArgs = null;
			MethodInfo method = null;
			// Search runs from the type up through its bases. Within each level the first overload
			// whose parameters accept the words is taken, so derived declarations win.
			for(Type t = type; t != null && method == null; t = t.BaseType)
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if(m.Name == methodName && !m.ContainsGenericParameters && (callArgs = Convert(m.GetParameters(), values)) != null) { method = m; break; }
			if(method == null) { Console.Out.WriteLine("[error] no method " + typeName + "." + methodName + " taking " + values.Count + " argument(s)"); return; }

			object target = null;
			if(!method.IsStatic)
			{
				// Static methods need no target. Instance methods run on the active component with
				// the highest instance ID among objects that match the selector.
				target = NewestActive(type, selector);
				if(target == null) { Console.Out.WriteLine("[error] no active " + typeName); return; }
			}
			method.Invoke(target, callArgs);
		}

		static bool Matches(GameObject go, string selector)
		{
			// With no selector every object matches. Otherwise the object must carry the selector
			// as its name or final path segment, or any Text under it must read exactly the
			// selector.
			if(selector == null || go.name == selector || PathOf(go.transform).EndsWith("/" + selector)) return true;
			foreach(Text t in go.GetComponentsInChildren<Text>()) if(t.text == selector) return true;
			return false;
		}

		static Component NewestActive(Type type, string selector)
		{
			Component newest = null;
			foreach(GameObject go in EngineLoop.AllLiveObjects())
			{
				if(!go.activeInHierarchy || !Matches(go, selector)) continue;
				foreach(Component c in go.GetComponents(type))
					if(newest == null || c.GetInstanceID() > newest.GetInstanceID()) newest = c;
			}
			return newest;
		}

		/// <summary>A GameObject argument: the newest active object called name, else the newest holding a script of the game whose Texts read name (a list row).</summary>
		static GameObject ObjectArgument(string name)
		{
			GameObject found = null;
			foreach(GameObject go in EngineLoop.AllLiveObjects())
			{
				if(!go.activeInHierarchy) continue;
				// An exact name match always replaces the current choice, so the last one in
				// enumeration order wins.
				if(go.name == name) found = go;
				else if((found == null || found.name != name) && Matches(go, name))
					foreach(Component c in go.GetComponents(typeof(MonoBehaviour)))
						if(c.GetType().Assembly == s_Assemblies[0]) { found = go; break; }
			}
			return found;
		}

		/// <summary>The typed words as the parameters' types (ints, floats, bools, strings, enum names); null when they don't fit.</summary>
		static object[] Convert(ParameterInfo[] parameters, List<string> values)
		{
			// Extra words reject the overload. Missing trailing words are filled below, so "OnTap"
			// can call OnTap(GameObject) with null.
			if(values.Count > parameters.Length) return null;
			object[] result = new object[parameters.Length];
			for(int i = 0; i < parameters.Length; i++)
			{
				if(i >= values.Count)
				{
					if(parameters[i].ParameterType == typeof(GameObject)) { result[i] = null; continue; }
					// A fresh pointer event is supplied so pointer handlers can be tapped without
					// typing one.
					if(parameters[i].ParameterType == typeof(UnityEngine.EventSystems.PointerEventData)) { result[i] = new UnityEngine.EventSystems.PointerEventData(); continue; }
					if(!parameters[i].HasDefaultValue) return null;
					result[i] = parameters[i].DefaultValue;
					continue;
				}
				Type pt = parameters[i].ParameterType;
				string v = values[i];
				try
				{
					if(pt == typeof(string) || pt == typeof(object)) result[i] = v;
					else if(pt.IsEnum) result[i] = Enum.Parse(pt, v, true);
					else if(pt == typeof(bool)) result[i] = v == "1" || (v != "0" && bool.Parse(v));
					else if(pt.IsPrimitive || pt == typeof(decimal)) result[i] = System.Convert.ChangeType(v, pt, CultureInfo.InvariantCulture);
					else if(pt == typeof(GameObject)) { GameObject go = ObjectArgument(v); if(go == null) return null; result[i] = go; }
					else return null;
				}
				catch(Exception e) when(e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
				{
					// A word that does not parse rejects only this overload, so Tap goes on to try
					// the next one.
					return null;
				}
			}
			return result;
		}

		/// <summary>Words separated by spaces; "double quotes" keep spaces in one word.</summary>
		static List<string> Split(string line)
		{
			List<string> words = new List<string>();
			StringBuilder word = new StringBuilder();
			bool quoted = false, any = false;
			foreach(char c in line)
			{
				// A quote marks the word as present, so "" produces an empty word. Example: tap a
				// "b c" gives tap, a and "b c".
				if(c == '"') { quoted = !quoted; any = true; }
				else if(c == ' ' && !quoted) { if(any) words.Add(word.ToString()); word.Clear(); any = false; }
				else { word.Append(c); any = true; }
			}
			if(any) words.Add(word.ToString());
			return words;
		}
	}
}
