/*
 * Shows the reward screen for the current community event's top contributor. SetupScene reads the
 * event info and the player's info, looks up the reward config for the player's level and rank,
 * and fills the labels, icons, glow animation and contributor panel. Collect opens the entity
 * collection dialog with that reward. When collection finishes, the event is terminated, the user
 * state is saved, an open CommunityEventDialog is told, and this dialog closes. Texture names from
 * both icon loads are gathered in mLoadedTextureNames.
 */
using UnityEngine;
using Neuron;
using P31;
using Neuron.GameNetworking;
using System.Collections.Generic;
using LitJson;

namespace StarChef
{
	public class CommunityEventTopContributorDialog : DialogScene
	{
		public GameObject m_ContributorPanel;
		public GameObject m_StarGlowAnim;
		public UnityEngine.UI.Image m_VanIcon; 
		public UnityEngine.UI.Image m_SinkItemIcon;
		public UnityEngine.UI.Image m_RewardIcon;
		public UnityEngine.UI.Text m_HeaderText;
		public UnityEngine.UI.Text m_SubHeaderText;
		public UnityEngine.UI.Text m_ContributionCountText;
		public UnityEngine.UI.Text m_RewardText;
		public UnityEngine.UI.Text m_CollectText;
		public UnityEngine.UI.Text m_RewardAmountText;	

		// Contributor Panel
		public UnityEngine.UI.Image m_TopContributorPanelPlayerPic;
		public UnityEngine.UI.Text m_TopContributorPanelRestaurantNameText;
		public UnityEngine.UI.Text m_TopContributorPanelRankNumberText;
		
		public override void SetupScene()
		{
			base.SetupScene();
			
			SCCommunityEventInfo inCommunityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
			SCCommunityEventConfig inCommunityEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(inCommunityEventInfo.GetId());
			// The reward depends on both the player's level and rank. OnCollectButtonClick repeats
			// the same lookup, so the shown reward and the granted one come from the same inputs.
			SCCommunityEventRewardConfig inCommunityEventReward = inCommunityEventConfig.GetLeaderboardRewardConfigForLevel(inCommunityEventInfo.GetPlayerInfo().GetLevel(),
				inCommunityEventInfo.GetPlayerInfo().GetRank());
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HeaderText, "chty_succ_sce_cong", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_SubHeaderText, "chty_succ_sce_cont", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ContributionCountText, "chty_succ_sce_your_cont", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RewardText, "chty_succ_sce_rwd", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RewardAmountText, "chty_succ_sce_amt", true, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_CollectText, "chty_succ_sce_clct", false, false, false);
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_TopContributorPanelRankNumberText, "chty_suc_blc_rnk", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_TopContributorPanelRestaurantNameText, "chty_suc_blc_rest_name", false, false, false);
		
