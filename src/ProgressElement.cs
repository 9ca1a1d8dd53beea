using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A progress bar: its fill image shows a share from 0 to 1, moving there over a moment when
	/// the fill is animated.
	/// </summary>
	public class ProgressElement : MonoBehaviour
	{
		public Image m_FillImage;

		private bool mIsAnimatedFill = false;

		public void SetAnimatedFill(bool inAnimated)
		{
			mIsAnimatedFill = inAnimated;
		}

		public void SetProgress(float inProgress)
		{
			if (mIsAnimatedFill)
			{
				LeanTween.value(gameObject, m_FillImage.fillAmount, inProgress, 0.5f).setOnUpdate((float inValue) => { m_FillImage.fillAmount = inValue; });
			}
			else
			{
				m_FillImage.fillAmount = inProgress;
			}
		}
	}
}
