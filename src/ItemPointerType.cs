namespace StarChef
{
	/// <summary>
	/// The pointer event a list item reports to its delegate.
	/// </summary>
	public enum ItemPointerType
	{
		eItemPointerTypeDown = 0,
		eItemPointerTypeUp,
		eItemPointerTypeClick,
		eItemPointerTypeExit,
	}
}
