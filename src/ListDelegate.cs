using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// What a ListHandler asks of the screen that fills it: how many rows and columns, and the item
	/// for each cell.
	/// </summary>
	public interface ListDelegate
	{
		/// <summary>
		/// x rows of y columns.
		/// </summary>
		Vector2 ListItemOrder(GameObject list);

		/// <summary>
		/// The item for row x, column y; null when the cell stays empty.
		/// </summary>
		GameObject ListItemAtIndex(GameObject list, int x, int y);
	}
}
