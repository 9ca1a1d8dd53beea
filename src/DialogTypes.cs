namespace StarChef
{
	/// <summary>
	/// The kind of a dialog as SceneHandler takes it (ST: a standard dialog).
	/// </summary>
	public enum DialogTypes
	{
		ST = 90,
	}
}
