/*
 * Builds and animates the pool party reward dialog, where the player sees their guest happiness,
 * their rating and the chef-hat and XP rewards before collecting them. SetupScene has the rewards
 * calculated, reads the user's pool party record and its configured rating, and fills the icons
 * and texts, with the animated parts hidden. Once the show transition ends, the rating icons pop.
 * The happiness icons and bar then run as a callback chain: each tween's completion starts the
 * next step, through the recipe panel and the reward panel to the collect button and the
 * particles. Collecting hands the rewards to the entity collection dialog and closes this one.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	public class PoolPartyRewardDialog : DialogScene
	{	
		public GameObject 	m_RibbonAnim;
		public GameObject 	m_ParticleAnim;
		/// <summary>
		/// The first two balloons and the rest move in different ways in ShowBalloonAnimation.
		/// </summary>
		public GameObject[] m_BalloonAnims;
		public GameObject 	m_StarGlowAnim1;
		public GameObject 	m_StarGlowAnim2;
		public Image  	  	m_HappinessBarBG;
		public Image  	  	m_HappinessBarFill;
		public Image  	  	m_ServeIcon;
		public Image  	  	m_ChefHatsIcon;
		public Image  	  	m_EarlyBirdBonusIcon;
		public Image  	  	m_XPIcon;
		public Image  	  	m_OpenBox;
		public Button	  	m_CollectButton;
		/// <summary>
		/// The happiness animation chain reads indices 0, 1 and 2 directly, so at least three
		/// buttons must be assigned.
		/// </summary>
		public Button[]   	m_HappinessIcons;
		public Button[]   	m_RatingIcons;
		public Text	      	m_ChefHatsAmountText;
		public Text		  	m_XPAmountText;
		public Text		  	m_HeaderText;
		public Text		  	m_SubHeader1Text;
		public Text		  	m_SubHeader2Text;
		public Text		  	m_ServeCountText;
		public Text		  	m_CollectText;

		void Start()
		{	
			
		}

		public override void SetupScene()
		{
			base.SetupScene();

			// Rewards are calculated before any reward amount is read from the user's pool party
			// info below, so that the texts and the collect step use the values from this
			// calculation.
			SCPoolPartyManager.Instance.CalculateRewards();

			SCUserPoolPartyInfo poolPartyUserInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();

			int userHappinessLevel = poolPartyUserInfo.GetGuestHappinessLevel();

			SCPoolPartyInfo poolPartyInfo = SCPoolPartyConfigManager.Instance.GetPoolPartyInfoWithId(poolPartyUserInfo.GetId());

			SCPoolPartyRatingInfo ratingInfo = null;

			if( poolPartyInfo != null )
			{
				// ratingInfo stays null when the pool party id has no config. A null rating skips
				// the status event, disables every rating icon and leaves the first sub-header on
				// its configured text.
				ratingInfo = poolPartyInfo.GetRatingInfoWithId(poolPartyUserInfo.GetRatingId());
			}

			if( ratingInfo != null && poolPartyUserInfo != null )
			{
				SCEventManager.Instance.SendPoolPartyStausEvent(userHappinessLevel, ratingInfo.GetRating(), poolPartyUserInfo.GetServedSpecialRecipesCount());
			}

			// The first userHappinessLevel icons are interactable, as in the rating loop below.
			// With level 2 and three icons, icons 0 and 1 are on and icon 2 is off.
			for (int i = 0; i < m_HappinessIcons.Length; i++)
			{
				if( i < userHappinessLevel )
				{
					m_HappinessIcons[i].interactable = true;
				}
				else
				{
					m_HappinessIcons[i].interactable = false;
				}
			}

			// The first GetRating() rating icons are interactable. For example, rating 2 with
			// three icons enables icons 0 and 1 and disables icon 2.
			for (int i = 0; i < m_RatingIcons.Length; i++)
			{
				if( ratingInfo != null && i < ratingInfo.GetRating() )
				{
					m_RatingIcons[i].interactable = true;
				}
				else
				{
					m_RatingIcons[i].interactable = false;
				}
			}

			// Balloons stay hidden here and are only switched on by ShowBalloonAnimation.
			for (int c = 0; c < m_BalloonAnims.Length; c++)
			{
				m_BalloonAnims[c].SetActive(false);
			}

			SCChefHatsInfo chefHatsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(poolPartyUserInfo.GetRewardChefHatsId());

			if( chefHatsInfo != null )
			{
				UIUtilities.FillImage (m_ChefHatsIcon, chefHatsInfo.GetIconPath (), null, "gen_texture/", true);
			}

			AnimationManager.Instance().LoadAnimationForElement(m_StarGlowAnim1, "ui/star_glow_anim", null, null, true, 1, null);
			AnimationManager.Instance().LoadAnimationForElement(m_StarGlowAnim2, "ui/star_glow_anim", null, null, true, 1, null);

			// The early bird icon is shown only when there is bonus XP. Alpha 0 hides it without
			// deactivating it.
			m_EarlyBirdBonusIcon.gameObject.SetAlpha( (poolPartyUserInfo.GetRewardBonusXP() > 0) ? 1 : 0 );

			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ChefHatsAmountText, "pp_rwd_ch", true);
			// The "n0" format groups thousands and drops decimals, so 1200 chef hats display as
			// "+1,200" in an English culture. The text set here replaces whatever text the line
			// above gave the component.
			m_ChefHatsAmountText.text = string.Format("+{0:n0}", poolPartyUserInfo.GetRewardChefHatsAmount());
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_XPAmountText, "pp_rwd_xp", true);
			// The XP shown is base plus bonus XP: 150 base and 50 bonus display as "+200".
			// OnCollectButtonClick grants the same sum.
			m_XPAmountText.text = string.Format("+{0:n0}", (poolPartyUserInfo.GetRewardXP() + poolPartyUserInfo.GetRewardBonusXP()) );
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HeaderText, "pp_rwd_hd");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_SubHeader1Text, "pp_rwd_shd1");
			// Only ratings 1, 2 and 3 choose a localized sub-header. Any other rating keeps the
			// text applied from "pp_rwd_shd1".
			if( ratingInfo != null )
			{
				if( ratingInfo.GetRating() == 1 )
				{
					m_SubHeader1Text.text = CLocalizationManager.Instance().GetLocalizedStringForKey("PP_SUB_HEAD_1");
				}
				else if( ratingInfo.GetRating() == 2 )
				{
					m_SubHeader1Text.text = CLocalizationManager.Instance().GetLocalizedStringForKey("PP_SUB_HEAD_2");
				}
				else if( ratingInfo.GetRating() == 3 )
				{
					m_SubHeader1Text.text = CLocalizationManager.Instance().GetLocalizedStringForKey("PP_SUB_HEAD");
				}
			}
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_SubHeader2Text, "pp_rwd_shd2");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ServeCountText, "pp_rwd_sc", true);
			m_ServeCountText.SetText( string.Format("x{0:n0}", poolPartyUserInfo.GetSpecialRecipesServeCount()) );
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_CollectText, "pp_rwd_clct");

			// The open box gets full alpha immediately (duration 0) and is then deactivated, so
			// whatever later activates it shows it opaque.
			m_OpenBox.CrossFadeAlpha(1.0f, 0.0f, true);
			m_OpenBox.gameObject.SetActive(false);

			m_ParticleAnim.gameObject.SetActive(false);
			m_RibbonAnim.SetActive(false);
		}

		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);
			// The rating icon pops start only after the dialog's show transition has finished.
			ShowRatingIconsAnimation();
		}

		public void OnCollectButtonClick (GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			
			SCUserPoolPartyInfo poolPartyUserInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			SCChefHatsInfo chefHatsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(poolPartyUserInfo.GetRewardChefHatsId());

			// Without chef-hat config there is no collection dialog and no completion callback,
			// but this dialog still closes.
			if(chefHatsInfo != null)
			{
				List<KeyValuePair<int, int>> rewardInfos = new List<KeyValuePair<int, int>>();
				
				// Each pair is (entity id, amount): the chef-hat collectible entity with its
				// amount, then XP with the base plus bonus total.
				rewardInfos.Add(new KeyValuePair<int, int>(chefHatsInfo.GetCollectibleEntityId(), poolPartyUserInfo.GetRewardChefHatsAmount()));
				rewardInfos.Add(new KeyValuePair<int, int>((int)EntityId.XP, (poolPartyUserInfo.GetRewardXP() + poolPartyUserInfo.GetRewardBonusXP()) ) );

				SceneHandler.Instance().ShowEntityCollectionDialog(rewardInfos, (int)DIALOG_SCENE_ID.ENTITY_COLLECTION_DIALOG, (int)DialogTypes.ST);
				
				EntityCollectionDialog entityCollectionDialog = SceneHandler.Instance().GetDialogScene<EntityCollectionDialog>((int)DIALOG_SCENE_ID.ENTITY_COLLECTION_DIALOG); 
				if(entityCollectionDialog != null)
				{
					// The callback is registered on the collection dialog just shown, so the pool
					// party manager hears when the player finishes collecting, after this dialog
					// has already closed.
					entityCollectionDialog.SetCollectionDidFinishSelector(RewardCollectionDidEndCallBack);
				}	 
			}

			CloseDialog();
		}

		public void RewardCollectionDidEndCallBack(object inObject)
		{
			SCPoolPartyManager.Instance.RewardCollectionDidEnd(null);
		}

		public void ShowRibbonAnimation()
		{
			m_RibbonAnim.SetActive(true);
			// The ribbon is activated before loading so it is visible, and RibbonAnimationDidEnd
			// hides it again when the animation ends. It is then scaled 8x on x and y.
			AnimationManager.Instance().LoadAnimationForElement(m_RibbonAnim, "ui/ribbon_blast_anim", string.Empty, string.Empty, false, 1, RibbonAnimationDidEnd);
			m_RibbonAnim.GetComponent<RectTransform>().localScale = new Vector3(8.0f, 8.0f, 1.0f);
		}

		public void RibbonAnimationDidEnd(object inObject)
		{
			m_RibbonAnim.SetActive(false);
		}

		public void ShowHeaderAnimation()
		{
			// Alpha is forced to 0 first so the 0.3 s fade always starts from invisible.
			// AnimationWillStart activates the header as the fade begins.
			m_HeaderText.gameObject.SetAlpha( 0 );
			SCUtilities.Fade( m_HeaderText.gameObject, 0.3f, 0.0f, 1.0f, AnimationWillStart);
		}

		public void ShowRatingIconsAnimation()
		{  
			for ( int i = 0; i < m_RatingIcons.Length; i++ )
			{
				// Only the icon at index 1 gets an end callback. The other icons pop with no
				// follow-up.
				if( i == 1 )
				{
					AnimationManager.Instance().LoadGuideAnimationForElement (m_RatingIcons[i].gameObject, "guide/attribute_pop", false, RatingIcon2AnimationDidEnd);
				}
				else
				{
					AnimationManager.Instance().LoadGuideAnimationForElement (m_RatingIcons[i].gameObject, "guide/attribute_pop", false);
				}

				m_RatingIcons[i].gameObject.SetActive(true);
			}
		}

		public void RatingIcon2AnimationDidEnd(object inObject)
	    {
            
        }

		public void ShowSubHeader1Animation()
		{

		}

		public void ShowHappinessIcon1Animation()
		{
			AnimationManager.Instance().LoadGuideAnimationForElement (m_HappinessIcons[0].gameObject, "guide/attribute_pop", false);
			m_HappinessIcons[0].gameObject.SetActive(true);
			// Starts the first bar step without waiting for the icon pop. The bar's own tween
			// completion then brings in icon 2.
			ShowHappinessBar1Animation();
		}

		public void ShowHappinessIcon2Animation()
		{
			AnimationManager.Instance().LoadGuideAnimationForElement (m_HappinessIcons[1].gameObject, "guide/attribute_pop", false);
			m_HappinessIcons[1].gameObject.SetActive(true);
			ShowHappinessBar2Animation();
		}

		public void ShowHappinessIcon3Animation()
		{
			AnimationManager.Instance().LoadGuideAnimationForElement (m_HappinessIcons[2].gameObject, "guide/attribute_pop", false);
			m_HappinessIcons[2].gameObject.SetActive(true);
		}

		public void ShowHappinessBar1Animation()
		{
			RectTransform barTransform = m_HappinessBarBG.gameObject.GetComponent<RectTransform>();
			Vector3 temp = barTransform.localScale;
			// The background bar is collapsed to zero width so it can grow to half width (0.5)
			// over 0.2 s after a 0.1 s delay. Its completion starts ShowHappinessIcon2Animation.
			temp.x = 0.0f;
			barTransform.localScale = temp;
			m_HappinessBarBG.gameObject.SetActive(true);

			LeanTween.scaleX(m_HappinessBarBG.gameObject, 0.5f, 0.2f).setDelay(0.1f)
			.setOnStart(()=>
			{
				m_HappinessBarBG.gameObject.SetActive(true);
			})
			.setOnComplete(()=>
			{
				ShowHappinessIcon2Animation();
			});

			SCUserPoolPartyInfo poolPartyUserInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();

			// The fill bar grows only for happiness above 1. Level 1 leaves the fill untouched,
			// level 2 fills it to half here, and level 3 continues to full in
			// ShowHappinessBar2Animation.
			if( poolPartyUserInfo.GetGuestHappinessLevel() > 1 )
			{
				barTransform = m_HappinessBarFill.gameObject.GetComponent<RectTransform>();
				temp = barTransform.localScale;
				temp.x = 0.0f;
				barTransform.localScale = temp;

				LeanTween.scaleX(m_HappinessBarFill.gameObject, 0.5f, 0.2f).setDelay(0.1f)
				.setOnStart(()=>
				{
					m_HappinessBarFill.gameObject.SetActive(true);
				});
			}
		}

		public void ShowHappinessBar2Animation()
		{
			// Completes the background bar from 0.5 to 1.0. Completion brings in the third
			// happiness icon and the recipe panel together.
			LeanTween.scaleX(m_HappinessBarBG.gameObject, 1.0f, 0.2f).setDelay(0.1f)
			.setOnStart(()=>
			{
		 		m_HappinessBarBG.gameObject.SetActive(true);
			})
			.setOnComplete(()=>
			{
				ShowHappinessIcon3Animation();
				ShowRecipePanelAnimation();
			});

			SCUserPoolPartyInfo poolPartyUserInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();

			// The fill is reset to zero width only in ShowHappinessBar1Animation when the level is
			// above 1. Level above 2 implies that, so this tween always grows from 0.5 to full.
			if( poolPartyUserInfo.GetGuestHappinessLevel() > 2 )
			{
				LeanTween.scaleX(m_HappinessBarFill.gameObject, 1.0f, 0.2f).setDelay(0.1f)
				.setOnStart(()=>
				{
					m_HappinessBarFill.gameObject.SetActive(true);
				});
			}
		}

		public void ShowSubHeader2Animation()
		{	

		}

		public void ShowRecipePanelAnimation()
		{
			m_ServeIcon.gameObject.SetAlpha(0);
			// The serve icon and the serve count fade in together over 0.2 s. Only the icon's fade
			// has an end callback.
			SCUtilities.Fade(m_ServeIcon.gameObject, 0.2f, 0.0f, 1.0f, AnimationWillStart, ServeIconAnimationDidEnd);

			m_ServeCountText.gameObject.SetAlpha(0);
			SCUtilities.Fade(m_ServeCountText.gameObject, 0.2f, 0.0f, 1.0f, AnimationWillStart);
		}

		public void ServeIconAnimationDidEnd(object inObject)
		{
			ShowSubHeader2Animation();
		}

		public void ShowRewardPanelAnimation()
		{
			m_StarGlowAnim1.SetAlpha(0);
			SCUtilities.Fade(m_StarGlowAnim1, 0.2f, 0.0f, 1.0f, AnimationWillStart);

			m_StarGlowAnim2.SetAlpha(0);
			SCUtilities.Fade(m_StarGlowAnim2, 0.2f, 0.0f, 1.0f, AnimationWillStart);

			m_XPIcon.gameObject.SetActive(true);
			AnimationManager.Instance().LoadGuideAnimationForElement(m_XPIcon.gameObject, "guide/attribute_pop", false);

			m_ChefHatsIcon.gameObject.SetActive(true);
			AnimationManager.Instance().LoadGuideAnimationForElement(m_ChefHatsIcon.gameObject, "guide/attribute_pop", false);

			m_EarlyBirdBonusIcon.gameObject.SetActive(true);
			AnimationManager.Instance().LoadGuideAnimationForElement(m_EarlyBirdBonusIcon.gameObject, "guide/attribute_pop", false);

			m_ChefHatsAmountText.gameObject.SetAlpha(0);
			SCUtilities.Fade(m_ChefHatsAmountText.gameObject, 0.2f, 0.0f, 1.0f, AnimationWillStart);

			m_XPAmountText.gameObject.SetAlpha(0);
			// The XP amount's fade end is the step that brings in the collect button.
			SCUtilities.Fade(m_XPAmountText.gameObject, 0.2f, 0.0f, 1.0f, AnimationWillStart, XPAmountTextAnimationDidEnd);
		}

		public void XPAmountTextAnimationDidEnd(object inObject)
		{
			ShowCollectButtonAnimation();
		}

		public void ShowCollectButtonAnimation()
		{
			AnimationManager.Instance().LoadGuideAnimationForElement (m_CollectButton.gameObject, "guide/attribute_pop", false, CollectButtonAnimationDidEnd);
			m_CollectButton.gameObject.SetActive(true);

			m_CollectText.gameObject.SetAlpha(0);
			// This fade has no start callback to activate the text, so the next line activates it
			// explicitly.
			SCUtilities.Fade(m_CollectText.gameObject, 0.2f, 0.0f, 1.0f);
			m_CollectText.gameObject.SetActive(true);
		}

		public void CollectButtonAnimationDidEnd(object inObject)
		{
			ShowParticleAnimation();
		}

		public void ShowParticleAnimation()
		{
			m_ParticleAnim.gameObject.SetActive(true);
			AnimationManager.Instance().LoadAnimationForElement (m_ParticleAnim, "ui/party_reward_particals", null, null, true);

			m_ParticleAnim.SetAlpha(0);
			// The particles fade only to alpha 0.5 over 1.4 s, so they stay half transparent.
			SCUtilities.Fade(m_ParticleAnim, 1.4f, 0.0f, 0.5f);
		}

		public void ShowBalloonAnimation()
		{
			for ( int i = 0; i < m_BalloonAnims.Length; i++ )
			{
				m_BalloonAnims[i].SetActive(true);
				AnimationManager.Instance().LoadAnimationForElement (m_BalloonAnims[i], "ui/ballon_fly_anim", null, null, true);

				// The first two balloons jump up to half their own height and fall back to their
				// original y. For example, y -300 with height 200 starts at 100 and moves to -300.
				// Every other balloon moves from where it is to -(height + 10), which is -210 for
				// height 200. The move takes 3 s on iPad and 2 s otherwise.
				if( i == 0 || i == 1 )
				{
					RectTransform rectTransform = m_BalloonAnims[i].GetComponent<RectTransform>();

					Vector3 temp = rectTransform.localPosition;
					float yPos = temp.y;
					temp.y = rectTransform.sizeDelta.y / 2;
					rectTransform.localPosition = temp;

					LeanTween.moveLocalY(m_BalloonAnims[i], yPos, (SCUtilities.IsDeviceIPad()) ? 3f : 2f).setOnComplete(()=>
					{
						
					});
				}
				else
				{
					RectTransform rectTransform = m_BalloonAnims[i].GetComponent<RectTransform>();
					LeanTween.moveLocalY(m_BalloonAnims[i], -rectTransform.sizeDelta.y - 10.0f, (SCUtilities.IsDeviceIPad()) ? 3f : 2f).setOnComplete(()=>
					{
						
					});
				}

				m_BalloonAnims[i].SetAlpha(0);
				SCUtilities.Fade(m_BalloonAnims[i], 0.5f, 0.0f, 1.0f);
			}
		}

		public void AnimationWillStart(object inObject)
		{
			// Used as a fade start callback so the object being faded is switched on. A null
			// argument is ignored, and a non-GameObject argument throws InvalidCastException.
			if( inObject != null )
			{
				((GameObject)inObject).SetActive(true);
			}
		}
	}
}
