/*
 * Shows the reward dialog for finishing the current calendar day's goal and pays the reward out.
 * SetupScene reads the day's chef-hat reward amount and the event's hat type and picks the
 * matching icon. It then fills the date block, texts and star glow. Collecting marks the day
 * complete, grants the hats with a fly-out animation from the icon and closes the dialog; the
 * button path also schedules the calendar tick, the forced path does not.
 */
using UnityEngine;
using Neuron;
using UnityEngine.UI;

namespace StarChef{
	public class ChefsChallengeGoalCompletedScene : DialogScene
	{
		public GameObject 	mGoalCmpltdStarGlow;
		public GameObject 	mGoalCmpltdDateBlock;

		public Image 		mGoalCmpltdChefHat;

		public GameObject	mGoalCmpltdButton;

		public Text			mGoalCmpltdUpStringTxt;
		public Text			mGoalCmpltdUpStringTxt1;
		public Text			mGoalCmpltdCollectTxt;
		public Text			mGoalCmpltdColTxt;
		public Text			mGoalCmpltdDateTxt;

		public GameObject	mGoalCmpltdDtDateBlock;
		public GameObject	mGoalCmpltdDtDateBlockOutline;

		private int			mChefHatAmount;
		private int			mChefHatId;
		private Vector3     mCmpltdChefHatPos;

		void Start()
		{
			mGoalCmpltdButton.GetComponent<Button>().onClick.AddListener(OnClickGoalCompletedButton);
		}

		public override void Awake()
		{
			base.Awake();
			// The icon's starting local position is cached once, so each SetupScene can put it
			// back before the dialog is shown again.
			mCmpltdChefHatPos = mGoalCmpltdChefHat.transform.localPosition;
		}

        public override void SetupScene()
        {           
			base.SetupScene();

			mGoalCmpltdChefHat.transform.localPosition = mCmpltdChefHatPos;

			mChefHatAmount = SCDailyCalendarEventManager.Instance.GetDailyCalendarChefHatRewardCountForDay (SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());

			mChefHatId = SCDailyCalendarEventConfigManager.Instance.GetCalendarEventChefHatType (SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId ());

			string image = null;

			// Hat type 1 gets the standard icon, and every other type gets the premium icon.
			if(mChefHatId == 1)
			{
				image = "assets/images/ui_graphics/gameplay_scene/chef_hat_standard_icon.png";
			}
			else
			{
				image = "assets/images/ui_graphics/gameplay_scene/chef_hat_premium_icon.png";
			}

			UIUtilities.FillImage(mGoalCmpltdChefHat , image ,null, "gen_texture/");

			SetUpDateBlockSchema();
			SetUpTextInfo();
			SetStarGlow();
        }

		public void SetUpDateBlockSchema()
		{
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mGoalCmpltdDateTxt,"dl_cal_gl_cmpltd_date_txt" , false, false , false);
			// The date block shows the current day number in the normal active colours, with the
			// date-block outline colour.
			mGoalCmpltdDateTxt.text = SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber().ToString();

			mGoalCmpltdDateTxt.color  = UIUtilities.ConvertToUnityFontColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE_TXT);
			mGoalCmpltdDtDateBlock.GetComponent<Image>().color = UIUtilities.ConvertToUnityColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE);
			mGoalCmpltdDtDateBlockOutline.GetComponent<Image>().color = UIUtilities.ConvertToUnityColor ( SCDefaults.SC_DAILY_CALENDAR_DATEBLOCK_OULINE);  
		}

		public void SetUpTextInfo()
		{
			if (SCUtilities.IsDeviceIPad ()) {
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mGoalCmpltdUpStringTxt,"dl_cal_gl_cmpltd_up_strng_txt",false,false,false);
			} else {
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mGoalCmpltdUpStringTxt,"dl_cal_gl_cmpltd_up_strng_txt_ip",false,false,false);
			}
			// Each text first gets its configured style from the text config key, then its content
			// is replaced by a localized string. The collect amount shows as a plus sign and the
			// number, so 5 becomes "+5".
			mGoalCmpltdUpStringTxt.text = CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_GL_COMPLTD_UP_STRNG_TXT",string.Empty);

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mGoalCmpltdUpStringTxt1,"dl_cal_gl_cmpltd_up_strng1_txt",false,false,false);
			mGoalCmpltdUpStringTxt1.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CONGRATS",string.Empty);

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mGoalCmpltdCollectTxt,"dl_cal_gl_cmpltd_col_btn_txt",false,false,false);
			mGoalCmpltdCollectTxt.text = CLocalizationManager.Instance().GetLocalizedStringForKey("BTN_COLLECT",string.Empty);

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mGoalCmpltdColTxt,"dl_cal_gl_cmpltd_col_txt",false,false,false);
			mGoalCmpltdColTxt.text = "+" + mChefHatAmount.ToString();
		}

		public void SetStarGlow()
		{
			GameObject_Ext.RemoveAllChilds (mGoalCmpltdStarGlow);

			AnimationManager.Instance ().LoadAnimationForElement (mGoalCmpltdStarGlow, "ui/star_glow_anim" , string.Empty , "assets/images/ui_graphics/level_up" , true);
		}

		public void OnClickGoalCompletedButton()
		{
			SCDailyCalendarEventManager.Instance.SetDayGoalComplete ();
			// AddTickAfterDayGoalCompletion runs on the interface scene 0.5 seconds later, after
			// this dialog has closed.
			CTimeManager.Instance ().PerformSelectorOnObjectAfterDelay (new CSelector (SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().AddTickAfterDayGoalCompletion), SCUserInterfaceManager.Instance ().GetUserInterfaceScene (), 0.5f);
			CollectChefHats ();
			base.CloseDialog ();
		}

		public void CollectChefHats()
		{
			// Hats are added to the balance before the animation starts, and the animation starts
			// from the icon's world position with its RectTransform size.
			SCUserDetailsManager.Instance.AddChefHats (mChefHatId, mChefHatAmount);

			RectTransform objectPosRect = mGoalCmpltdChefHat.GetComponent<RectTransform>();

			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefHatsCollectionAnimation(
				mGoalCmpltdChefHat.transform.position, objectPosRect.sizeDelta, mChefHatId, mChefHatAmount,null);

		}

		public void CloseDialogForcefully()
		{
			// Gives the same completion and payout as the collect button, but without scheduling
			// the delayed tick.
			SCDailyCalendarEventManager.Instance.SetDayGoalComplete ();
			CollectChefHats ();
			base.CloseDialog ();
		}
	}
}
