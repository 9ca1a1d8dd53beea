using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// A control with an on and an off look: SetState shows the one matching the state.
	/// </summary>
	public partial class OnOffControl : MonoBehaviour
	{
		public GameObject mOnState;
		public GameObject mOffState;

		protected bool mState;

		public virtual void SetState(bool inVal)
		{
			mState = inVal;
			mOnState.SetActive(mState);
			mOffState.SetActive(!mState);
		}

		public bool GetState()
		{
			return mState;
		}

		/// <summary>
		/// A tab shows its on look while selected, whatever its state.
		/// </summary>
		public virtual void SetTabButtonSelected(bool enabled)
		{
			mOnState.SetActive(enabled);
			mOffState.SetActive(!enabled);
		}
	}
}
