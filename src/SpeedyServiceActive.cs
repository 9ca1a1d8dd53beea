/*
 * Shows a dialog whose localized description is formatted with a count set by SetServiceCount,
 * closing when OK is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef {
	public class SpeedyServiceActive : DialogScene {
		public Text mOkText;
		public Text mHeaderText;
		public Text mDescriptionText;

		public Button 	mOkButton;

		protected int mServiceCount;

		public override void Awake ()
		{
			base.Awake ();
			
			// Wired in Awake, which runs once per instance, so repeated SetupScene calls add no
			// extra handlers.
			mOkButton.onClick.AddListener(()=>{ OnOkButtonClick(); });
		}

		/// <summary>
		/// Call before SetupScene; the count is read only there, so a later call changes nothing
		/// until setup runs again.
		/// </summary>
		public void SetServiceCount(int inCount)
		{
			mServiceCount = inCount;
		}

		public override void SetupScene ()
		{
			base.SetupScene ();
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mOkText, "speedy_service_dlg_ok");
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mHeaderText, "speedy_service_dlg_hdr");
			mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("SPEEDY_DLG_HDR", string.Empty);
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mDescriptionText, "speedy_service_dlg_desc");
			string lDescriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("SPEEDY_DLG_DESC", string.Empty);
			mDescriptionText.text = CUtilities.CStringWithFormat(lDescriptionText,mServiceCount );
		}

		public void OnOkButtonClick ()
		{
			SCAudioManager.SC_PLAY_SFX ("tap");
			CloseDialog ();
		}
	}

}
