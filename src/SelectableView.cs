using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A view the player can pick (a menu row, a fill display): it holds the item it shows and, when
	/// tapped, reports that item to its delegate.
	/// </summary>
	public class SelectableView : MonoBehaviour
	{
		protected SelectableViewDelegate mDelegate;

		protected object mItemData;

		public object itemData
		{
			get { return mItemData; }
			set { mItemData = value; }
		}

		public virtual void Awake()
		{
		}

		public void SetDelegate(SelectableViewDelegate inDelegate)
		{
			mDelegate = inDelegate;
		}

		/// <summary>
		/// The view's button: its item goes to the delegate.
		/// </summary>
		public void OnSelected()
		{
			if (mDelegate != null)
			{
				mDelegate.SelectedObject(this, itemData);
			}
		}
	}
}
