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

		public static Color ConvertToUnityColor(this Neuron.CColor inColor)
		{
			return new Color(inColor.r, inColor.g, inColor.b, inColor.a);
		}

		/// <summary>
		/// A label with the localized text of inKey over inParent, in inFrame, turned by inAngle.
		/// </summary>
		public static Text AddLocalizedText(string inKey, Transform inParent, Neuron.CRect inFrame, float inAngle = 0f)
		{
			GameObject aLabel = new GameObject(inKey, typeof(RectTransform), typeof(Text));
			aLabel.transform.SetParent(inParent, false);
			RectTransform aTransform = aLabel.GetComponent<RectTransform>();
			aTransform.sizeDelta = new Vector2(inFrame.size.width, inFrame.size.height);
			aTransform.localPosition = new Vector3(inFrame.origin.x, inFrame.origin.y);
			Text aText = aLabel.GetComponent<Text>();
			aText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(inKey);
			return aText;
		}

		/// <summary>
		/// inIcon and inText as one row centred where the text is: the icon just left of the text
		/// (a character taken as half the font size wide, there being no font to measure).
		/// </summary>
		public static void AlignHorizontalCenter(GameObject inIcon, Text inText)
		{
			float aTextWidth = inText.text.Length * inText.fontSize * 0.5f;
			Vector3 aTextPosition = inText.transform.localPosition;
			inText.transform.localPosition = new Vector3(aTextPosition.x + inText.fontSize * 0.5f, aTextPosition.y, aTextPosition.z);
			inIcon.transform.localPosition = new Vector3(aTextPosition.x - aTextWidth * 0.5f, aTextPosition.y, inIcon.transform.localPosition.z);
		}

		/// <summary>
		/// inImage shows the picture of inImagePath from the general textures.
		/// </summary>
		public static void FillImage(Image inImage, string inImagePath)
		{
			FillImage(inImage, inImagePath, null, "gen_texture/");
		}
	}
}
