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

		public uint GetCurrentTutorialNumber()
		{
			return mCurrentTutorialNumber;
		}

		public bool IsTutorialStepCompleted(uint inTutorialNum)
		{
			return GetCompletedSteps().Contains(inTutorialNum.ToString());
		}

		/// <summary>
		/// Makes inTutorialNum the step on screen.
		/// </summary>
		public void ShowTutorialStep(uint inTutorialNum)
		{
			mCurrentTutorialNumber = inTutorialNum;
			DebugLog.Log("Tutorial step " + inTutorialNum);
		}

		/// <summary>
		/// Finishes the step on screen and goes on to its next step, if it has one.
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
			if (aStep != null && aStep.mNextTutorialNumber != 0)
			{
				ShowTutorialStep(aStep.mNextTutorialNumber);
			}
		}

		private List<string> GetCompletedSteps()
		{
			return new List<string>(PlayerPrefs.GetString(kCompletedStepsKey, string.Empty).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
