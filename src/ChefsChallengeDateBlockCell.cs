/*
 * Holds the parts of one date block in the challenge calendar, such as its outline, highlight,
 * completed and failed markers, animations and date text, for other code to show or hide.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	public class ChefsChallengeDateBlockCell : SelectableView
	{
		public GameObject mDateBlockControl;
		public GameObject mDateBlockOutline;
		public GameObject mDateBlockHighlight;
		public GameObject mDateBlockPatch;
		public GameObject mDateBlockHook1;
		public GameObject mDateBlockHook2;
		public GameObject mDateBlockCompleted;
		public GameObject mDateBlockFailed;
		public GameObject mDateBlockLockedAnim;
		public GameObject mDateBlockFriendView;
		public GameObject mDateBlockFriendViewPanel; 
		public GameObject mDateBlockSparkleAnim;
		public GameObject mDateBlockFlipAnim;
		public GameObject mDateBlockSplKey;

		public Text       mDateBlockDateText;
		/// <summary>
		/// Destroys its own GameObject when this component is destroyed.
		/// </summary>
		void OnDestroy()
		{
			DestroyObject(gameObject);
		}
	}
}
