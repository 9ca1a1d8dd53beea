namespace StarChef
{
	/// <summary>
	/// Numbers of the tutorial steps the screens wait for.
	/// </summary>
	public static class TutorialNo
	{
		public const uint TUTORIAL_NO_213 = 213;
	}
}
