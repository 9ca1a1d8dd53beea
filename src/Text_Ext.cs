using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Extensions on Text.
	/// </summary>
	public static class Text_Ext
	{
		public static void SetText(this Text inText, string inString)
		{
			inText.text = inString;
		}

		/// <summary>
		/// A button's label shows at full colour while the button can be pressed, faded otherwise.
		/// </summary>
		public static void SetButtonTextEnable(this Text inText, bool inEnable)
		{
			inText.SetAlpha(inEnable ? 1.0f : 0.5f);
		}

		/// <summary>
		/// The text is drawn with the material at inMaterialPath (under Resources).
		/// </summary>
		public static void SetTextMaterial(this Text inText, string inMaterialPath)
		{
			inText.material = Resources.Load<Material>(inMaterialPath);
		}

		/// <summary>
		/// inColor is a font colour as SCDefaults holds it (0xRRGGBB).
		/// </summary>
		public static void SetColor(this Text inText, uint inColor)
		{
			inText.color = UIUtilities.ConvertToUnityFontColor(inColor);
		}
	}
}
