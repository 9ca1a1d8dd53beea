/*
 * Buys, builds and finishes terrain plots and places the board through a separate game process,
 * checking dumps, the log, and the saved coins and plot unlocks.
 */
using Xunit;

namespace Tests
{
	/// <summary>J20 expansion: terrain plots from the map, the board offer from the HUD.</summary>
	public class ExpansionTests
	{
		[Fact]
		public void APlotIsBoughtBuiltAndFinishedAndTheBoardIsPlaced()
		{
			using(HostSession host = new HostSession())
			{
				// Exactly the plot's cost is enough; one cash is too little to finish it at once.
				host.Save("{\"cash\": 1, \"coins\": 500}");
				// Plot 4 is bought, reopened while building and finished instantly; then plot 9
				// and the board placement are shown.
				string output = host.Run("tap SCTileMapScene.OnTerrainPlotTapped 4;show;tap TerrainConstructScene.BuyButtonTapped"
					+ ";tap SCTileMapScene.OnTerrainPlotTapped 4;wait 600;show;tap TerrainConstructingScene.OnInstantConstructButtonTapped;show"
					+ ";tap SCTileMapScene.OnTerrainPlotTapped 9;show;tap SCUserInterfaceScene.ShowRestaurantBoardPlacementScene;show;tap Button@mYesButton.Press", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("TerrainConstructScene(Clone)/mHeader: Dining Room\n", shows[1]);
				// The 500-coin price takes all 500 saved coins, leaving the 0 checked below.
				Assert.Contains("TerrainConstructScene(Clone)/mCoinValue: 500\n", shows[1]);
				Assert.Contains("TerrainConstructingScene(Clone)/mTimeRemainingText: 49m", shows[2]);
				Assert.Contains("TerrainConstructingScene(Clone)/mInstantConstructText: 5\n", shows[2]);
				// Finishing needs 5 cash against the 1 saved, so the cash shop opens instead.
				Assert.Contains("InAppScene(Clone)/mHeaderText: Cash\n", shows[3]);
				Assert.Contains("TerrainItemInfoScene(Clone)/mDescription: The kitchen opens at level 5.\n", shows[4]);
				Assert.Contains("RestaurantBoardPlacementScene(Clone)/mBoardNameText: Advanced Board\n", shows[5]);
				// The game object number is matched as any digits, since it is not fixed here.
				Assert.Matches("Placed game object [0-9]+ of entity 10184", host.Log);
				Assert.Contains("coins\\u0022:0,", host.Prefs());
				Assert.Contains("terrain_unlocks\\u0022:{\\u00224\\u0022:", host.Prefs());
			}
		}

		[Fact]
		public void TooFewCoinsAreCoveredWithCashAndTheBuiltPlotTellsWhatItIs()
		{
			using(HostSession host = new HostSession())
			{
				// 499 coins fall 1 short of the 500 price, the count the out-of-currency dialog
				// asks for; the 50 cash pays for it.
				host.Save("{\"cash\": 50, \"coins\": 499}");
				// The wait lets building end, so the plot's tap shows the big info scene.
				string output = host.Run("tap SCTileMapScene.OnTerrainPlotTapped 4;tap TerrainConstructScene.BuyButtonTapped;show;tap OutOfCurrencyDialog.InstantButtonTapped;wait 3600"
					+ ";tap SCTileMapScene.OnTerrainPlotTapped 4;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("OutOfCurrencyDialog(Clone)/mReqItemCount: 1\n", shows[1]);
				Assert.Contains("TerrainItemInfoBigScene(Clone)/mHeader: Dining Room\n", shows[2]);
				Assert.Contains("TerrainItemInfoBigScene(Clone)/mDescription: More tables for more guests.\n", shows[2]);
			}
		}
	}
}
