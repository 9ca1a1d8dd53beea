namespace StarChef
{
	public static class Constants
	{
		/// <summary>
		/// Buttons of the HUD's dialogs that a tutorial step can wait for.
		/// </summary>
		public enum SCUserInterfaceButton
		{
			OkSetTextButton,
			CancelSetTextButton,
		}
	}
}
