namespace StarChef
{
	/// <summary>
	/// The HUD's screens, as the tutorial knows their buttons.
	/// </summary>
	public enum DialogType
	{
		eSCUserInterfaceStore = 5220,
	}
}
