// Stand-in for the Unity engine: UnityEngine.UI components as state holders (texts, images, buttons, toggles);
// nothing is drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
}

namespace UnityEngine.UI
{
	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	/// <summary>Lays its children out in cells; the sizes are kept as state.</summary>
	public class GridLayoutGroup : UIBehaviour
	{
		public RectOffset padding { get; set; } = new RectOffset();
		public TextAnchor childAlignment { get; set; }
		public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
		public Vector2 spacing { get; set; }
	}

	public class ContentSizeFitter : UIBehaviour
	{
		public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }
		public FitMode horizontalFit { get; set; }
	}

	/// <summary>An outline drawn around a graphic.</summary>
	public class Outline : UIBehaviour { }

	/// <summary>Something shown on screen, in a colour.</summary>
	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public virtual Material material { get; set; }
		public bool raycastTarget { get; set; } = true;
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { Color c = color; c.a = alpha; color = c; }
		/// <summary>A UI element always has a RectTransform; a plain one is replaced on first use.</summary>
		public RectTransform rectTransform { get { return (RectTransform)gameObject.AddComponent(typeof(RectTransform)); } }
	}

	public class Text : Graphic
	{
		string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public int fontSize { get; set; } = 14;
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMaxSize { get; set; } = 40;
		public int resizeTextMinSize { get; set; } = 10;
		public TextAnchor alignment { get; set; }
	}

	public class Image : Graphic
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
		public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
		public Type type { get; set; }
		public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
		public int fillOrigin { get; set; }
		float m_FillAmount = 1f;
		public Sprite sprite { get; set; }
		public bool preserveAspect { get; set; }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp(value, 0f, 1f); } }
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite;
		public Sprite pressedSprite;
		public Sprite disabledSprite;
	}

	/// <summary>A control that can be interacted with.</summary>
	public class Selectable : UIBehaviour
	{
		public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }

		public bool interactable { get; set; } = true;
		public bool IsInteractable() { return interactable; }
		public SpriteState spriteState { get; set; }
		public Transition transition { get; set; } = Transition.ColorTint;
	}

	public class Button : Selectable
	{
		public UnityEvent onClick { get; } = new UnityEvent();
		/// <summary>A click reaches the listeners only while the button is active and interactable.</summary>
		void Press()
		{
			if(!IsActive() || !interactable) return;
			onClick.Invoke();
		}
	}

	/// <summary>A switch; a change of isOn is reported to onValueChanged.</summary>
	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }

		bool m_IsOn;
		public ToggleEvent onValueChanged { get; } = new ToggleEvent();
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if(m_IsOn == value) return;
				m_IsOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	/// <summary>A scrolling view; its items are the children of content.</summary>
	public class ScrollRect : UIBehaviour
	{
		public class ScrollRectEvent : UnityEvent<Vector2> { }
		Vector2 m_Normalized = new Vector2(0f, 1f);
		public RectTransform content;
		public bool horizontal { get; set; } = true;
		public Vector2 velocity { get; set; }
		public ScrollRectEvent onValueChanged { get; } = new ScrollRectEvent();
		/// <summary>Where the view stands across the content, 0 to 1; a change is reported to onValueChanged.</summary>
		public float horizontalNormalizedPosition
		{
			get { return m_Normalized.x; }
			set
			{
				Vector2 v = new Vector2(Mathf.Clamp(value, 0f, 1f), m_Normalized.y);
				if(v.x == m_Normalized.x) return;
				m_Normalized = v;
				onValueChanged.Invoke(v);
			}
		}
		/// <summary>Where the view stands down the content, 1 (top) to 0; a change is reported to onValueChanged.</summary>
		public float verticalNormalizedPosition
		{
			get { return m_Normalized.y; }
			set
			{
				Vector2 v = new Vector2(m_Normalized.x, Mathf.Clamp(value, 0f, 1f));
				if(v.y == m_Normalized.y) return;
				m_Normalized = v;
				onValueChanged.Invoke(v);
			}
		}
	}
}
