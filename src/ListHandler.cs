using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A list on a scroll view: Reload takes the old items off the view's content and puts the
	/// delegate's items on it, row by row. A list of one row scrolls across, any other down.
	/// </summary>
	public class ListHandler : MonoBehaviour
	{
		private List<GameObject> mItems = new List<GameObject>();

		public ListDelegate ListDelegate { get; set; }

		/// <summary>
		/// The rows and columns of the last Reload.
		/// </summary>
		public Vector2 ItemOrder { get; private set; }

		/// <summary>
		/// The item at row x, column y; null for an empty cell.
		/// </summary>
		public GameObject GetObjectAtIndex(int inX, int inY)
		{
			int aIndex = inX * (int)ItemOrder.y + inY;
			return (aIndex >= 0 && aIndex < mItems.Count) ? mItems[aIndex] : null;
		}

		/// <summary>
		/// How far along the list, 0 to 1, the item at inIndex (its row, or its column in a list of
		/// one row) stands.
		/// </summary>
		public float GetPanPercent(int inIndex)
		{
			int aCount = (ItemOrder.x == 1) ? (int)ItemOrder.y : (int)ItemOrder.x;
			return (aCount > 1) ? Mathf.Clamp((float)inIndex / (aCount - 1), 0f, 1f) : 0f;
		}

		/// <summary>
		/// Scrolls the list to inPercent of its length (over a moment when inAnimate); inOnComplete
		/// runs once there.
		/// </summary>
		public void PanContentsBy(float inPercent, bool inAnimate, Action inOnComplete)
		{
			ScrollRect aScrollRect = GetComponent<ScrollRect>();
			bool aAcross = (ItemOrder.x == 1);
			float aFrom = aAcross ? aScrollRect.horizontalNormalizedPosition : 1f - aScrollRect.verticalNormalizedPosition;
			LeanTween.value(gameObject, aFrom, inPercent, inAnimate ? 0.5f : 0f).setOnUpdate((float inValue) => {
				if(aAcross)
				{
					aScrollRect.horizontalNormalizedPosition = inValue;
				}
				else
				{
					aScrollRect.verticalNormalizedPosition = 1f - inValue;
				}
			}).setOnComplete(() => {
				if(inOnComplete != null)
				{
					inOnComplete();
				}
			});
		}
		// Whether the list fills itself when it starts; the screen calls Reload otherwise.
		public bool autoload;

		public void Reload()
		{
			Transform aContent = GetComponent<ScrollRect>().content;
			foreach(Transform aItem in aContent.gameObject.GetComponentsInChildren<Transform>())
			{
				if(aItem.parent == aContent)
				{
					aItem.SetParent(null, false);
					Destroy(aItem.gameObject);
				}
			}
			mItems.Clear();
			Vector2 aOrder = ListDelegate.ListItemOrder(gameObject);
			ItemOrder = aOrder;
			for(int x = 0; x < (int)aOrder.x; x++)
			{
				for(int y = 0; y < (int)aOrder.y; y++)
				{
					GameObject aItem = ListDelegate.ListItemAtIndex(gameObject, x, y);
					mItems.Add(aItem);
					if(aItem != null)
					{
						aContent.gameObject.AddChild(aItem);
					}
				}
			}
		}

		private bool mCanScroll;

		public bool CanScroll()
		{
			return mCanScroll;
		}

		public void SetCanScroll(bool inCanScroll)
		{
			mCanScroll = inCanScroll;
			GetComponent<ScrollRect>().enabled = inCanScroll;
		}

		/// <summary>
		/// Takes every item off the list.
		/// </summary>
		public void RemoveAllChilds()
		{
			GetComponent<ScrollRect>().content.gameObject.RemoveAllChilds();
			mItems.Clear();
		}
	}
}
