// Stand-in for the Unity engine: art and sound assets as blank placeholders, and the Inspector attributes.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }
	public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
	public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
	public sealed class SpaceAttribute : PropertyAttribute { public readonly float height; public SpaceAttribute() { height = 8f; } public SpaceAttribute(float height) { this.height = height; } }
	public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
	public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
	public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
	[AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

	/// <summary>Adding a component first adds the components it names.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	/// <summary>A texture that keeps its pixels in memory; nothing is drawn.</summary>
	public sealed class Texture2D : Texture
	{
		Color[] m_Pixels;
		byte[] m_Encoded;
		public TextureFormat format { get; private set; }
		Texture2D() : this(4, 4) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width; this.height = height; format = textureFormat;
			m_Pixels = new Color[Math.Max(0, width * height)];
		}
		public Color GetPixel(int x, int y) { return m_Pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color color) { if(x >= 0 && y >= 0 && x < width && y < height) m_Pixels[y * width + x] = color; }
		public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
		public void SetPixels(Color[] colors) { if(colors.Length == m_Pixels.Length) m_Pixels = (Color[])colors.Clone(); }
		public void Apply() { m_Encoded = null; }
		public void Apply(bool updateMipmaps) { Apply(); }
		public bool Resize(int w, int h) { width = w; height = h; m_Pixels = new Color[w * h]; return true; }
		/// <summary>Keeps the image bytes; the size is read from a PNG header when there is one.</summary>
		public bool LoadImage(byte[] data)
		{
			if(data == null || data.Length == 0) return false;
			m_Encoded = (byte[])data.Clone();
			if(data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			return true;
		}
		public byte[] EncodeToPNG() { return m_Encoded == null ? new byte[0] : (byte[])m_Encoded.Clone(); }
		public static Texture2D whiteTexture { get { Texture2D t = new Texture2D(4, 4); for(int i = 0; i < 16; i++) t.m_Pixels[i] = Color.white; return t; } }
		public static Texture2D blackTexture { get { Texture2D t = new Texture2D(4, 4); for(int i = 0; i < 16; i++) t.m_Pixels[i] = Color.black; return t; } }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public Rect textureRect { get { return rect; } }
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0f)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = new Sprite();
			s.texture = texture; s.rect = rect; s.pivot = pivot;
			s.name = texture == null ? "" : texture.name;
			return s;
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		Material() : this(Shader.Find("Standard")) { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name; }
	}

	public sealed class AudioClip : Object
	{
		public float length { get; set; }
	}

	public sealed class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
	}

	public class TextAsset : Object
	{
		public string text { get; set; } = "";
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
		public override string ToString() { return text; }
	}
}
