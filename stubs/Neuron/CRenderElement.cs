// Stand-in for the maker's Neuron framework: an element of its renderer (a component) with a scale, a skew and
// running animations. Nothing is drawn: an added scale animation takes its end scale at once; each frame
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
	}
}
