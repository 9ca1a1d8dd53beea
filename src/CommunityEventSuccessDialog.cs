/*
 * Success dialog for a finished community event. Setup reads the current event info, its config by
 * id and the reward config for the player's level, then fills icons, counts and texts. Collecting
 * opens an entity collection dialog for the single reward and waits for its finish callback. That
 * callback sends analytics and marks the reward claimed. It then either opens the top-contributor
 * dialog or ends the event, saves the user state and closes this dialog. Each handler fetches the
 * event info from the manager again rather than keeping it in a field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
/*
    Occurs when event is over and player had achieved enough points
*/
	public class CommunityEventSuccessDialog : DialogScene {
		/// <summary>
		/// Receives the star glow animation that is loaded at the end of SetupScene.
		/// </summary>
		public GameObject			m_StarGlowAnim;
		
		public GameObject			m_ContributorPanel;	// If this player is one of the top X contributors, there will be an extra panel
		
		public Image				m_SinkItemIcon;
		public Image				m_RewardIcon;
		public Image				m_VanIcon;
		
		public Text					m_HeaderText;
		public Text					m_SubHeaderText;
		public Text					m_ContributionCountText;
		public Text					m_RewardText;
		public Text					m_CollectText;
		public Text					m_RewardAmountText;
		
		public override void
		SetupScene() {
			base.SetupScene();
			
			SCCommunityEventInfo communityEventInfo = SCCommunityEventManager.Instance( ).GetCommunityEventInfo( );
            SCCommunityEventConfig communityEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId( communityEventInfo.GetId( ) );
            // Reward chosen by the player's level. Its item count feeds the +N amount label.
            SCCommunityEventRewardConfig eventRewardConfig = communityEventConfig.GetRewardConfigForLevel(communityEventInfo.GetPlayerInfo().GetLevel());
			
			m_VanIcon.gameObject.SetActive(true);
			// Each icon-load callback records the texture name once in mLoadedTextureNames, and
			// ignores a null texture or a null list.
			communityEventInfo.LoadVanIcon( m_VanIcon, (Texture2D texObj) => { if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name) ) { mLoadedTextureNames.Add(texObj.name); } }, "gen_texture/CommunityEventSuccessDialog/" ) ;
			
			m_ContributorPanel.SetActive( false ); // start off false

			// Body text 
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_HeaderText, "chty_succ_sce_cong", false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_SubHeaderText, "chty_succ_sce_cont", false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_ContributionCountText, "chty_succ_sce_your_cont", false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_RewardText, "chty_succ_sce_rwd", false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_RewardAmountText, "chty_succ_sce_amt", false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_CollectText, "chty_succ_sce_clct", false, false, false );

			// These localized strings replace the text set just above, so the key lookups win for
			// the header and subheader. The reward and collect labels are overridden the same way
			// further down.
			m_HeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey( "CONGRATS", string.Empty );
			m_SubHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey( "CMNTY_SCS_SUB_HD", string.Empty );
			
			// Event Icon
			communityEventInfo.LoadSinkItemIcon( m_SinkItemIcon, (Texture2D texObj) => { if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name) ) { mLoadedTextureNames.Add(texObj.name); } }, "gen_texture/CommunityEventSuccessDialog/" );
			
			// Shows the player's sink count with thousands separators, then centres the sink icon
			// against that label with AlignHorizontalCenter.
			m_ContributionCountText.text = SCUtilities.GetThousandsSeparatedStringFromInt( communityEventInfo.GetPlayerInfo().GetSinkCount() );
			UIUtilities.AlignHorizontalCenter( m_SinkItemIcon.gameObject, m_ContributionCountText );
			
			m_RewardText.text = CLocalizationManager.Instance().GetLocalizedStringForKey( "CMNTY_SCS_RWD", string.Empty );
			m_CollectText.text = CLocalizationManager.Instance().GetLocalizedStringForKey( "COLLECT", string.Empty );
			communityEventInfo.LoadCompletionRewardIcon(m_RewardIcon, (Texture2D texObj) => { if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name) ) { mLoadedTextureNames.Add(texObj.name); } }, "gen_texture/CommunityEventSuccessDialog/" );
			// The count gets a leading plus sign, so a reward count of 25 reads +25.
			m_RewardAmountText.text = string.Format("+{0}", SCUtilities.GetThousandsSeparatedStringFromInt(eventRewardConfig.GetRewardItemCount()));
			UIUtilities.AlignHorizontalCenter( m_RewardIcon.gameObject, m_RewardAmountText );
			
			AnimationManager.Instance().LoadAnimationForElement(
			this.m_StarGlowAnim, 
			"ui/star_glow_anim", null);
		}
		
		public void
		OnCollectButtonClick ( GameObject inButton ) {
			SCAudioManager.SC_PLAY_SFX( "tap" );
			
			SCCommunityEventInfo communityEventInfo = SCCommunityEventManager.Instance( ).GetCommunityEventInfo ( );
			SCCommunityEventConfig communityEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId( communityEventInfo.GetId( ) );
			SCCommunityEventRewardConfig eventRewardConfig = communityEventConfig.GetRewardConfigForLevel( communityEventInfo.GetPlayerInfo( ).GetLevel( ) );
			
			// A one-entry list pairing the reward item id with its count, which is the form the
			// collection dialog takes.
			List<KeyValuePair<int, int>> rewardList= new List<KeyValuePair<int, int>>();
			rewardList.Add(new KeyValuePair<int, int>(eventRewardConfig.GetRewardItemId(), eventRewardConfig.GetRewardItemCount()));
			
			// The same id is used to show the collection dialog and then to fetch it, so the
			// two must match.
			SceneHandler.Instance( ).ShowEntityCollectionDialog( rewardList, (int)DIALOG_SCENE_ID.ENTITY_COLLECTION_DIALOG, (int)DialogTypes.ST );
			EntityCollectionDialog entityCollectionDialog = SceneHandler.Instance().GetDialogScene<EntityCollectionDialog> ((int)DIALOG_SCENE_ID.ENTITY_COLLECTION_DIALOG);
			// The finish callback is wired only if the dialog is found. Otherwise
			// RewardCollectionDidFinish is not triggered from here, and the claim is never
			// recorded.
			if (entityCollectionDialog != null) {entityCollectionDialog.SetCollectionDidFinishSelector( this.RewardCollectionDidFinish );}
		}

		public void
		RewardCollectionDidFinish ( object inObj ) {
			SCCommunityEventInfo communityEventInfo = SCCommunityEventManager.Instance( ).GetCommunityEventInfo( );
			SCCommunityEventConfig communityEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId( communityEventInfo.GetId( ) );
            // A null result sends the flow to TerminateCommunityEvent below. A non-null result
            // opens the top contributor dialog instead.
            SCCommunityEventRewardConfig communityEventRewardConfig = communityEventConfig.GetLeaderboardRewardConfigForLevel(communityEventInfo.GetPlayerInfo().GetLevel(),communityEventInfo.GetPlayerInfo().GetRank()); // can be null

			double currTime = SCGameTimeManager.Instance( ).GetCurrentTime( );
            double endTime = communityEventConfig.GetEndTime( );
			// Seconds from now until the event's end time. For example, an end of 5000 and a
			// current time of 4200 give 800. The value is negative once the end has passed.
			double durationSeconds = (endTime - currTime);
            
            SCEventManager.Instance.SendCommunityEventCompleted(communityEventInfo.GetId(),durationSeconds);
            SCEventManager.Instance.SetCommunityEventGlobalCompletedCustomDimension();
			
			// This is set before the save call below and before either follow-up path runs.
			communityEventInfo.SetClaimedSuccessfulReward( true );
			
			if ( communityEventRewardConfig != null ) {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventTopContributorDialog();
			} else {
				SCCommunityEventManager.Instance( ).TerminateCommunityEvent( );
			}
			
			SCUserStateManager.Instance.SaveUserStateForPlayer(false,false);
			
			CloseDialog( );
		}
	}
}
