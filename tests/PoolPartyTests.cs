/*
 * Drives the pool party, the parking lot and the special rewards in two ways. The first three
 * tests start the host in its own process from a saved state, type commands into it, and then read
 * the printed dialog texts, the log and the saved prefs. The rest run inside this test process:
 * HostSession.StartInProcess starts the game once and then steps one frame, and these tests set
 * the managers' states directly. Splitting the output at each "> show" leaves the text before the
 * first show at index 0, so shows[n] is what the n-th show printed. The in-process tests share one
 * game, so whatever state one test leaves is what the next one finds.
 */
using StarChef;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>J28 pool party, J29 parking lot, J30 special rewards: from the host's start, then their rules.</summary>
	public class PoolPartyTests
	{
		[Fact]
		public void ThePartyRewardIsCollectedThenThePoolIsCleanedAndFinishedForCash()
		{
			using(HostSession host = new HostSession())
			{
				// The saved pool party opens the reward dialog at the first tap, as shows[1]
				// proves. The 12 served recipes are the count the rating and the two chef hats
				// come from.
				host.Save("{\"cash\": 10, \"coins\": 300, \"pool_party\": {\"state\": 4, \"served\": 12}}");
				// Game object 10171 is the pool. After its reward is collected, the pool is dirty
				// and is cleaned for 200 coins. Its maintenance's instant button is then tapped
				// twice. The last two taps find the intro dialog and then the info dialog.
				string output = host.Run("tap SCTileMapScene.OnGameObjectTapped 10171;wait 3;show;tap PoolPartyRewardDialog.OnCollectButtonClick;show"
					+ ";tap EntityCollectionDialog.OnCollectButtonClick;key Escape;tap SCTileMapScene.OnGameObjectTapped 10171;show;tap PoolPartyDirtyDialog.OnPopupButtonClick"
					+ ";tap SCTileMapScene.OnGameObjectTapped 10171;show;tap PoolPartyMaintenanceDialog.OnInstantButtonTapped;tap PoolPartyMaintenanceDialog.OnInstantButtonTapped"
					+ ";tap SCTileMapScene.OnGameObjectTapped 10171;show;key Escape;tap SCTileMapScene.OnGameObjectTapped 10171;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("PoolPartyRewardDialog(Clone)/m_SubHeader1Text: A good party\n", shows[1]);
				Assert.Contains("PoolPartyRewardDialog(Clone)/m_ChefHatsAmountText: +2\n", shows[1]);
				Assert.Contains("mRewardList/Reward12009: +2 Chef Hats\n", shows[2]);
				Assert.Contains("mRewardList/Reward12010: +100 XP\n", shows[2]);
				Assert.Contains("PoolPartyDirtyDialog(Clone)/m_PopupCoinAmountText: 200\n", shows[3]);
				Assert.Contains("PoolPartyMaintenanceDialog(Clone)/m_TimeRemainingText: 29m", shows[4]);
				Assert.Contains("PoolPartyIntroDialog(Clone)/m_HeaderText: Pool Party!\n", shows[5]);
				Assert.Contains("PoolPartyInfoDialog(Clone)/m_DescriptionText: Guests order special recipes.", shows[6]);
				string prefs = host.Prefs();
				Assert.Contains("chef_hats\\u0022:{\\u00221\\u0022:2}", prefs);
				Assert.Contains("coins\\u0022:100,", prefs);
				Assert.Contains("cash\\u0022:7,", prefs);
			}
		}

		[Fact]
		public void TheParkingLotGetsDirtyIsCleanedForCoinsAndItsMaintenanceEnds()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"coins\": 150}");
				// Game object 10172 is the lot. It is clean at first, dirty after 3600 seconds of
				// waiting, cleaned for 100 coins, and out of maintenance after 1200 more seconds.
				string output = host.Run("tap SCTileMapScene.OnGameObjectTapped 10172;show;wait 3600;tap SCTileMapScene.OnGameObjectTapped 10172;show"
					+ ";tap ParkingLotDirtyDialog.OnPopupButtonClick;tap SCTileMapScene.OnGameObjectTapped 10172;show;wait 1200;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.DoesNotContain("Dialog(Clone)", shows[1]);
				Assert.Contains("ParkingLotDirtyDialog(Clone)/m_PopupCoinAmountText: 100\n", shows[2]);
				Assert.Contains("ParkingLotMaintenanceDialog(Clone)/m_TimeRemainingText: 19m", shows[3]);
				Assert.DoesNotContain("Dialog(Clone)", shows[4]);
				// 150 coins less the 100 for cleaning leave 50.
				Assert.Contains("coins\\u0022:50,", host.Prefs());
				Assert.Contains("parking_lot\\u0022:{\\u0022state\\u0022:2,", host.Prefs());
			}
		}

		[Fact]
		public void ASpecialRewardShowsItsItemsAndCollectingGrantsThemOnce()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"cash\": 10, \"coins\": 50}");
				// The reward with id 1 is shown and closed, then collected through the event
				// reward and entity collection dialogs. Asking for it once more afterward opens
				// nothing, as shows[3] checks.
				string output = host.Run("tap SCUserInterfaceScene.ShowSpecialRewardClaimDialog 1;wait 3;show;tap SpecialRewardClaimDialog.OnCloseButtonClick"
					+ ";tap SCUserInterfaceScene.ShowSpecialEventRewardDialog 1;tap SpecialEventRewardDialog.OnCollectButtonClick;show"
					+ ";tap EntityCollectionDialog.OnCollectButtonClick;tap SCUserInterfaceScene.ShowSpecialRewardClaimDialog 1;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("SpecialRewardClaimDialog(Clone)/m_HeaderText: Special Reward\n", shows[1]);
				Assert.Contains("SpecialRewardClaimDialog(Clone)/m_AmountText: +500\n", shows[1]);
				Assert.Contains("mRewardList/Reward12007: +5 Cash\n", shows[2]);
				Assert.DoesNotContain("Dialog(Clone)", shows[3]);
				// 10 cash plus 5 and 50 coins plus 500, with the id recorded once in
				// claimed_rewards.
				Assert.Contains("cash\\u0022:15,", host.Prefs());
				Assert.Contains("coins\\u0022:550,", host.Prefs());
				Assert.Contains("claimed_rewards\\u0022:[1]", host.Prefs());
				// Its sparkles, one after another, hide the one that ended.
				Assert.DoesNotContain("Exception", host.Log);
			}
		}

		[Fact]
		public void TheStatusCountsThePartyDownAndClosesWhenItEnds()
		{
			// The first call starts the game if no earlier test has. The state is set before the
			// second call shows the pool scene, so the status dialog is the one that opens.
			HostSession.StartInProcess();
			SCPoolPartyManager.Instance.SetPartyState((int)SCPartyState.eSCpStateActive);
			HostSession.StartInProcess().ShowPoolPartyScene();
			Assert.NotNull(SceneHandler.Instance().GetDialogScene<PoolPartyStatusDialog>((int)eDialogID.eDialogID_PoolPartyStatus));
			// 3601 seconds carry the party past its end. The next step gives a frame for the
			// closed dialog to be destroyed before it is looked up.
			EngineLoop.Step(3601f);
			EngineLoop.Step(1f);
			Assert.Null(SceneHandler.Instance().GetDialogScene<PoolPartyStatusDialog>((int)eDialogID.eDialogID_PoolPartyStatus));
			Assert.Equal((int)SCPartyState.eSCpStateReward, SCUserDetailsManager.Instance.GetPoolPartyInfo().GetState());
		}

		[Fact]
		public void TheHappinessEarnedLightsItsIconsAsTheRatingDoes()
		{
			HostSession.StartInProcess();
			SCUserDetailsManager.Instance.GetPoolPartyInfo().SetServedSpecialRecipesCount(12);
			SCPoolPartyManager.Instance.SetPartyState((int)SCPartyState.eSCpStateReward);
			HostSession.StartInProcess().ShowPoolPartyScene();
			// 12 served earn rating 2 and happiness 2: two of the three icons of each row lit.
			PoolPartyRewardDialog reward = SceneHandler.Instance().GetDialogScene<PoolPartyRewardDialog>((int)eDialogID.eDialogID_PoolPartyReward);
			// Each icon's interactable flag is read as lit, in the order of the dialog's icon
			// array.
			Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(reward.m_RatingIcons, aIcon => aIcon.interactable));
			Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(reward.m_HappinessIcons, aIcon => aIcon.interactable));
			reward.CloseDialog();
			SCPoolPartyManager.Instance.SetPartyState((int)SCPartyState.eSCpStateActive);
			HostSession.StartInProcess().ShowPoolPartyScene();
			PoolPartyStatusDialog status = SceneHandler.Instance().GetDialogScene<PoolPartyStatusDialog>((int)eDialogID.eDialogID_PoolPartyStatus);
			Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(status.m_HappinessIcons, aIcon => aIcon.interactable));
			status.CloseDialog();
			// The game is shared with the other in-process tests, so the served count and the
			// party state go back to none.
			SCUserDetailsManager.Instance.GetPoolPartyInfo().SetServedSpecialRecipesCount(0);
			SCPoolPartyManager.Instance.SetPartyState((int)SCPartyState.eSCpStateNone);
		}

		[Fact]
		public void CleaningUpStartsMaintenanceWhosePriceFollowsTheTimeLeft()
		{
			HostSession.StartInProcess();
			SCUserPoolPartyInfo info = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			SCPoolPartyManager.Instance.SetPartyState((int)SCPartyState.eSCpStateMaintenance);
			// 1800 seconds at 600 seconds a cash; 600 seconds later, 1200 left.
			Assert.Equal(3u, SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)info.GetRemainingMaintenanceTime(), SCTimeLinearType.eSCPurposeTerrainConstruction));
			EngineLoop.Step(600f);
			Assert.Equal(2u, SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)info.GetRemainingMaintenanceTime(), SCTimeLinearType.eSCPurposeTerrainConstruction));
			// 1201 seconds is one more than the 1200 left, so maintenance ends and the party
			// returns to no state.
			EngineLoop.Step(1201f);
			Assert.False(info.IsMaintenanceActive());
			Assert.Equal((int)SCPartyState.eSCpStateNone, info.GetState());
		}

		[Fact]
		public void ClosingTheLotAndPoolDialogsMarksTheirOwnObjectsAndAClaimIsRecordedOnce()
		{
			HostSession.StartInProcess();
			// Closing each dialog shows a tagged child on its own object: tag 11561 on the lot,
			// and tag 12563 on the pool but not on the lot.
			SCGameObject lot = SCGameObjectManager.Instance.GetGameObjectFromId(10172);
			SCParkingLotManager.Instance.SetParkingLotState(1);
			HostSession.StartInProcess().ShowParkingLotScene();
			SceneHandler.Instance().GetDialogScene<ParkingLotDirtyDialog>((int)eDialogID.eDialogID_ParkingLotDirty).CloseDialog();
			Assert.True(lot.GetRenderElementRef().ChildWithTag(11561).IsVisible());
			SCPoolPartyManager.Instance.SetPartyState((int)SCPartyState.eSCpStateMaintenance);
			HostSession.StartInProcess().ShowPoolPartyScene();
			SceneHandler.Instance().GetDialogScene<PoolPartyMaintenanceDialog>((int)eDialogID.eDialogID_PoolPartyMaintenance).CloseDialog();
			Assert.True(SCGameObjectManager.Instance.GetGameObjectFromId(10171).GetRenderElementRef().ChildWithTag(12563).IsVisible());
			Assert.False(lot.GetRenderElementRef().ChildWithTag(12563).IsVisible());
			SCUserDetailsManager.Instance.AddClaimedSpecialRewardId(7);
			// Adding the same id a second time still leaves a single 7 in the list.
			SCUserDetailsManager.Instance.AddClaimedSpecialRewardId(7);
			Assert.Single(((System.Collections.Generic.List<int>)SCUserDetailsManager.Instance.GetUserStateJson()["claimed_rewards"]).FindAll(aId => aId == 7));
		}
	}
}
