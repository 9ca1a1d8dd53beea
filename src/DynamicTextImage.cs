using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Draws a label's text as an image, for names in scripts the label's font lacks. Nothing is
	/// drawn here, so the label keeps its text.
	/// </summary>
	public class DynamicTextImage : MonoBehaviour
	{
		public static void AddDynamicTextImageToText(Text inText, int inLineCount, bool inFitToText)
		{
			if(inText.gameObject.GetComponent<DynamicTextImage>() == null)
			{
				inText.gameObject.AddComponent<DynamicTextImage>();
			}
		}
	}
}
