/*
 * Builds the community event dialog from the event info that the community event manager holds.
 * SetupScene gives the personal panel at least one goal panel per configured goal, sets up the
 * three panels, draws once and then sends a zero contribution. UpdatePanels is the only redraw
 * path: setup, each contribution and the contribution callbacks all end there. Each redraw reads
 * the stock and the counts afresh. SetupScene must run first, because the redraw indexes goal
 * panels by goal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The community truck's event: the top, the player's panel (contribution, goal rewards,
	/// progress, the sink items to give), the community's panel (total, goal, the success reward
	/// for the player's level, claim once the goal is reached, time left) and the contributors.
	/// </summary>
	public class CommunityEventDialog : DialogScene
	{
		public CommunityEventTopPanel m_TopPanel;
		public CommunityEventBottomPanel m_BottomPanel;
		public CommunityEventPersonalPanel m_PersonalPanel;
		public CommunityEventGlobalPanel m_GlobalPanel;

		public override void SetupScene()
		{
			base.SetupScene();
			SCCommunityEventConfig aConfig = SCCommunityEventManager.Instance().GetCommunityEventInfo().GetConfig();
			// A goal panel for each goal of the event.
			List<CommunityEventGoalRewardPanel> aGoalPanels = new List<CommunityEventGoalRewardPanel>(m_PersonalPanel.m_GoalRewardPanels);
			// Scene panels are kept and panels are only ever added, so three panels and five goals
			// give two new ones. Panels beyond the goal count are left unfilled.
			while (aGoalPanels.Count < aConfig.GetGoalConfigs().Count)
			{
				GameObject aPanel = new GameObject("GoalRewardPanel" + aGoalPanels.Count);
				aPanel.transform.SetParent(m_PersonalPanel.transform, false);
				aGoalPanels.Add(aPanel.AddComponent<CommunityEventGoalRewardPanel>());
			}
			m_PersonalPanel.m_GoalRewardPanels = aGoalPanels.ToArray();
			m_PersonalPanel.Setup();
			m_GlobalPanel.Setup();
			m_BottomPanel.Setup();
			UpdatePanels();
			// The panels are drawn first from the info already held. The zero contribution passes
			// UpdatePanels as its callback, so they are drawn again through it.
			SCCommunityEventManager.Instance().SendContribution(0, UpdatePanels);
		}

		/// <summary>
		/// The panels show the player's and the community's counts as last answered.
		/// </summary>
		public void UpdatePanels()
		{
			SCCommunityEventInfo aInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
			// Leaves every panel as it was when no event info is held.
			if (aInfo == null)
			{
				return;
			}
			SCCommunityEventConfig aConfig = aInfo.GetConfig();
			SCCommunityPlayerInfo aPlayerInfo = aInfo.GetPlayerInfo();
			List<SCCommunityEventGoalConfig> aGoals = aConfig.GetGoalConfigs();
			for (int i = 0; i < aGoals.Count; i++)
			{
				CommunityEventGoalRewardPanel aPanel = m_PersonalPanel.m_GoalRewardPanels[i];
				aPanel.m_GoalConfig = aGoals[i];
				aPanel.m_SinkItemCountText.text = SCUtilities.GetThousandsSeparatedStringFromInt(aGoals[i].mSinkCount) + ": +" + SCUtilities.GetThousandsSeparatedStringFromInt(aGoals[i].mRewardItemCount);
				// A goal is ticked once the player's own count reaches it. With goals of 100, 250
				// and 500 and a count of 200, only the first is ticked.
				aPanel.m_TickMarkElement.gameObject.SetActive(aPlayerInfo.GetSinkCount() >= aGoals[i].mSinkCount);
				aInfo.LoadSinkItemIcon(aPanel.m_SinkItemIcon, null, "gen_texture/CommunityEventDialog/");
			}
			// The bar runs to the last goal, or to the event's sink item count when there are no
			// goals. With the goals above and a count of 200 it shows 0.4, and Max(1, …) keeps a
			// zero target from dividing by zero.
			int aLastGoal = (aGoals.Count > 0) ? aGoals[aGoals.Count - 1].mSinkCount : aConfig.GetSinkItemCount();
			m_PersonalPanel.m_LoaderAnimElement.SetProgress((float)aPlayerInfo.GetSinkCount() / System.Math.Max(1, aLastGoal));
			m_PersonalPanel.m_PlayerSinkCountText.text = SCUtilities.GetThousandsSeparatedStringFromInt(aPlayerInfo.GetSinkCount());
			int aInStock = SCGameStateManager.Instance.GetCookedRecipeCount((uint)aConfig.GetSinkItemId());
			// The counter starts at the whole stock of the sink dish. Contributing is allowed only
			// with some stock while the event is running.
			m_PersonalPanel.m_CounterPanel.SetMaxCount(aInStock);
			m_PersonalPanel.m_CounterPanel.SetCount(aInStock);
			m_PersonalPanel.m_ContributeButton.interactable = aInStock > 0 && !aInfo.IsEventOver();
			// Clamped at zero, so an ended event shows no negative time.
			string aTimeLeft = SCUtilities.GetShortStringForTime(System.Math.Max(0.0, aConfig.GetEndTime() - SCGameTimeManager.Instance().GetCurrentTime()));
			m_PersonalPanel.m_RemainingTimeText.text = aTimeLeft;
			m_GlobalPanel.m_RemainingTimeText.text = aTimeLeft;

			m_GlobalPanel.m_GoalSinkCountText.text = SCUtilities.GetThousandsSeparatedStringFromInt(aInfo.GetGlobalSinkCount()) + " / " + SCUtilities.GetThousandsSeparatedStringFromInt(aConfig.GetSinkItemCount());
			m_GlobalPanel.m_ProgressElement.fillAmount = (float)aInfo.GetGlobalSinkCount() / System.Math.Max(1, aConfig.GetSinkItemCount());
			SCCommunityEventRewardConfig aReward = aConfig.GetRewardConfigForLevel(aPlayerInfo.GetLevel());
			// Empty when no reward is configured for the player's level.
			m_GlobalPanel.m_RewardAmountText.text = (aReward != null) ? SCUtilities.GetThousandsSeparatedStringFromInt(aReward.GetRewardItemCount()) : string.Empty;
			aInfo.LoadCompletionRewardIcon(m_GlobalPanel.m_CompletionRewardIcon, null, "gen_texture/CommunityEventDialog/");
			// Time-up shows only when the event ended without the community goal reached.
			m_GlobalPanel.m_EventCompletionText.gameObject.SetActive(aInfo.IsCommunityGoalReached());
			m_GlobalPanel.m_ClaimButton.gameObject.SetActive(aInfo.IsEventOver());
			m_GlobalPanel.m_TimeUpText.gameObject.SetActive(aInfo.IsEventOver() && !aInfo.IsCommunityGoalReached());

			CommunityEventContributorPanel aContributor = m_BottomPanel.m_ContributorsBlockPanel;
			aContributor.mPlayerInfo = aPlayerInfo;
			aContributor.m_RestaurantNameText.text = aPlayerInfo.GetRestaurantName();
			aContributor.m_ContributionCountText.text = SCUtilities.GetThousandsSeparatedStringFromInt(aPlayerInfo.GetSinkCount());
			aContributor.m_SmallRankNumberText.text = SCUtilities.GetThousandsSeparatedStringFromInt(aPlayerInfo.GetRank());
		}

		/// <summary>
		/// The sink items counted on the player's counter leave the stock for the event.
		/// </summary>
		public void OnContributeButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			SCCommunityEventConfig aConfig = SCCommunityEventManager.Instance().GetCommunityEventInfo().GetConfig();
			// Capped at the current stock in case the counter is stale: a counter of 12 with 8 in
			// stock gives 8. Nothing happens at zero.
			int aCount = System.Math.Min(m_PersonalPanel.m_CounterPanel.GetCount(), SCGameStateManager.Instance.GetCookedRecipeCount((uint)aConfig.GetSinkItemId()));
			if (aCount <= 0)
			{
				return;
			}
			// The dishes leave the local stock before the contribution is sent, and its callback
			// redraws the panels.
			SCGameStateManager.Instance.UseRecipe((uint)aConfig.GetSinkItemId(), aCount);
			SCCommunityEventManager.Instance().SendContribution(aCount, UpdatePanels);
		}

		/// <summary>
		/// Once the event is over: its success or failure.
		/// </summary>
		public void OnClaimButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			// Closes this dialog, then asks the interface scene to show the community event dialog
			// again.
			CloseDialog();
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventDialog();
		}

		public void OnInfoButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventInfoDialog();
		}

		public void OnCloseButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			CloseDialog();
		}

		/// <summary>
		/// The top contributor collected the leaderboard reward and the event has ended.
		/// </summary>
		public void TopContributorRewardCollectionDidFinish(object inObject)
		{
			// inObject is not read.
			CloseDialog();
		}
	}
}
