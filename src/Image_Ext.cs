using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Extensions on Image.
	/// </summary>
	public static class Image_Ext
	{
		/// <summary>
		/// A grey image is drawn faded, as for something that can't be used now.
		/// </summary>
		public static void SetGrayScale(this Image inImage, bool inGray = true)
		{
			Color aColor = inImage.color;
			aColor.a = inGray ? 0.5f : 1.0f;
			inImage.color = aColor;
		}

		public static void SetAlpha(this Image inImage, float inAlpha)
		{
			Color aColor = inImage.color;
			aColor.a = inAlpha;
			inImage.color = aColor;
		}
	}
}
