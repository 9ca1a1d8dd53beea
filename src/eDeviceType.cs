namespace StarChef
{
	/// <summary>
	/// The device's form, by screen size; a pad reads the pad text file.
	/// </summary>
	public enum eDeviceType
	{
		PHONE,
		PAD,
	}
}
