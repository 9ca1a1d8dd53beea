/*
 * The first test drives the event truck on plot 35 through a host script, from the intro to the
 * rewards, and runs it again after a restart. The other tests build an SCCommunityEventConfig from
 * the kEvent JSON and check how it picks the success reward and the leaderboard reward for a level
 * and a rank. The last test loads kEvent into the event singletons and clears them again in a
 * finally block.
 */
using System.Collections.Generic;
using StarChef;
using Xunit;

namespace Tests
{
	/// <summary>J27 the community event: from the truck through the event to its rewards, and its rules.</summary>
	public class CommunityEventTests
	{
		/// <summary>
		/// Level rewards sit at levels 1 and 5, and leaderboard rewards at level 1 for ranks up to
		/// 1 and up to 10, and at level 5 for rank 1. min_level 99 is above the player's level.
		/// </summary>
		const string kEvent = "{\"events\": [{\"id\": 7, \"sink_item\": 2001, \"sink_count\": 10, \"end\": 4102444800, \"min_level\": 99, "
			+ "\"rewards\": [{\"level\": 1, \"e_id\": 12008, \"amt\": 500}, {\"level\": 5, \"e_id\": 12008, \"amt\": 1000}], "
			+ "\"leaderboard_rewards\": [{\"level\": 1, \"max_rank\": 1, \"e_id\": 12007, \"amt\": 20}, {\"level\": 1, \"max_rank\": 10, \"e_id\": 12007, \"amt\": 10}, "
			+ "{\"level\": 5, \"max_rank\": 1, \"e_id\": 12007, \"amt\": 40}]}]}";

		static Dictionary<string, object> Events()
		{
			// Deserializes kEvent again on each call, so each test gets its own dictionaries.
			return (Dictionary<string, object>)MiniJSON.Json.Deserialize(kEvent);
		}

		[Fact]
		public void TheTruckShowsTheIntroThenTheGivenSoupPaysTheLevelAndRankRewards()
		{
			using(HostSession host = new HostSession())
			{
				// 12 soups give 12 toward the global goal of 10.
				host.Save("{\"recipes\": {\"2001\": 12}}");
				string output = host.Run("tap SCTileMapScene.OnTerrainPlotTapped 35;show;tap CommunityEventIntroDialog.OnIntroButtonClick m_ButtonText;wait 1"
					+ ";tap CommunityEventDialog.OnContributeButtonClick m_ContributeButton;wait 1;show;tap CommunityEventDialog.OnClaimButtonClick m_ClaimButton"
					+ ";tap CommunityEventSuccessDialog.OnCollectButtonClick m_CollectText;tap EntityCollectionDialog.OnCollectButtonClick;show"
					+ ";tap CommunityEventTopContributorDialog.OnCollectButtonClick m_CollectText;tap EntityCollectionDialog.OnCollectButtonClick"
					+ ";tap SCTileMapScene.OnTerrainPlotTapped 35;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("m_Desc2Text: Cook Tomato Soup and give it to the Soup Drive.\n", shows[1]);
				Assert.Contains("m_SinkItemCountText: 10\n", shows[1]);
				Assert.Contains("m_PersonalPanel/m_PlayerSinkCountText: 12\n", shows[2]);
				Assert.Contains("GoalRewardPanel1/m_SinkItemCountText: 6: +200\n", shows[2]);
				Assert.Contains("m_GlobalPanel/m_GoalSinkCountText: 12 / 10\n", shows[2]);
				Assert.Contains("m_RewardAmountText: +20\n", shows[3]);
				Assert.Contains("m_TopContributorPanelRankNumberText: 1\n", shows[3]);
				Assert.Contains("m_TitleText: Truck Away\n", shows[4]);
				// 500 coins is the level reward and 20 cash the rank-1 reward.
				Assert.Contains("coins\\u0022:500,", host.Prefs());
				Assert.Contains("cash\\u0022:20,", host.Prefs());
				// Started again, the ended event pays nothing more.
				output = host.Run("wait 1;tap SCTileMapScene.OnTerrainPlotTapped 35;show", "--api 22");
				Assert.Contains("m_TitleText: Truck Away\n", output);
				Assert.Contains("cash\\u0022:20,", host.Prefs());
			}
		}

		[Fact]
		public void TheSuccessRewardIsThatOfTheHighestLevelReached()
		{
			SCCommunityEventConfig config = new SCCommunityEventConfig((Dictionary<string, object>)((List<object>)Events()["events"])[0]);
			// Level 4 falls in the level-1 tier, so it gets 500; level 9 falls in the level-5
			// tier, so it gets 1000.
			Assert.Equal(500, config.GetRewardConfigForLevel(4).GetRewardItemCount());
			Assert.Equal(1000, config.GetRewardConfigForLevel(9).GetRewardItemCount());
		}

		[Fact]
		public void TheLeaderboardRewardIsTheBestForTheRankAndNoneBeyondTheLast()
		{
			SCCommunityEventConfig config = new SCCommunityEventConfig((Dictionary<string, object>)((List<object>)Events()["events"])[0]);
			Assert.Equal(20, config.GetLeaderboardRewardConfigForLevel(1, 1).GetRewardItemCount());
			// Level 3 uses the level-1 rows, and rank 4 is within max_rank 10, so it gets 10;
			// level 6 at rank 1 uses the level-5 row, so it gets 40.
			Assert.Equal(10, config.GetLeaderboardRewardConfigForLevel(3, 4).GetRewardItemCount());
			Assert.Equal(40, config.GetLeaderboardRewardConfigForLevel(6, 1).GetRewardItemCount());
			// At level 6 the only row covers rank 1, so rank 11 gets null.
			Assert.Null(config.GetLeaderboardRewardConfigForLevel(6, 11));
		}

		[Fact]
		public void APlayerBelowTheEventsLevelIsNotEligibleAndCollectsNothingForIt()
		{
			SCCommunityEventConfigManager.Instance.LoadFromJson(Events());
			// Loading null into the event manager clears any player state from earlier tests.
			SCCommunityEventManager.Instance().LoadFromJson(null);
			try
			{
				// The event is active, but min_level 99 leaves the player below it, so the player
				// is not eligible and the recipe id is 0.
				Assert.True(SCCommunityEventManager.Instance().HasAnyActiveCommunityEventButNotEligible());
				Assert.Equal(0u, SCCommunityEventManager.Instance().GetCommunityEventRecipeID().Key);
			}
			finally
			{
				// Both singletons are cleared even when an assertion fails, so kEvent does not
				// stay loaded after this test.
				SCCommunityEventConfigManager.Instance.LoadFromJson(null);
				SCCommunityEventManager.Instance().LoadFromJson(null);
			}
		}
	}
}
