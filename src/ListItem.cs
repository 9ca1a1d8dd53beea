using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A row of a list dialog: it knows its index in the list.
	/// </summary>
	public class ListItem : MonoBehaviour
	{
		protected int mItemIndex;

		/// <summary>
		/// The row was tapped: the list that holds it hears of its index.
		/// </summary>
		protected void OnItemTapped()
		{
			if (transform.parent != null)
			{
				transform.parent.gameObject.SendMessage("OnListItemTapped", mItemIndex, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
