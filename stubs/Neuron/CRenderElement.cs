// Stand-in for the maker's Neuron framework: an element of its renderer (a component) with a scale, a skew,
// running animations, a tag, visibility and tagged children. Nothing is drawn: an added scale animation takes its end scale at once; each frame
// begins its component update with the m_UpdateComponentBegin event.
using System.Collections.Generic;

namespace Neuron
{
	public class CRenderElement : UnityEngine.MonoBehaviour
	{
		public CPoint m_ScaleValue = new CPoint(1f, 1f);

		public CPoint m_SkewValue = new CPoint(0f, 0f);

		public event CSelector m_UpdateComponentBegin;

		public List<CScaleAnimation> mAnimations = new List<CScaleAnimation>();

		public object mInfo;

		public object GetInfo()
		{
			return mInfo;
		}

		public void SetInfo(object inInfo)
		{
			mInfo = inInfo;
		}

		public CPoint GetScaleValue()
		{
			return m_ScaleValue;
		}

		public void AddAnimation(CScaleAnimation inAnimation)
		{
			mAnimations.Add(inAnimation);
			m_ScaleValue = new CPoint(m_ScaleValue.x * inAnimation.mEndValue.x, m_ScaleValue.y * inAnimation.mEndValue.y);
		}

		void Update()
		{
			if (m_UpdateComponentBegin != null)
			{
				m_UpdateComponentBegin();
			}
		}

		public void RemoveAnimationWithTag(int inTag)
		{
			mAnimations.RemoveAll(aAnim => aAnim.mTag == inTag);
		}

		public int mTag;

		public bool mIsVisible = true;

		public List<CRenderElement> mChildren = new List<CRenderElement>();

		/// <summary>
		/// The child element with the tag. The entity's art is not here: a tag asked for the
		/// first time gets a hidden child, as the art would hold it.
		/// </summary>
		public CRenderElement ChildWithTag(int inTag)
		{
			CRenderElement aChild = mChildren.Find(aElement => aElement.mTag == inTag);
			if (aChild == null)
			{
				aChild = new CRenderElement { mTag = inTag, mIsVisible = false };
				mChildren.Add(aChild);
			}
			return aChild;
		}

		public bool IsVisible()
		{
			return mIsVisible;
		}

		public void SetIsVisible(bool inIsVisible)
		{
			mIsVisible = inIsVisible;
		}

		public CRect mFrame;

		public string mName;

		public void SetFrame(CRect inFrame)
		{
			mFrame = inFrame;
		}

		public void SetTextureSizeToTex(bool inToTexture)
		{
		}

		public void SetName(string inName)
		{
			mName = inName;
		}

		public void SetColor(CColor inColor)
		{
		}

		public void RemoveAllChilds()
		{
		}

		public void Release()
		{
			mAnimations.Clear();
		}
	}
}
