// Stand-in for the Unity engine: UnityEngine.UI components as state holders (texts, images, buttons, toggles);
// nothing is drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>Something shown on screen, in a colour.</summary>
	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public int fontSize { get; set; } = 14;
		public bool resizeTextForBestFit { get; set; }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public struct SpriteState
	{
		public Sprite pressedSprite;
	}

	/// <summary>A control that can be interacted with.</summary>
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		public SpriteState spriteState { get; set; }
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

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}
}
