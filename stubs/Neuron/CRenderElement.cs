// Stand-in for the maker's Neuron framework: an element of its renderer with a scale and running animations.
// Nothing is drawn: an added scale animation takes its end scale at once.
using System.Collections.Generic;

namespace Neuron
{
	public class CRenderElement
	{
		public CPoint mScale = new CPoint(1f, 1f);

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
			return mScale;
		}

		public void AddAnimation(CScaleAnimation inAnimation)
		{
			mAnimations.Add(inAnimation);
			mScale = new CPoint(mScale.x * inAnimation.mEndValue.x, mScale.y * inAnimation.mEndValue.y);
		}

		public void RemoveAnimationWithTag(int inTag)
		{
			mAnimations.RemoveAll(aAnim => aAnim.mTag == inTag);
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
