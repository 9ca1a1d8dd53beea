namespace StarChef
{
	/// <summary>
	/// Told by a ListViewDragHandler when a drag on the list begins, moves and ends.
	/// </summary>
	public interface ListViewDragDelegate
	{
		void OnBeginDrag();
		void OnDrag();
		void OnEndDrag();
	}
}
