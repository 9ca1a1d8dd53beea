using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A loaded Audience Network native ad: its icon.
	/// </summary>
	public class CFBNativeAd
	{
		protected Texture2D mIconTexture;

		public Texture2D GetIconTexture()
		{
			return mIconTexture;
		}
	}
}
