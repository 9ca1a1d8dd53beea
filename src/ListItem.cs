using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A row of a list: the list's rows know their index in it.
	/// </summary>
	public class ListItem : MonoBehaviour
	{
		protected int mItemIndex;
	}
}
