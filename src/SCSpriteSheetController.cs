/*
 * Loads UI sprites from Resources by path through one lazily created controller, and caches a
 * sprite only when the caller asks to keep it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The pictures of the UI by path, loaded once when kept.
	/// </summary>
	public class SCSpriteSheetController
	{
		private static SCSpriteSheetController sInstance = null;

		private Dictionary<string, Sprite> mSprites = new Dictionary<string, Sprite>();

		public static SCSpriteSheetController SharedInstance()
		{
			if(sInstance == null)
			{
				sInstance = new SCSpriteSheetController();
			}
			return sInstance;
		}

		public Sprite GetSprite(string inPath, bool inKeep)
		{
			Sprite aSprite;
			// A cached null entry, or a destroyed sprite that Unity compares equal to null, is
			// loaded again.
			if(!mSprites.TryGetValue(inPath, out aSprite) || aSprite == null)
			{
				aSprite = Resources.Load<Sprite>(inPath);
				if(inKeep)
				{
					mSprites[inPath] = aSprite;
				}
			}
			return aSprite;
		}
	}
}
