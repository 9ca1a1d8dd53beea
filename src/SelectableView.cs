using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A view that carries a piece of data (itemData) and reports presses to its delegate.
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

		public void SetDelegate(SelectableViewDelegate inDelegate)
		{
			mDelegate = inDelegate;
		}
	}
}
