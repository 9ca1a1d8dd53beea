namespace StarChef
{
	/// <summary>
	/// A guide animation (a bounce or a pulse) playing on an element; its end reports this element.
	/// </summary>
	public class GuideAnimationElement : AnimationElement
	{
	}
}
