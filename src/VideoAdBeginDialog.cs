using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Offers a video ad from the terrain TV; Play closes it and plays the ad, whose reward opens
	/// VideoAdEndDialog.
	/// </summary>
	public class VideoAdBeginDialog : DialogScene
	{
		public Text mHeaderText;
		public Button mPlayButton;

		public override void Awake()
		{
			base.Awake();
			mPlayButton.onClick.AddListener(OnPlayButtonTapped);
		}

		public override void SetupScene()
		{
			base.SetupScene();
			mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("VID_AD_BEGIN_HDR", string.Empty);
		}

		public void OnPlayButtonTapped()
		{
			CloseDialog();
			SCVideoAdManager.Instance.ShowVideoAd();
		}
	}
}
