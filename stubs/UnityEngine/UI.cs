// Stand-in for the Unity engine: UnityEngine.UI components as state holders (texts, images, buttons, toggles,
// scroll views, input fields, layout groups); nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
	public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public bool overrideSorting { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public Camera worldCamera { get; set; }
		public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; }
		public Color backgroundColor { get; set; }
		public float depth { get; set; }
	}
}

namespace UnityEngine.UI
{
	/// <summary>Something shown on screen: a colour and a material.</summary>
	public abstract class Graphic : UIBehaviour
	{
		Color m_Color = Color.white;
		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public virtual Material material { get; set; }
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { Color c = m_Color; c.a = alpha; m_Color = c; }
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { m_Color = targetColor; }
	}

	public abstract class MaskableGraphic : Graphic
	{
		public bool maskable { get; set; } = true;
	}

	public class Text : MaskableGraphic
	{
		string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool supportRichText { get; set; } = true;
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMinSize { get; set; } = 10;
		public int resizeTextMaxSize { get; set; } = 40;
		public float lineSpacing { get; set; } = 1f;
		public HorizontalWrapMode horizontalOverflow { get; set; }
		public VerticalWrapMode verticalOverflow { get; set; }
		/// <summary>A rough measure: about half the font size per character.</summary>
		public float preferredWidth { get { return m_Text.Length * fontSize * 0.5f; } }
		public float preferredHeight { get { return (m_Text.Split('\n').Length) * fontSize * lineSpacing; } }
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
		public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
		public enum OriginHorizontal { Left = 0, Right = 1 }
		public enum OriginVertical { Bottom = 0, Top = 1 }
		public enum Origin360 { Bottom = 0, Right = 1, Top = 2, Left = 3 }
		float m_FillAmount = 1f;
		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get { return m_Override ?? sprite; } set { m_Override = value; } }
		Sprite m_Override;
		public Type type { get; set; }
		public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
		public int fillOrigin { get; set; }
		public bool fillClockwise { get; set; } = true;
		public bool fillCenter { get; set; } = true;
		public bool preserveAspect { get; set; }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
		public Texture mainTexture { get { return sprite == null ? null : sprite.texture; } }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
		public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
	}

	public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }

	[Serializable]
	public struct ColorBlock
	{
		public Color normalColor, highlightedColor, pressedColor, disabledColor;
		public float colorMultiplier, fadeDuration;
		public static ColorBlock defaultColorBlock
		{
			get { return new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = new Color(0.78f, 0.78f, 0.78f, 1f), disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f), colorMultiplier = 1f, fadeDuration = 0.1f }; }
		}
	}

	[Serializable]
	public struct SpriteState
	{
		public Sprite highlightedSprite, pressedSprite, disabledSprite;
	}

	/// <summary>A control that can be interacted with; it is interactable when it and its canvas groups allow it.</summary>
	public class Selectable : UIBehaviour
	{
		bool m_Interactable = true;
		public Graphic targetGraphic;
		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public Transition transition { get; set; } = Transition.ColorTint;
		public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
		public SpriteState spriteState { get; set; }
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
		public virtual bool IsInteractable()
		{
			if(!m_Interactable) return false;
			foreach(CanvasGroup g in GetComponentsInParent<CanvasGroup>())
			{
				if(!g.enabled) continue;
				if(!g.interactable) return false;
				if(g.ignoreParentGroups) break;
			}
			return true;
		}
		public virtual void Select() { if(EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject); }
	}

	public class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
		/// <summary>A click reaches the listeners only while the button is active and interactable.</summary>
		void Press()
		{
			if(!IsActive() || !IsInteractable()) return;
			m_OnClick.Invoke();
		}
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if(eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
			Press();
		}
		public virtual void OnSubmit(BaseEventData eventData) { Press(); }
	}

	public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
	{
		public enum ToggleTransition { None = 0, Fade = 1 }
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }
		bool m_IsOn;
		ToggleGroup m_Group;
		public Graphic graphic;
		public ToggleTransition toggleTransition { get; set; } = ToggleTransition.Fade;
		public ToggleEvent onValueChanged = new ToggleEvent();
		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				if(m_Group != null) m_Group.UnregisterToggle(this);
				m_Group = value;
				if(m_Group != null) { m_Group.RegisterToggle(this); if(m_IsOn) m_Group.NotifyToggleOn(this); }
			}
		}
		/// <summary>Setting it fires onValueChanged when it changes; turning one on turns its group's others off.</summary>
		public bool isOn { get { return m_IsOn; } set { Set(value, true); } }
		void Set(bool value, bool sendCallback)
		{
			if(m_IsOn == value) return;
			if(m_Group != null && !value && m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff && m_Group.IsOnlyOn(this)) return;
			m_IsOn = value;
			if(m_Group != null && value) m_Group.NotifyToggleOn(this);
			if(graphic != null) graphic.CrossFadeAlpha(value ? 1f : 0f, 0f, true);
			if(sendCallback) onValueChanged.Invoke(m_IsOn);
		}
		void InternalToggle()
		{
			if(!IsActive() || !IsInteractable()) return;
			isOn = !isOn;
		}
		public virtual void OnPointerClick(PointerEventData eventData) { InternalToggle(); }
		public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
	}

	public class ToggleGroup : UIBehaviour
	{
		readonly System.Collections.Generic.List<Toggle> m_Toggles = new System.Collections.Generic.List<Toggle>();
		public bool allowSwitchOff { get; set; }
		internal void RegisterToggle(Toggle t) { if(!m_Toggles.Contains(t)) m_Toggles.Add(t); }
		internal void UnregisterToggle(Toggle t) { m_Toggles.Remove(t); }
		public void NotifyToggleOn(Toggle toggle) { foreach(Toggle t in m_Toggles.ToArray()) if(t != toggle) t.isOn = false; }
		public bool AnyTogglesOn() { return m_Toggles.Exists(t => t.isOn); }
		internal bool IsOnlyOn(Toggle toggle) { return m_Toggles.TrueForAll(t => t == toggle || !t.isOn); }
		public void SetAllTogglesOff() { bool keep = allowSwitchOff; allowSwitchOff = true; foreach(Toggle t in m_Toggles.ToArray()) t.isOn = false; allowSwitchOff = keep; }
		public System.Collections.Generic.IEnumerable<Toggle> ActiveToggles() { return m_Toggles.FindAll(t => t.isOn); }
	}

	public class Scrollbar : Selectable
	{
		[Serializable] public class ScrollEvent : UnityEvent<float> { }
		float m_Value;
		public ScrollEvent onValueChanged = new ScrollEvent();
		public float size { get; set; } = 0.2f;
		public int numberOfSteps { get; set; }
		public float value { get { return m_Value; } set { float v = Mathf.Clamp01(value); if(v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); } }
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }
		float m_Value;
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1f;
		public bool wholeNumbers { get; set; }
		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if(wholeNumbers) v = Mathf.Round(v);
				if(v == m_Value) return;
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}
		public float normalizedValue { get { return Mathf.InverseLerp(minValue, maxValue, m_Value); } set { this.value = Mathf.Lerp(minValue, maxValue, value); } }
	}

	/// <summary>A scroll view: the content is moved through normalizedPosition; positions are kept as state.</summary>
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
	{
		public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
		public enum ScrollbarVisibility { Permanent = 0, AutoHide = 1, AutoHideAndExpandViewport = 2 }
		[Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
		Vector2 m_Normalized = new Vector2(0f, 1f);
		public RectTransform content;
		public RectTransform viewport;
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public MovementType movementType { get; set; } = MovementType.Elastic;
		public float elasticity { get; set; } = 0.1f;
		public bool inertia { get; set; } = true;
		public float decelerationRate { get; set; } = 0.135f;
		public float scrollSensitivity { get; set; } = 1f;
		public Vector2 velocity { get; set; }
		public Scrollbar horizontalScrollbar { get; set; }
		public Scrollbar verticalScrollbar { get; set; }
		public ScrollRectEvent onValueChanged = new ScrollRectEvent();
		public Vector2 normalizedPosition
		{
			get { return m_Normalized; }
			set
			{
				Vector2 v = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
				if(v == m_Normalized) return;
				m_Normalized = v;
				onValueChanged.Invoke(v);
			}
		}
		public float horizontalNormalizedPosition { get { return m_Normalized.x; } set { normalizedPosition = new Vector2(value, m_Normalized.y); } }
		public float verticalNormalizedPosition { get { return m_Normalized.y; } set { normalizedPosition = new Vector2(m_Normalized.x, value); } }
		public void StopMovement() { velocity = Vector2.zero; }
		public bool dragging { get; private set; }
		public virtual void OnBeginDrag(PointerEventData eventData) { StopMovement(); dragging = true; }
		public virtual void OnDrag(PointerEventData eventData)
		{
			if(content == null) return;
			Vector2 d = eventData.delta;
			content.anchoredPosition += new Vector2(horizontal ? d.x : 0f, vertical ? d.y : 0f);
		}
		public virtual void OnEndDrag(PointerEventData eventData) { dragging = false; }
		public virtual void OnScroll(PointerEventData eventData) { OnDrag(eventData); }
	}

	/// <summary>A text entry: text is kept to characterLimit, onValueChanged on each change, onEndEdit when editing ends.</summary>
	public class InputField : Selectable, ISubmitHandler
	{
		public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
		public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
		public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
		[Serializable] public class SubmitEvent : UnityEvent<string> { }
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		string m_Text = "";
		int m_CharacterLimit;
		bool m_Focused;
		public Text textComponent;
		public Graphic placeholder;
		public ContentType contentType { get; set; }
		public InputType inputType { get; set; }
		public LineType lineType { get; set; }
		public TouchScreenKeyboardType keyboardType { get; set; }
		public bool readOnly { get; set; }
		public bool shouldHideMobileInput { get; set; }
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public OnChangeEvent onValueChange { get { return onValueChanged; } }
		public SubmitEvent onEndEdit = new SubmitEvent();
		public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); text = m_Text; } }
		public bool isFocused { get { return m_Focused; } }
		public string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? "";
				if(m_CharacterLimit > 0 && v.Length > m_CharacterLimit) v = v.Substring(0, m_CharacterLimit);
				if(v == m_Text) return;
				m_Text = v;
				if(textComponent != null) textComponent.text = contentType == ContentType.Password || contentType == ContentType.Pin ? new string('*', v.Length) : v;
				onValueChanged.Invoke(v);
			}
		}
		public void ActivateInputField() { m_Focused = true; }
		public void DeactivateInputField()
		{
			if(!m_Focused) return;
			m_Focused = false;
			onEndEdit.Invoke(m_Text);
		}
		public virtual void OnSubmit(BaseEventData eventData) { DeactivateInputField(); }
	}

	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	[Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
		public int horizontal { get { return left + right; } }
		public int vertical { get { return top + bottom; } }
	}

	public interface ILayoutElement { }
	public interface ILayoutController { }

	public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutController
	{
		public RectOffset padding { get; set; } = new RectOffset();
		public TextAnchor childAlignment { get; set; }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
		public bool childForceExpandWidth { get; set; } = true;
		public bool childForceExpandHeight { get; set; } = true;
		public bool childControlWidth { get; set; } = true;
		public bool childControlHeight { get; set; } = true;
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	public class GridLayoutGroup : LayoutGroup
	{
		public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
		public enum Axis { Horizontal = 0, Vertical = 1 }
		public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }
		public Corner startCorner { get; set; }
		public Axis startAxis { get; set; }
		public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
		public Vector2 spacing { get; set; }
		public Constraint constraint { get; set; }
		public int constraintCount { get; set; } = 2;
	}

	public class ContentSizeFitter : UIBehaviour, ILayoutController
	{
		public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }
		public FitMode horizontalFit { get; set; }
		public FitMode verticalFit { get; set; }
	}

	public class LayoutElement : UIBehaviour, ILayoutElement
	{
		public bool ignoreLayout { get; set; }
		public float minWidth { get; set; } = -1f;
		public float minHeight { get; set; } = -1f;
		public float preferredWidth { get; set; } = -1f;
		public float preferredHeight { get; set; } = -1f;
		public float flexibleWidth { get; set; } = -1f;
		public float flexibleHeight { get; set; } = -1f;
	}

	public class Mask : UIBehaviour
	{
		public bool showMaskGraphic { get; set; } = true;
	}

	public class RectMask2D : UIBehaviour { }

	public abstract class BaseMeshEffect : UIBehaviour { }

	public class Shadow : BaseMeshEffect
	{
		public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
		public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
		public bool useGraphicAlpha { get; set; } = true;
	}

	public class Outline : Shadow { }

	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
		public ScaleMode uiScaleMode { get; set; }
		public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
		public float matchWidthOrHeight { get; set; }
	}
}
