using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// A carousel of elements, one at the centre (the offset). Sliding to an element centres it and
	/// tells the delegate which one was reached; while inactive it ignores slides.
	/// </summary>
	public class CCoverFlow : MonoBehaviour
	{
		private CCoverFlowDelegate mDelegate;

		private CoverFlowInfo mInfo;

		private List<CoverFlowItem> mElements = new List<CoverFlowItem>();

		private int mOffset;

		private bool mIsActive = true;

		public void Initialize()
		{
			mOffset = 0;
			mIsActive = true;
		}

		public void SetDelegate(CCoverFlowDelegate inDelegate)
		{
			mDelegate = inDelegate;
		}

		public CRect GetFrame()
		{
			Rect aRect = gameObject.GetComponent<RectTransform>().rect;
			return CGeometry.CRectMake(aRect.x, aRect.y, aRect.width, aRect.height);
		}

		public void InitializeCoverFlowElement(CoverFlowInfo inInfo)
		{
			mInfo = inInfo;
		}

		/// <summary>
		/// Takes the elements in place of the old ones, each at its gap from the centre one.
		/// </summary>
		public void CreateCoverFlow(List<CoverFlowItem> inElements)
		{
			foreach (CoverFlowItem aOld in mElements)
			{
				if (aOld != null)
				{
					Destroy(aOld.gameObject);
				}
			}
			mElements = inElements;
			foreach (CoverFlowItem aItem in mElements)
			{
				aItem.transform.SetParent(transform, false);
			}
			PlaceElements();
		}

		private void PlaceElements()
		{
			for (int i = 0; i < mElements.Count; i++)
			{
				int aDistance = i - mOffset;
				mElements[i].transform.localPosition = new Vector3(aDistance * mInfo.gapBetweenElement, (aDistance == 0) ? mInfo.elementYDisplacementValue : 0f, 0f);
				mElements[i].gameObject.SetActive(System.Math.Abs(aDistance) <= mInfo.visibleCountOfElementInOneEnd);
			}
		}

		public int GetOffset()
		{
			return mOffset;
		}

		public void SetOffset(int inOffset)
		{
			mOffset = inOffset;
		}

		public void SetOffset(uint inOffset)
		{
			mOffset = (int)inOffset;
		}

		/// <summary>
		/// Slides to the offset: the elements move into place and the delegate hears of the centre one.
		/// </summary>
		public void SetSlideAnimation()
		{
			CoverFlowSlideToIndex(mOffset, 1);
		}

		/// <summary>
		/// Centres the element inIndex (inSpeed: elements a step); ignored while inactive or out of
		/// range.
		/// </summary>
		public void CoverFlowSlideToIndex(int inIndex, int inSpeed)
		{
			if (!mIsActive || inIndex < 0 || inIndex >= mInfo.numberOfElements)
			{
				return;
			}
			if (mDelegate != null)
			{
				mDelegate.WillStartToMoveToIndex(inIndex);
			}
			mOffset = inIndex;
			PlaceElements();
			if (mDelegate != null)
			{
				mDelegate.ReachedToIndex(inIndex);
				mDelegate.SelectedCoverFlowElementIndex(inIndex);
			}
		}

		/// <summary>
		/// Elements move at once: a slide has always ended.
		/// </summary>
		public bool GetIsCoverFlowAnimating()
		{
			return false;
		}

		public void SetActiveState(bool inState)
		{
			mIsActive = inState;
		}
	}
}
