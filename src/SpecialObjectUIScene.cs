namespace StarChef
{
	/// <summary>
	/// The dialog of a special object on the map (dialog 17003). The out-of-currency dialog closes
	/// it before it opens the store.
	/// </summary>
	public class SpecialObjectUIScene : DialogScene
	{
	}
}
