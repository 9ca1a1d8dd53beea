using UnityEngine;
using AudienceNetwork;

namespace StarChef
{
	/// <summary>
	/// A loaded Audience Network native ad: its icon.
	/// </summary>
	public class CFBNativeAd
	{
		protected Texture2D mIconTexture;

		public CFBNativeAd(NativeAd inNativeAd)
		{
			mIconTexture = inNativeAd.IconImage;
		}

		public Texture2D GetIconTexture()
		{
			return mIconTexture;
		}
	}
}
