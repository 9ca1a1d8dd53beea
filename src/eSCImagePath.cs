namespace StarChef
{
	/// <summary>
	/// The image sizes of an item.
	/// </summary>
	public enum eSCImagePath
	{
		eSCImagePath_Small,
		eSCImagePath_Large
	}
}
