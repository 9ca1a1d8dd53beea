using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// One element of a cover flow: its image, its new badge, its frame and its tint.
	/// </summary>
	public class CoverFlowItem : MonoBehaviour
	{
		public Image mItemImage;
		public Text mNewText;

		public void SetFrame(CRect inFrame)
		{
			RectTransform aRect = gameObject.GetComponent<RectTransform>();
			aRect.localPosition = new Vector3(inFrame.origin.x, inFrame.origin.y, 0f);
			aRect.sizeDelta = new Vector2(inFrame.size.width, inFrame.size.height);
		}

		public void SetColor(CColor inColor)
		{
			gameObject.SetColor(inColor);
		}
	}
}
