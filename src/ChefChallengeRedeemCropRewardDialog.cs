/*
 * Shows the daily-calendar offer to buy a bundle of crops with chef hats, and handles the
 * purchase. SetupScene reads the current event id and day number from the calendar managers. From
 * them it finds the bundle's farm item, its size and the hat price, then fills the header, price,
 * seven ingredient images and description and wires the collect button; OnDestroy unwires it.
 * Tapping collect either spends the hats and grants the crops, or opens the chef-hat store when
 * the player cannot pay or the bundle is empty. mEntityId, mCropCount and mChefHatsToSpend are set
 * in SetupScene and read by the tap handler, so setup must run first.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef{
	public class ChefChallengeRedeemCropRewardDialog : DialogScene {

		public Text 	mHeaderText;
		public Text 	mDescText;
		public Text 	mCollectText;

		public Button	mCollectButton;

		public GameObject mStarGlowAnim;

		public Image 	mIngreAttri1;
		public Image 	mIngreAttri2;
        public Image 	mIngreAttri3;
        public Image 	mIngreAttri4;
        public Image 	mIngreAttri5;
        public Image 	mIngreAttri6;
        public Image 	mIngreAttri7;

		private int 	mEntityId;
		private int 	mCropCount;
		private	int     mChefHatsToSpend;

        public override void SetupScene(){
			
			base.SetupScene();

			if( SCUtilities.IsDeviceIPad() )
			{
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText , "dl_cal_rdm_crop_upstrng" , false, false, false);
			}
			else
			{
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText , "dl_cal_rdm_crop_upstrng_ip" , false, false, false);
			}
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mCollectText , "dl_cal_rdm_crop_collect" , false, false, false);

			// The price is computed once here and cached, and both the label below and the
			// purchase check use this cached value.
			mChefHatsToSpend = GetChefsHatsToSpend();

			mCollectText.text = Neuron.CUtilities.CStringWithFormat("%d",mChefHatsToSpend);

			AnimationManager.Instance().LoadAnimationForElement(mStarGlowAnim, "ui/star_glow_anim");

			mEntityId = SCDailyCalendarEventConfigManager.Instance.GetBundleEntityIdForDay (
				SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId (), SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber ());

			SCGameEntity gameEnitY = null;

			// An id of 0 shows a fixed farm item, and collection grants that same item.
			if (mEntityId != 0) {
				gameEnitY = SCGameEntityManager.Instance.GetGameEntity (SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)mEntityId);
			} else {
				gameEnitY = SCGameEntityManager.Instance.GetGameEntity (SCGameEntityTypes.eSCGameEntityTypeFarmItems, 4003);
			}

			// The image path is the base folder for ingredient images plus the farm item's
			// ingredient image name, and all seven slots show this same picture.
			string ingredImagePath = SCGameEntityManager.Instance.GetImagePath (SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
			ingredImagePath = ingredImagePath + "/" + gameEnitY.GetIngredientImageName ();

			UIUtilities.FillImage (mIngreAttri1 , ingredImagePath ,null,"gen_texture/");
			UIUtilities.FillImage (mIngreAttri2 , ingredImagePath ,null,"gen_texture/");
            UIUtilities.FillImage (mIngreAttri3 , ingredImagePath ,null,"gen_texture/");
            UIUtilities.FillImage (mIngreAttri4 , ingredImagePath ,null,"gen_texture/");
            UIUtilities.FillImage (mIngreAttri5 , ingredImagePath ,null,"gen_texture/");
            UIUtilities.FillImage (mIngreAttri6 , ingredImagePath ,null,"gen_texture/");
            UIUtilities.FillImage (mIngreAttri7 , ingredImagePath ,null,"gen_texture/");

			mCropCount = SCDailyCalendarEventConfigManager.Instance.GetBundleSizeForDay(
                            SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId(),
                            SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescText , "dl_cal_rdm_crop_dwnstrng" , false, false, false);
			string text= CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_RDM_CROP_DWNSTRNG",string.Empty);

			string CropName = Neuron.CUtilities.CStringWithFormat (CLocalizationManager.Instance().GetLocalizedStringForKey(gameEnitY.GetEntityName(),string.Empty));
			// The localized template is formatted with the crop's localized name first and the
			// bundle size second.
			string finalText = Neuron.CUtilities.CStringWithFormat (text,CropName,mCropCount);

			mDescText.text = finalText;

			mCollectButton.onClick.AddListener(OnCollectButtonTapped);
		}

		public override void OnDestroy()
		{
			mCollectButton.onClick.RemoveListener(OnCollectButtonTapped);
			base.OnDestroy();
		}

		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);

			SCUserInterfaceManager.Instance().GetUserInterfaceScene().CloseAllDailyCalendarMainScenes();
		}

		public void OnCollectButtonTapped()
		{
			// The balance is read at tap time, so hats earned or spent while the dialog is open
			// are counted.
			int gemsInBank = SCUserDetailsManager.Instance.GetChefHats(1);

			if(gemsInBank >= mChefHatsToSpend  && mCropCount > 0)
			{
				// Hats are spent and the bundle is recorded as taken before the entity lookup;
				// granting the crops, the storage collection UI and the sink event happen only
				// when that lookup returns an entity.
				SCUserDetailsManager.Instance.SpendChefHats(1 , mChefHatsToSpend);
				SCDailyCalendarUtilManager.Instance.SetCropBundleTaken(mChefHatsToSpend);
				SCGameEntity ingredientEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeFarmItems,(uint)(mEntityId != 0 ? mEntityId : 4003));

				if (ingredientEntity != null) {
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI (ingredientEntity, Vector3.zero, mCropCount, false, null);
					SCGameStateManager.Instance.AddAvailableIngredient(ingredientEntity.GetEntityID(), mCropCount);
				
					SCEventManager.Instance.SendChefHatSinkEvent (SCEventMapping.source_collect_reward, mChefHatsToSpend, 
						SCEventMapping.revenue_type_chef_hat_android , 0, string.Empty);

				}
				CloseDialog();
			}else{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyChefHats);
			}

		}

		public override void CloseDialog()
		{
			base.CloseDialog();
		}

		private int GetChefsHatsToSpend()
		{
			int previousDay = SCDailyCalendarEventConfigManager.Instance.GetPreviousRewardDayForDay ( SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId (), SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber () );
			int chefHats = SCDailyCalendarEventManager.Instance.GetChefHatEarnedCountFromDay(previousDay);
			// The addition factor is a percentage added on top of the hats earned since the
			// previous reward day, and the cast truncates the bonus: 30 hats with a factor of 15
			// gives 30*15/100.0 = 4.5, truncated to 4, so the price is 34.
			int finalChefHat = chefHats + (int)(chefHats*SCDailyCalendarEventConfigManager.Instance.GetChefHatAdditionFactor(SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId()) / 100.0);
			return finalChefHat;
		}
	}
}
