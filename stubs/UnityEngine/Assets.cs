// Stand-in for the Unity engine: art assets as blank placeholders, and the Inspector attributes.
using System;

namespace UnityEngine
{
	/// <summary>An image asset; Resources.Load gives a blank one named after its path, as nothing is drawn.</summary>
	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) { return new Sprite { texture = texture }; }
	}

	/// <summary>A picture's pixels; Resources.Load gives a blank one.</summary>
	public sealed class Texture2D : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	/// <summary>How a graphic is drawn; Resources.Load gives a blank one.</summary>
	public sealed class Material : Object { }

	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }

	/// <summary>Adding a component first adds the component it names.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
