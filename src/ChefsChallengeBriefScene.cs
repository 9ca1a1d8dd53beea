/*
 * Shows the introduction dialog for the daily-calendar challenge: the event's localized header,
 * lock-open animations on the mystery box and, while unfinished, the calendar tutorial step.
 * Tapping the mystery box opens the calendar scene, reports to the tutorial handler and closes
 * this dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	public class ChefsChallengeBriefScene : DialogScene 
	{
		public GameObject 	mCloseBtn;
		public GameObject 	mMysteryBox;
		public GameObject 	mHdrLine;
		public GameObject 	mHdrLine2;
		public GameObject 	mHdrDesign;
		public GameObject 	mStarGlow;
		public GameObject   mTutorialArrow;

		public Text 		mHdrNameTxt;

		public GameObject[] mMysteryLockOpens;

		public override void SetupScene ()
		{
			base.SetupScene ();
			if(mTutorialArrow != null)
            {
                mTutorialArrow.SetActive(false);
            }
			SetupRemainingTimeUI();
			SetUpTextInfo();
			SetUpMysteryBox();
		}

		public void SetUpTextInfo()
		{
			int eventID = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId();

			if (SCUtilities.IsDeviceIPad ()) {
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mHdrNameTxt,"dl_cal_brf_hdr_name_txt",false,false,false);
			} else {
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mHdrNameTxt,"dl_cal_brf_hdr_name_txt_ip",false,false,false);
			}
			mHdrNameTxt.text = CLocalizationManager.Instance().GetLocalizedStringForKey(SCDailyCalendarEventConfigManager.Instance.GetCalendarEventHeaderText(eventID),string.Empty);
			if(mTutorialArrow != null)
			{
				mTutorialArrow.SetActive(false);
			}
		}

		public void SetUpMysteryBox()
		{
			int nBlockCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarBlockToCollectCount();
			for(int i = 0; i < mMysteryLockOpens.Length; i++)
			{
				GameObject mysteryLockOpen = mMysteryLockOpens[i];

                // With two blocks to collect, slots 0 and 3 are left as they are; every other slot
                // is cleared and gets a fresh lock-open animation, so repeated setups do not stack
                // animations.
                if (nBlockCount == 2 && (i == 0 || i == 3)){
                    continue;
                }
                
				GameObject_Ext.RemoveAllChilds(mysteryLockOpen);

				AnimationElement anim;
				anim = AnimationManager.Instance().LoadAnimationForElement(mysteryLockOpen,
					"ui/daily_calendar_lock_open_anim", string.Empty, "assets/images/ui_graphics/calendar_scene", false);

				Animator animator = anim.animator;
			}
		}

		/// <summary>
		/// Maps a lock tag to a slot index: with two blocks, tag 1 gives 0 and tag 3 gives 2; with
		/// four blocks the tag is its own index; any other tag or count gives 0.
		/// </summary>
		int GetIndexForLock(int lockTag)
		{
			int lockIndex = 0;
			int nBlockCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarBlockToCollectCount();
			if(nBlockCount == 2)
			{
				if(lockTag == 1) lockIndex = 0;
				else if(lockTag == 3) lockIndex = 2;
			}else if(nBlockCount == 4){
				lockIndex = lockTag;
			}

			return lockIndex;
		}

		public void SetupRemainingTimeUI()
		{
		}

		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);
			// Only while the calendar tutorial step is unfinished: the step is shown, the close
			// button is hidden, and the arrow is animated and turned 180 degrees about the z axis.
			if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialSteps.DAILY_CALENDAR))
			{
				SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialSteps.DAILY_CALENDAR);
				mCloseBtn.SetActive(false);
				if(mTutorialArrow != null)
                {
	                mTutorialArrow.SetActive(true);
	                AnimationManager.Instance().LoadAnimationForElement(mTutorialArrow, "ui/tutorial_arrow_anim");
	                mTutorialArrow.transform.localRotation = Quaternion.AngleAxis(180, Vector3.forward);
            	}
			}

			// Old children are removed before loading, so the glow animation is not duplicated
			// when the dialog is shown again.
			GameObject_Ext.RemoveAllChilds(mStarGlow);
			if(mStarGlow != null)
			{
				AnimationManager.Instance().LoadAnimationForElement(mStarGlow, "ui/star_glow_anim" , string.Empty , "assets/images/ui_graphics/level_up" , true);
			}
		}

		public void HandleTouchEndEvent(object target)
		{
		}

		public void OnClickMysteryBox()
		{
			// The calendar scene is opened before this dialog closes, and the tutorial callback
			// runs between the two.
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyCalendarScene();
			SCTutorialManager.Instance().GetTutorialHandler().DailyCalendarBriefSceneCallback();
			base.CloseDialog();
		}
	}
}	
