// Stands in for the game's sprite-sheet animation on an element (see AnimationManager): each run takes a second.
using System;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The animation playing on an element.
	/// </summary>
	public class AnimationElement : MonoBehaviour
	{
		private const float kSecondsPerRun = 1.0f;

		public string mAnimPath;

		private Action<object> mCallback;

		public bool mIsPlaying;

		public Animator animator;

		public void Play(string inAnimPath, bool inIsLooping, int inCount, Action<object> inCallback)
		{
			mAnimPath = inAnimPath;
			mCallback = inCallback;
			mIsPlaying = true;
			if(!inIsLooping)
			{
				Invoke("AnimationDidEnd", kSecondsPerRun * Math.Max(1, inCount));
			}
		}

		private void AnimationDidEnd()
		{
			mIsPlaying = false;
			if(mCallback != null)
			{
				mCallback(this);
			}
		}
	}
}
