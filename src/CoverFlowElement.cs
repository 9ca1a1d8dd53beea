using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// A strip of elements that slides sideways and tells its delegate which one is at the
	/// centre. Nothing is drawn here: the offset is the index of the centre element.
	/// </summary>
	public class CoverFlowElement : MonoBehaviour
	{
		private CCoverFlowDelegate mDelegate;
		private CoverFlowInfo mInfo;
		private List<CoverFlowItem> mItems = new List<CoverFlowItem>();
		private float mOffset;

		public void Initialize()
		{
			mOffset = 0f;
		}

		public void SetDelegate(CCoverFlowDelegate inDelegate)
		{
			mDelegate = inDelegate;
		}

		public CRect GetFrame()
		{
			RectTransform rectTransform = GetComponent<RectTransform>();
			return CGeometry.CRectMake(0f, 0f, rectTransform.rect.width, rectTransform.rect.height);
		}

		/// <summary>
		/// Destroys the elements made for the previous list.
		/// </summary>
		public void ResetCoverFlow()
		{
			foreach (CoverFlowItem item in mItems)
			{
				Destroy(item.gameObject);
			}
			mItems.Clear();
		}

		public void InitializeAndCreateCoverFlowElements(CoverFlowInfo inInfo, List<CoverFlowItem> inItems)
		{
			mInfo = inInfo;
			mItems = inItems;
			foreach (CoverFlowItem item in mItems)
			{
				item.transform.SetParent(transform, false);
			}
		}

		public float GetOffset()
		{
			return mOffset;
		}

		public void SetOffset(int inIndex)
		{
			mOffset = inIndex;
		}

		/// <summary>
		/// Slides to the offset; the slide ends at once and the delegate hears where it stopped.
		/// </summary>
		public void SetSlideAnimation()
		{
			if (mDelegate != null)
			{
				mDelegate.ReachedToIndex((int)mOffset);
			}
		}

		/// <summary>
		/// A swipe or a tap on an element: it moves to the centre and the delegate is told.
		/// </summary>
		public void MoveToIndex(int inIndex)
		{
			if (inIndex < 0 || inIndex >= mItems.Count || mDelegate == null)
			{
				return;
			}
			mDelegate.WillStartToMoveToIndex(inIndex);
			mOffset = inIndex;
			mDelegate.SelectedCoverFlowElementIndex(inIndex);
			mDelegate.ReachedToIndex(inIndex);
		}
	}
}
