using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The game's stock animations.
	/// </summary>
	public class SCAnimationManager
	{
		private static readonly SCAnimationManager instance = new SCAnimationManager();

		public static SCAnimationManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// A done button bounces for as long as it is shown.
		/// </summary>
		public void LoadDoneBounceAnimation(GameObject inButton)
		{
			AnimationManager.Instance().LoadAnimationForElement(inButton, "ui/done_bounce_anim", null, null, true);
		}
	}
}
