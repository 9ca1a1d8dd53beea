namespace StarChef
{
	/// <summary>
	/// A general setting's value: off, or a way to show it.
	/// </summary>
	public enum SCGeneralSettingsValType
	{
		SC_GENERAL_SETTINGS_VAL_DISABLED = 0,
	}
}
