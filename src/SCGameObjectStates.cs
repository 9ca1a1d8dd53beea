namespace StarChef
{
	/// <summary>
	/// The state a placed game object is in; a new object starts in state zero.
	/// </summary>
	public enum SCGameObjectStates
	{
		eSCGameObjectStateZero = 0
	}
}
