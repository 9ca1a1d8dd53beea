// Stand-in for the Unity engine: art assets as blank placeholders.
namespace UnityEngine
{
	/// <summary>An image asset; Resources.Load gives a blank one named after its path, as nothing is drawn.</summary>
	public sealed class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
	}

	/// <summary>A picture's pixels; Resources.Load gives a blank one.</summary>
	public sealed class Texture2D : Object
	{
		public int width { get { return 0; } }
		public int height { get { return 0; } }
	}

	/// <summary>How a graphic is drawn; Resources.Load gives a blank one.</summary>
	public sealed class Material : Object { }
}
