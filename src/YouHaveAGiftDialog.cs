/*
 * Shows a gifts-received dialog with localized header, description and OK label, plus sparkle and
 * star glow animations loaded from the level-up graphics folder. SetupScene styles and fills the
 * texts and loads the animations. Start wires the OK button, which opens the news subview of the
 * chef circle scene and then closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class YouHaveAGiftDialog : DialogScene
	{
		public Text mHeaderText;
		
		public Text mDescriptionText;
		
		public Text mOkButtonText;
		
		public GameObject mSparkleAnim;
		
		public GameObject mStarGlow;
		
		public Button mOkButton;

		private int mSparkleIndex;

		public override void Awake()
		{
			base.Awake();
		}

		private void Start()
		{
			// Start runs once per component, so the handler is added a single time.
			mOkButton.onClick.AddListener(OnOkButtonTapped);
		}

		private void Initialize()
		{
			mSparkleIndex = 0;
		}

		public override void SetupScene()
		{
			base.SetupScene();
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "gifts_received_header");
			
			// Each text is assigned after its styling call, so the localized string is the final
			// value.
			mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("YOU_HAVE_GIFTS_HDR");
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescriptionText, "gifts_received_desc");
			
			mDescriptionText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("YOU_HAVE_GIFTS_DESC");
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mOkButtonText, "tut_ingr_str_ok");
			
			mOkButtonText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("OK");
			
			AnimationManager.Instance().LoadAnimationForElement(mSparkleAnim, "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up");
			
			AnimationManager.Instance().LoadAnimationForElement(mStarGlow, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up");
		}

		public void UpdateSparkleAnimation(object inObject)
		{
		}

		public void OnOkButtonTapped()
		{
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			// The chef circle scene is opened before this dialog closes, with 0 as its second
			// argument.
			userInterfaceScene.ShowChefCircleScene(ChefCircleSubviews.eChefCircleSubviewNews, 0u);
			CloseDialog();
		}
	}
}
