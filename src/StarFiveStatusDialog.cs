/*
 * Shows a fixed dialog of three localized texts and an OK label, closing itself when OK is
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef {
	public class StarFiveStatusDialog : DialogScene {
		public Text 		mComingSoonText;
		public Text 		mDescriptionOne;
		public Text 		mDescriptionTwo;
		public Text 		mOkText;

		public Button 		mOkButton;




		public override void Awake ()
		{
			base.Awake ();
		}

		/// <summary>
		/// Added in Start, which runs once per instance, so repeated setups never stack extra close
		/// handlers.
		/// </summary>
		void Start () 
		{
			mOkButton.onClick.AddListener(()=>{ CloseDialog(); });
		}

		/// <summary>
		/// mOkText gets only a localized string, with no text config applied, unlike the other
		/// three texts.
		/// </summary>
		public override void SetupScene ()
		{
			base.SetupScene ();
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mComingSoonText, "str_fiv_stat_com_son");
			mComingSoonText.text 	= CLocalizationManager.Instance().GetLocalizedStringForKey("STR_FIV_STAT_COM_SON", string.Empty);
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mDescriptionOne, "str_fiv_stat_desc_1");
			mDescriptionOne.text 	= CLocalizationManager.Instance().GetLocalizedStringForKey("STR_FIV_STAT_DESC_1", string.Empty);
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mDescriptionTwo, "str_fiv_stat_desc_2");
			mDescriptionTwo.text 	= CLocalizationManager.Instance().GetLocalizedStringForKey("STR_FIV_STAT_DESC_2", string.Empty);
			mOkText.text 			= CLocalizationManager.Instance().GetLocalizedStringForKey("OK", string.Empty);
		}
	}
}
