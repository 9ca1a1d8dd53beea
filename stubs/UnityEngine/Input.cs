// Stand-in for the Unity engine: Input and KeyCode; keys are pressed by the host, one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Return = 13, Escape = 27, A = 97 }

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
			if(s_Down.Contains(KeyCode.Return)) TouchScreenKeyboard.Finish();
		}

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		/// <summary>The pointer's position; the text host has no pointer, so it stays at the corner.</summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
	}

	public enum TouchScreenKeyboardType { Default = 0 }

	/// <summary>
	/// The on-screen keyboard: the host's `type` replaces the text of the open keyboard, as the player's typing would,
	/// and the Return key finishes it (done).
	/// </summary>
	public sealed class TouchScreenKeyboard
	{
		static TouchScreenKeyboard s_Open;
		bool m_Active;

		public static bool visible { get { return s_Open != null; } }
		public string text { get; set; }
		public bool done { get; private set; }
		public bool active
		{
			get { return m_Active; }
			set { m_Active = value; if(!value && s_Open == this) s_Open = null; }
		}

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			if(s_Open != null) s_Open.active = false;
			s_Open = new TouchScreenKeyboard { text = text ?? "", m_Active = true };
			return s_Open;
		}

		/// <summary>What the player typed into the open keyboard; false when none is open.</summary>
		public static bool Type(string typed)
		{
			if(s_Open == null) return false;
			s_Open.text = typed;
			return true;
		}

		internal static void Finish()
		{
			if(s_Open == null) return;
			s_Open.done = true;
			s_Open.active = false;
		}
	}
}
