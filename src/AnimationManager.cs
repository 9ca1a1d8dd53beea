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
		/// or for ever when inIsLooping. An animation of its own images (inImagePath) is loaded as an
		/// object under inElement, holding the holder that callers fill (a buyer's details), and its
		/// end hands inCallback the AnimationElement; without, inCallback gets the element's GameObject.
		/// </summary>
		public AnimationElement LoadAnimationForElement(GameObject inElement, string inAnimPath, string inSubPath = null, string inImagePath = null, bool inIsLooping = false, int inCount = 1, Action<object> inCallback = null)
		{
			if(string.IsNullOrEmpty(inImagePath))
			{
				Action<object> aCallback = inCallback;
				inCallback = (aCallback == null) ? null : (object inObject) => aCallback(inElement);
			}
			else if(inElement.transform.childCount == 0)
			{
				GameObject aAnimObject = new GameObject(inAnimPath.Substring(inAnimPath.LastIndexOf('/') + 1));
				aAnimObject.transform.SetParent(inElement.transform, false);
				new GameObject("holder").transform.SetParent(aAnimObject.transform, false);
			}
			AnimationElement aElement = inElement.GetComponent<AnimationElement>();
			if(aElement == null)
			{
				aElement = inElement.AddComponent<AnimationElement>();
			}
			aElement.Play(inAnimPath, inIsLooping, inCount, inCallback);
			return aElement;
		}

		/// <summary>
		/// A guide animation (a bounce or a pulse) on an element, to draw the eye to it; its end hands
		/// inCallback the GuideAnimationElement.
		/// </summary>
		public AnimationElement LoadGuideAnimationForElement(GameObject inElement, string inAnimPath, bool inIsLooping = false, Action<object> inCallback = null)
		{
			GuideAnimationElement aElement = inElement.GetComponent<GuideAnimationElement>();
			if(aElement == null)
			{
				aElement = inElement.AddComponent<GuideAnimationElement>();
			}
			aElement.Play(inAnimPath, inIsLooping, 1, inCallback);
			return aElement;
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
