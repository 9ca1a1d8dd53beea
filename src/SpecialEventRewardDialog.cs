/*
 * Shows one special-event reward held in an SCRewardInfo and lets the player collect it.
 * SetRewardInfo must run before SetupScene, because SetupScene calls UpdateUI, which fills the
 * icon, amount and texts from the first reward item. Collecting maps each item to an entity id and
 * amount for the entity collection dialog, records the reward id as claimed, and closes.
 * UpdateSparkAnimation passes itself as the completion callback, so once started, randomly chosen
 * sparkles play one after another.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	public class SpecialEventRewardDialog : DialogScene
	{	
		public GameObject[] m_Sparkles;
		public Image m_Char;
		public Image m_Icon;
		public Image m_CashIcon;
		public Button m_CollectButton;
		public Text m_Header3dText;
		public Text m_DescriptionText;
		public Text m_AmountText;
		public Text m_CollectTextt;		
		/// <summary>
		/// The reward being shown. While it is null, UpdateUI leaves the cleared texts and
		/// ClaimRewards does nothing.
		/// </summary>
		private SCRewardInfo mRewardInfo = null;
		
		public void SetRewardInfo( SCRewardInfo inRewardInfo )
		{
			mRewardInfo = inRewardInfo;
		}
		
		public SCRewardInfo GetRewardInfo()
		{
			return mRewardInfo;
		}
		
		public void ClaimRewards()
		{
			if( GetRewardInfo() != null )
			{
				List<SCRewardItemInfo> rewardItemInfos = GetRewardInfo().GetRewardItemInfos();
				List<KeyValuePair<int, int>> rewardValues = new List<KeyValuePair<int, int>>();
				for( int i = 0;  i < rewardItemInfos.Count; i++ )
				{	
					SCRewardItemInfo rewardItemInfo = rewardItemInfos[i];
					
					// Cash is granted as the KEY entity and chef hats as STAR. Any reward type not
					// listed here is skipped.
					switch( rewardItemInfo.GetRewardType() )
					{
					case SCRewardManager.RewardType.CASH:
						rewardValues.Add(new KeyValuePair<int, int>((int)EntityId.KEY, rewardItemInfo.GetAmount()));
						break;
					case SCRewardManager.RewardType.COINS:
						rewardValues.Add(new KeyValuePair<int, int>((int)EntityId.COIN, rewardItemInfo.GetAmount()));
						break;
					case SCRewardManager.RewardType.XP:
						rewardValues.Add(new KeyValuePair<int, int>((int)EntityId.XP, rewardItemInfo.GetAmount()));
						break;					
					case SCRewardManager.RewardType.CHEFHATS:
						rewardValues.Add(new KeyValuePair<int, int>((int)EntityId.STAR, rewardItemInfo.GetAmount()));
						break;
					}
				}
				
				// The collection dialog appears only if at least one item mapped to an entity.
				if( rewardValues.Count > 0 )
				{
					SceneHandler.Instance().ShowEntityCollectionDialog( rewardValues, (int)DIALOG_SCENE_ID.ENTITY_COLLECTION_DIALOG, (int)DialogTypes.ST);
				}
				
				// The reward id is recorded as claimed even when no item mapped to an entity.
				SCUserDetailsManager.Instance.AddClaimedSpecialRewardId(GetRewardInfo().GetId());
			}				
		}
		
		public void UpdateUI()
		{
			if( GetRewardInfo() != null && GetRewardInfo().GetRewardItemInfos().Count > 0 )
			{
				// Only the first reward item is displayed, even when the reward holds several.
				SCRewardItemInfo rewardItemInfo = GetRewardInfo().GetRewardItemInfos()[0];
				List<string> facebookIcons = SCFacebookHandler.Instance.GetIcons(rewardItemInfo);
				
				if( facebookIcons.Count > 0 )
				{
					UIUtilities.FillImage (m_Icon, facebookIcons[0], null, "gen_texture/", true);
				}
				// Cash shows the separate cash icon in place of the icon loaded above.
				if( rewardItemInfo.GetRewardType() == SCRewardManager.RewardType.CASH )
				{
					m_Icon.gameObject.SetActive(false);
					m_CashIcon.gameObject.SetActive(true);

				}
				else
				{
					m_Icon.gameObject.SetActive(true);
					m_CashIcon.gameObject.SetActive(false);
				}
				m_AmountText.text = string.Format("+{0}", rewardItemInfo.GetAmount());
				m_DescriptionText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(GetRewardInfo().GetDescriptionKey());
				m_Header3dText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(GetRewardInfo().GetHeaderKey());
			}
		}
		
		public override void SetupScene()
		{
			base.SetupScene();

			for (int i = 0; i < m_Sparkles.Length; i++)
			{
				m_Sparkles[i].SetActive(false);
			}
			
			m_CashIcon.gameObject.SetActive(false);
			
			m_CollectButton.onClick.AddListener(() => {
				OnCollectButtonClick(null);
			});
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_AmountText, "spl_rwd_amt", true);
			// The amount and description are cleared so that, without a reward, they stay blank
			// instead of keeping any previous text. UpdateUI then fills them when a reward exists.
			m_AmountText.text = string.Empty;
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_DescriptionText, "spl_rwd_desc");
			m_DescriptionText.text = string.Empty;
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_CollectTextt, "spl_rwd_clct");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Header3dText, "gift_for_you_hdr");
			UpdateUI();
		}

		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);
		}

		public void OnCollectButtonClick(GameObject inObject)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			
			ClaimRewards();
			
			CloseDialog();
		}	
		
		public void OnCloseButtonClick(GameObject inObject)
		{
            SCAudioManager.SC_PLAY_SFX("tap");
            CloseDialog();
		}
		public void UpdateSparkAnimation( object inObject )
		{
			if( inObject != null )
			{
				((GameObject)inObject).SetActive(false);
			}
			
			if( m_Sparkles.Length > 0 )
			{
				// Random.Range with int arguments excludes the upper bound, so the index is in
				// 0..Length-1. The same sparkle can be picked twice in a row.
				GameObject myAnimObj = m_Sparkles[UnityEngine.Random.Range( 0, m_Sparkles.Length )];
				if(myAnimObj != null)
				{
					// Passing this method as the end callback plays the next random sparkle each
					// time one finishes.
					AnimationManager.Instance().LoadAnimationForElement(myAnimObj, "ui/sparkle_anim", null, null, false, 1, UpdateSparkAnimation );
				}
			}
		}
	}
}
