namespace StarChef
{
	/// <summary>
	/// How an animation plays: once to its end, or in a loop.
	/// </summary>
	public enum PlayBackType
	{
		kPlayBackType_ToEnd = 0,
		kPlayBackType_Loop
	}
}
