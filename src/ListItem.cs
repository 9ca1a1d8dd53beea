using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A row of a list: the list's rows know their index in it.
	/// </summary>
	public class ListItem : MonoBehaviour
	{
		protected int mItemIndex;

		/// <summary>
		/// Gets the row's index when the row is tapped.
		/// </summary>
		public Neuron.CSelectorWithParam mTapDelegate;

		public void OnItemTapped()
		{
			if (mTapDelegate != null)
			{
				mTapDelegate(mItemIndex);
			}
		}
	}
}
