using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Helpers for the screens' images.
	/// </summary>
	public static class UIUtilities
	{
		/// <summary>
		/// inImage shows the picture of inImagePath from the inFolder textures; inOnLoaded gets its
		/// texture. inKeepSize keeps the image's size rather than the picture's.
		/// </summary>
		/// <summary>
		/// Fills inImage with the appliance's first image.
		/// </summary>
		public static void FillApplianceImage(Image inImage, SCGameEntity inAppliance)
		{
			FillImage(inImage, inAppliance.GetImageName(0), null, string.Empty);
		}

		public static void FillImage(Image inImage, string inImagePath, Action<Texture2D> inOnLoaded, string inFolder, bool inKeepSize = false)
		{
			string aPath = inFolder + Path.GetFileNameWithoutExtension(inImagePath);
			inImage.sprite = Resources.Load<Sprite>(aPath);
			if(inOnLoaded != null)
			{
				inOnLoaded(Resources.Load<Texture2D>(aPath));
			}
		}
	}
}
