namespace StarChef
{
	/// <summary>
	/// The hint system's recipe-cook hint (which recipe and slot the recipe scene should select,
	/// whether it may run now and whether it is showing), and how often the unlock-plot hint was
	/// shown.
	/// </summary>
	public class SCHintSystemManager
	{
		private int mHintSystemRecipeId;

		private int mRecipeCookSlotIndex = -1;

		private bool mCanExecuteRecipeCookHint;

		private bool mIsShowingRecipeCookHint;

		private int mUnlockPlotHintCount = 0;

		private static SCHintSystemManager sInstance;

		public static SCHintSystemManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCHintSystemManager();
			}
			return sInstance;
		}

		public int GetHintSystemRecipeId()
		{
			return mHintSystemRecipeId;
		}

		public void SetHintSystemRecipeId(int inRecipeId)
		{
			mHintSystemRecipeId = inRecipeId;
		}

		public int GetRecipeCookSlotIndex()
		{
			return mRecipeCookSlotIndex;
		}

		public void SetRecipeCookSlotIndex(int inSlotIndex)
		{
			mRecipeCookSlotIndex = inSlotIndex;
		}

		public bool GetCanExecuteRecipeCookHint()
		{
			return mCanExecuteRecipeCookHint;
		}

		public void SetCanExecuteRecipeCookHint(bool inState)
		{
			mCanExecuteRecipeCookHint = inState;
		}

		public void SetIsShowingRecipeCookHint(bool inState)
		{
			mIsShowingRecipeCookHint = inState;
		}

		/// <summary>
		/// A recipe was cooked: a recipe-cook hint still showing is over.
		/// </summary>
		public void CheckAndResetIfShowingRecipeCookHint()
		{
			if (mIsShowingRecipeCookHint)
			{
				mHintSystemRecipeId = 0;
				mRecipeCookSlotIndex = -1;
				mCanExecuteRecipeCookHint = false;
				mIsShowingRecipeCookHint = false;
			}
		}

		/// <summary>
		/// A plot is being unlocked: the unlock-plot hint counts again from zero.
		/// </summary>
		public void ResetUnlockPlotHintCount()
		{
			mUnlockPlotHintCount = 0;
		}
	}
}
