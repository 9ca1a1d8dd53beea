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
		/// A font colour given as 0xRRGGBB, opaque.
		/// </summary>
		public static Color ConvertToUnityFontColor(uint inColor)
		{
			return new Color(((inColor >> 16) & 0xFF) / 255f, ((inColor >> 8) & 0xFF) / 255f, (inColor & 0xFF) / 255f, 1f);
		}

		/// <summary>
		/// inImage shows the appliance's first picture.
		/// </summary>
		public static void FillApplianceImage(Image inImage, SCGameEntity inAppliance)
		{
			SCGameObjectManager.Instance.FillItemForElement(inImage, inAppliance.GetEntityType(), (int)inAppliance.GetEntityID(), true);
		}

		/// <summary>
		/// inImage shows the picture of inImagePath from the inFolder textures; inOnLoaded gets its
		/// texture. inKeepSize keeps the image's size rather than the picture's.
		/// </summary>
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
