// Stand-in for the Unity engine: Input and KeyCode; keys are pressed by the host, one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27, A = 97 }

	/// <summary>Keys come only from the host: a pressed key is down for exactly one frame.</summary>
	public sealed class Input
	{
		internal static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		/// <summary>Moves the key state on by one frame: the keys pressed since the last frame are down.</summary>
		internal static void NextFrame()
		{
			s_Down.Clear();
			s_Down.UnionWith(s_Pending);
			s_Pending.Clear();
		}

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
	}
}
