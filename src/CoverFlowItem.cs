using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// One element of a cover flow: its image, frame and background colour.
	/// </summary>
	public class CoverFlowItem : MonoBehaviour
	{
		public Image mItemImage;

		private CRect mFrame;

		public void SetFrame(CRect inFrame)
		{
			mFrame = inFrame;
		}

		public void SetColor(Color inColor)
		{
			Image image = GetComponent<Image>();
			image.color = inColor;
		}
	}
}
