using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A carousel of items side by side: the item at the offset is in the centre, larger and lower;
	/// the items beyond the visible count on each side are hidden. Sliding to an item centres it and
	/// tells the delegate which one was reached; while inactive it ignores slides. Items move at
	/// once, as nothing is drawn.
	/// </summary>
	public class CoverFlowElement : MonoBehaviour
	{
		private CCoverFlowDelegate mDelegate;
		private CoverFlowInfo mInfo;
		private List<CoverFlowItem> mItems = new List<CoverFlowItem>();
		private float mOffset;
		private bool mIsActive = true;

		public void Initialize()
		{
			mOffset = 0f;
			mIsActive = true;
		}

		public void SetDelegate(CCoverFlowDelegate inDelegate)
		{
			mDelegate = inDelegate;
		}

		/// <summary>
		/// The carousel's place and size on screen.
		/// </summary>
		public CRect GetFrame()
		{
			RectTransform aTransform = (RectTransform)gameObject.AddComponent(typeof(RectTransform));
			return CGeometry.CRectMake(aTransform.localPosition.x, aTransform.localPosition.y, aTransform.sizeDelta.x, aTransform.sizeDelta.y);
		}

		public void InitializeCoverFlowElement(CoverFlowInfo inInfo)
		{
			mInfo = inInfo;
		}

		/// <summary>
		/// The carousel holds inItems instead of its items, laid out around the offset.
		/// </summary>
		public void CreateCoverFlow(List<CoverFlowItem> inItems)
		{
			foreach (CoverFlowItem aItem in mItems)
			{
				if (aItem != null)
				{
					Destroy(aItem.gameObject);
				}
			}
			mItems = new List<CoverFlowItem>(inItems);
			foreach (CoverFlowItem aItem in mItems)
			{
				aItem.transform.SetParent(transform, false);
			}
			LayoutItems();
		}

		/// <summary>
		/// The carousel holds inItems, laid out by inInfo from the first.
		/// </summary>
		public void InitializeAndCreateCoverFlowElements(CoverFlowInfo inInfo, List<CoverFlowItem> inItems)
		{
			mOffset = 0f;
			InitializeCoverFlowElement(inInfo);
			CreateCoverFlow(inItems);
		}

		public float GetOffset()
		{
			return mOffset;
		}

		/// <summary>
		/// Brings the item at inOffset (kept within the items) to the centre.
		/// </summary>
		public void SetOffset(float inOffset)
		{
			mOffset = Math.Max(0f, Math.Min(inOffset, mItems.Count - 1));
			LayoutItems();
		}

		/// <summary>
		/// The carousel comes to rest on the nearest item.
		/// </summary>
		public void SetSlideAnimation()
		{
			CoverFlowSlideToIndex((int)Math.Round(mOffset), 1);
		}

		/// <summary>
		/// Centres the item inIndex (inSpeed: items a step) and tells the delegate; ignored while
		/// inactive or out of range.
		/// </summary>
		public void CoverFlowSlideToIndex(int inIndex, int inSpeed)
		{
			if (!mIsActive || inIndex < 0 || inIndex >= mItems.Count)
			{
				return;
			}
			if (mDelegate != null)
			{
				mDelegate.WillStartToMoveToIndex(inIndex);
			}
			SetOffset(inIndex);
			if (mDelegate != null)
			{
				mDelegate.ReachedToIndex(inIndex);
				mDelegate.SelectedCoverFlowElementIndex(inIndex);
			}
		}

		public void ResetCoverFlow()
		{
			CreateCoverFlow(new List<CoverFlowItem>());
			mOffset = 0f;
		}

		public bool GetIsCoverFlowAnimating()
		{
			return false;
		}

		public void SetActiveState(bool inState)
		{
			mIsActive = inState;
		}

		private void LayoutItems()
		{
			for (int i = 0; i < mItems.Count; i++)
			{
				float aDistance = i - mOffset;
				bool aIsCentred = Math.Abs(aDistance) < 0.5f;
				mItems[i].gameObject.SetActive(Math.Abs(aDistance) <= mInfo.visibleCountOfElementInOneEnd);
				mItems[i].transform.localPosition = new Vector3(aDistance * mInfo.gapBetweenElement, aIsCentred ? mInfo.elementYDisplacementValue : 0f);
				float aScale = aIsCentred ? mInfo.elementScaleValue : 1f;
				mItems[i].transform.localScale = new Vector3(aScale, aScale, 1f);
			}
		}
	}
}
