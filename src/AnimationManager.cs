// Stands in for the game's sprite-sheet animation player, a renderer: nothing is drawn, and an animation only takes
// its time on the engine's clock before its end is reported.
using System;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Plays an animation on an element of a screen.
	/// </summary>
	public class AnimationManager
	{
		private static AnimationManager sInstance = null;

		public static AnimationManager Instance()
		{
			if(sInstance == null)
			{
				sInstance = new AnimationManager();
			}
			return sInstance;
		}

		/// <summary>
		/// Plays inAnimPath (its frames from inSubPath under inImagePath) on inElement, inCount times
		/// or for ever when inIsLooping; inCallback gets the AnimationElement when it ends.
		/// </summary>
		public AnimationElement LoadAnimationForElement(GameObject inElement, string inAnimPath, string inSubPath = null, string inImagePath = null, bool inIsLooping = false, int inCount = 1, Action<object> inCallback = null)
		{
			AnimationElement aElement = inElement.GetComponent<AnimationElement>();
			if(aElement == null)
			{
				aElement = inElement.AddComponent<AnimationElement>();
			}
			aElement.Play(inAnimPath, inIsLooping, inCount, inCallback);
			return aElement;
		}

		/// <summary>
		/// A guide animation (a bounce or a pulse) on an element, to draw the eye to it.
		/// </summary>
		public AnimationElement LoadGuideAnimationForElement(GameObject inElement, string inAnimPath, bool inIsLooping = false, Action<object> inCallback = null)
		{
			if(inElement.GetComponent<AnimationElement>() == null)
			{
				inElement.AddComponent<GuideAnimationElement>();
			}
			return LoadAnimationForElement(inElement, inAnimPath, null, null, inIsLooping, 1, inCallback);
		}

		/// <summary>
		/// The booster pack's animation, its icon at inIconPath, playing for as long as it is shown.
		/// </summary>
		public AnimationElement LoadBoosterMagicAnimation(GameObject inElement)
		{
			return LoadAnimationForElement(inElement, "booster/booster_magic_anim", null, null, true);
		}

		public AnimationElement LoadBoosterAnimation(GameObject inElement, string inIconPath)
		{
			return LoadAnimationForElement(inElement, "booster/booster_anim", null, inIconPath, true);
		}

		/// <summary>
		/// Plays inAnimPath once to its end, or for ever with kPlayBackType_Loop.
		/// </summary>
		public AnimationElement LoadAnimationForElement(GameObject inElement, string inAnimPath, string inSubPath, string inImagePath, bool inShowFirstFrame, PlayBackType inPlayBackType, Action<UnityEngine.Object> inCallback)
		{
			return LoadAnimationForElement(inElement, inAnimPath, inSubPath, inImagePath, inPlayBackType == PlayBackType.kPlayBackType_Loop, 1, (inObject) => {
				if(inCallback != null)
				{
					inCallback(inObject as UnityEngine.Object);
				}
			});
		}
	
		/// <summary>
		/// As above, with a callback that takes the engine object that ended.
		/// </summary>
		public AnimationElement LoadAnimationForElement(GameObject inElement, string inAnimPath, string inSubPath, string inImagePath, bool inIsLooping, int inCount, Action<UnityEngine.Object> inCallback)
		{
			return LoadAnimationForElement(inElement, inAnimPath, inSubPath, inImagePath, inIsLooping, inCount, (object inObject) => inCallback(inObject as UnityEngine.Object));
		}
	}
}
