using UnityEngine;
using UnityEngine.EventSystems;

namespace StarChef
{
	/// <summary>
	/// Placed on a list, it passes the list's drags on to its delegate.
	/// </summary>
	public class ListViewDragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		private ListViewDragDelegate mDelegate;

		public void SetDelegate(ListViewDragDelegate inDelegate)
		{
			mDelegate = inDelegate;
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			if(mDelegate != null)
			{
				mDelegate.OnBeginDrag();
			}
		}

		public void OnDrag(PointerEventData eventData)
		{
			if(mDelegate != null)
			{
				mDelegate.OnDrag();
			}
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			if(mDelegate != null)
			{
				mDelegate.OnEndDrag();
			}
		}
	}
}
