using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The tutorial steps of the tutorial config by number, and the player's progress through them:
	/// the step on screen (0 when none) and the steps finished, kept across launches.
	/// </summary>
	public partial class SCTutorialManager
	{
		private const string kCompletedStepsKey = "tutorial_completed_steps";

		protected Dictionary<uint, SCTutorialStep> mTutorialSteps = new Dictionary<uint, SCTutorialStep>();

		protected uint mCurrentTutorialNumber = 0;

		private SCTutorialHandler mTutorialHandler = new SCTutorialHandler();

		private DialogScene mTutorialDialog = null;

		private static SCTutorialManager sInstance = null;

		public static SCTutorialManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCTutorialManager();
			}
			return sInstance;
		}

		public void InitFromJSON(List<object> inTutorialList)
		{
			mTutorialSteps.Clear();
			foreach (SCTutorialStep aStep in SCJsonValue.GetRows(inTutorialList, aRow => new SCTutorialStep(aRow)))
			{
				mTutorialSteps[aStep.mTutorialNumber] = aStep;
			}
		}

		/// <summary>
		/// The step inTutorialNum, or null when the config has no such step.
		/// </summary>
		public SCTutorialStep GetDetailsOfTutorial(uint inTutorialNum)
		{
			SCTutorialStep aStep;
			mTutorialSteps.TryGetValue(inTutorialNum, out aStep);
			return aStep;
		}

		public bool GetIsTutorialActive()
		{
			return mCurrentTutorialNumber != 0;
		}

		public SCTutorialHandler GetTutorialHandler()
		{
			return mTutorialHandler;
		}

		/// <summary>
		/// The lowest step number of the config that the player has not finished; 0 when all are.
		/// </summary>
		public uint GetFirstUnfinishedTutorialNumber()
		{
			uint aFirst = 0;
			foreach (uint aNumber in mTutorialSteps.Keys)
			{
				if (!IsTutorialStepCompleted(aNumber) && (aFirst == 0 || aNumber < aFirst))
				{
					aFirst = aNumber;
				}
			}
			return aFirst;
		}

		public uint GetCurrentTutorialNumber()
		{
			return mCurrentTutorialNumber;
		}

		public bool IsTutorialStepCompleted(uint inTutorialNum)
		{
			return GetCompletedSteps().Contains(inTutorialNum.ToString());
		}

		/// <summary>
		/// Makes inTutorialNum the step on screen and shows its dialog over the HUD; a step the
		/// config does not have shows nothing.
		/// </summary>
		public void ShowTutorialStep(uint inTutorialNum)
		{
			SCTutorialStep aStep = GetDetailsOfTutorial(inTutorialNum);
			if (aStep == null)
			{
				return;
			}
			mCurrentTutorialNumber = inTutorialNum;
			DebugLog.Log("Tutorial step " + inTutorialNum);
			mTutorialDialog = SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTutorialDialog(aStep);
		}

		/// <summary>
		/// Finishes the step on screen, closes its dialog and goes on to its next step, if it has one.
		/// </summary>
		public void OkButtonPressed()
		{
			if (mCurrentTutorialNumber == 0)
			{
				return;
			}
			List<string> aCompletedSteps = GetCompletedSteps();
			aCompletedSteps.Add(mCurrentTutorialNumber.ToString());
			PlayerPrefs.SetString(kCompletedStepsKey, string.Join(",", aCompletedSteps));
			SCTutorialStep aStep = GetDetailsOfTutorial(mCurrentTutorialNumber);
			mCurrentTutorialNumber = 0;
			DialogScene aDialog = mTutorialDialog;
			mTutorialDialog = null;
			if (aStep != null && aStep.mNextTutorialNumber != 0)
			{
				ShowTutorialStep(aStep.mNextTutorialNumber);
			}
			// A next step of the same kind shows in the same dialog.
			if (aDialog != null && aDialog != mTutorialDialog)
			{
				aDialog.CloseDialog();
			}
		}

		private List<string> GetCompletedSteps()
		{
			return new List<string>(PlayerPrefs.GetString(kCompletedStepsKey, string.Empty).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
