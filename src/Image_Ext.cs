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
			inImage.SetAlpha(inGray ? 0.5f : 1.0f);
		}
	}
}