			// These assignments come after the config styling above, so the localized strings are
			// what the header and sub-header show.
			m_HeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("TOP_CONTRIB", 
				string.Empty);
			m_SubHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_TC_SUB_HD", 
				string.Empty);
			
			// The load callback adds each texture name at most once and ignores a null texture or
			// a null list.
			inCommunityEventInfo.LoadSinkItemIcon(m_SinkItemIcon, 
				( Texture2D texObj ) => { 
				if ( mLoadedTextureNames != null && 
						texObj != null && 
						! mLoadedTextureNames.Contains( texObj.name ) )
				{
					mLoadedTextureNames.Add( texObj.name );
				}
			},
			"gen_texture/CommunityEventTopContributorDialog/"); 
			
			m_ContributionCountText.text = SCUtilities.GetThousandsSeparatedStringFromInt(
			        inCommunityEventInfo.GetPlayerInfo().GetSinkCount());
			
			// Alignment runs after the count text is set, so it works with the final number's
			// width.
			UIUtilities.AlignHorizontalCenter ( m_SinkItemIcon.gameObject, m_ContributionCountText );
			
			m_RewardText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CMNTY_TC_RWD", 
				string.Empty);
			m_CollectText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("COLLECT", 
				string.Empty);
			
			inCommunityEventInfo.LoadLeaderboardRewardIcon(m_RewardIcon, 
				inCommunityEventInfo.GetPlayerInfo().GetRank(),
				( Texture2D texObj ) => { 
				if ( mLoadedTextureNames != null && 
						texObj != null && 
						! mLoadedTextureNames.Contains( texObj.name ) )
				{
					mLoadedTextureNames.Add( texObj.name );
				}
			},
			"gen_texture/CommunityEventTopContributorDialog/");
			// The count is first turned into a separated string and then prefixed with a plus
			// sign.
			m_RewardAmountText.text = string.Format("+{0:n0}",
					SCUtilities.GetThousandsSeparatedStringFromInt(inCommunityEventReward.GetRewardItemCount()));
			
			// The van icon stays hidden while the contributor panel is shown. The glow object's
			// own Image is turned off before the star glow animation is loaded onto it.
			m_VanIcon.gameObject.SetActive(false);
			m_ContributorPanel.SetActive(true);
			// Animation
			if ( m_StarGlowAnim.GetComponent<UnityEngine.UI.Image>() != null )
			{
				m_StarGlowAnim.GetComponent<UnityEngine.UI.Image>().enabled = false;
			}
			
			AnimationManager.Instance().LoadAnimationForElement( m_StarGlowAnim, "ui/star_glow_anim", null, null, true, 1, null );
			
			SetupContributorPanel();
		}
		
		/// <summary>
		/// The default photo is filled first, so a picture shows until PlayerInfoLoader fills the
		/// photo and restaurant name from the player's game, Facebook and Game Center ids.
		/// </summary>
		public void SetupContributorPanel()
		{	
			SCCommunityEventInfo inCommunityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
			SCCommunityPlayerInfo inPlayerInfo = inCommunityEventInfo.GetPlayerInfo();
			
			UIUtilities.FillImage( m_TopContributorPanelPlayerPic, "assets/images/ui_graphics/social_scene/default_photo.png",null, "gen_texture/",true );
			PlayerInfoLoader.LoadPlayerInfo( m_TopContributorPanelPlayerPic, m_TopContributorPanelRestaurantNameText,inPlayerInfo.GetGameID(), 
				inPlayerInfo.GetFBID(), 
				inPlayerInfo.GetGCID(), 
				inPlayerInfo.GetRestaurantName() );
			
			m_TopContributorPanelRankNumberText.text = SCUtilities.GetThousandsSeparatedStringFromInt(
				inCommunityEventInfo.GetPlayerInfo().GetRank());
			
		}
		
		
		public void OnCollectButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			SCCommunityEventInfo inCommunityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
			SCCommunityEventConfig inCommunityEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(inCommunityEventInfo.GetId());
			SCCommunityEventRewardConfig inCommunityEventReward = inCommunityEventConfig.GetLeaderboardRewardConfigForLevel(inCommunityEventInfo.GetPlayerInfo().GetLevel(),
				inCommunityEventInfo.GetPlayerInfo().GetRank());
			
			// The collection holds a single pair: the reward item id and its count for the
			// player's level and rank.
			List<KeyValuePair<int, int>> inCollectionItems = new List<KeyValuePair<int, int>>();
			inCollectionItems.Add( new KeyValuePair<int, int>( inCommunityEventReward.GetRewardItemId(), inCommunityEventReward.GetRewardItemCount() ) );
			// The selector is attached only if the collection dialog can be found. If it can't, the event
			// is not terminated and this dialog stays open.
			SceneHandler.Instance().ShowEntityCollectionDialog(inCollectionItems, (int)DIALOG_SCENE_ID.ENTITY_COLLECTION_DIALOG, (int)DialogTypes.ST);
			EntityCollectionDialog inEntityCollectionDialog = SceneHandler.Instance().GetDialogScene<EntityCollectionDialog>((int)DIALOG_SCENE_ID.ENTITY_COLLECTION_DIALOG);
			if(inEntityCollectionDialog != null)
			{
				inEntityCollectionDialog.SetCollectionDidFinishSelector(RewardCollectionDidFinish);
			}
			
		}
		
		/// <summary>
		/// Completion handler for the reward collection. The event is terminated and saved before
		/// the open CommunityEventDialog is told, and this dialog closes last.
		/// </summary>
		public void RewardCollectionDidFinish( object inObj )
		{
			SCCommunityEventManager.Instance().TerminateCommunityEvent();
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			
			// CommunityEventDialog is told only if it is visible and can be found; otherwise this
			// dialog simply closes.
			if(SceneHandler.Instance().IsCommunityEventDialogVisible())
			{
				CommunityEventDialog inCommunityEventDialog = SceneHandler.Instance().GetDialogScene<CommunityEventDialog>((int)eDialogID.eDialogID_CommunityEvent);
				if( inCommunityEventDialog != null)
				{
					inCommunityEventDialog.TopContributorRewardCollectionDidFinish(this); 
				}
			}
			
			CloseDialog();
		}
		
	}
}
