/*
 * Checks cooking and storage in two ways. Host tests write a saved state and type a command script
 * into a separate game process. They split its output on "> show", so index 1 is the first dump,
 * and check those dumps, the log and the saved prefs. In-process tests start the game inside the
 * test process once and call the scenes and the static cook-time calculation directly. Scene()
 * opens the stove's scene only on its first call and keeps it in a static field, so any state a
 * test leaves on it, such as the serving count, carries into the next test that uses it.
 */
using StarChef;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>J21 cooking and J22 storage: from the host's start, then the rules they rest on.</summary>
	public class CookingTests
	{
		[Fact]
		public void ATappedStationCooksTwoServingsAndTheirCollectGoesToStock()
		{
			using(HostSession host = new HostSession())
			{
				// Two servings use four of ingredient 4001 and both of 4002, which leaves the 1
				// and 0 checked in the prefs at the end.
				host.Save("{\"cash\": 50, \"level\": 3, \"ingredients\": {\"4001\": 5, \"4002\": 2}}");
				// Opens station 1 and raises the servings from one to two. It then starts cooking,
				// waits, collects, closes with Escape and reopens the station, while the log is
				// watched for exceptions.
				string output = host.Run("tap SCTileMapScene.OnGameObjectTapped 1;tap RecipeCookScene.HandleUnitCountPlus;show"
					+ ";tap RecipeCookScene.HandleButtonAction 2;wait 200;show;tap RecipeCookScene.HandleButtonAction 4;show"
					+ ";key Escape;tap SCTileMapScene.OnGameObjectTapped 1;wait 2", "--api 22");
				// Element 0 holds everything printed before the first show, so shows[1] to
				// shows[3] are the three dumps in order.
				string[] shows = output.Split("> show");
				Assert.Contains("m_RecipeCookTags/m_RecipeName: Tomato Soup\n", shows[1]);
				// Two tomatoes per serving times two servings gives the needed 4.
				Assert.Contains("m_RecipeIngrediantTags0/m_IngrediantNeedValueText: /4\n", shows[1]);
				Assert.Contains("m_RecipeCookTags/m_CookTimeText: 1m 48s\n", shows[1]);
				Assert.Contains("m_DishReadyText: Dish ready!\n", shows[2]);
				Assert.Contains("m_RecipeCookTags/m_RecipeCount: 2\n", shows[3]);
				// Reopened, its menu rows pop up and settle.
				Assert.DoesNotContain("Exception", host.Log);
				string prefs = host.Prefs();
				Assert.Contains("recipes\\u0022:{\\u00222001\\u0022:2}", prefs);
				Assert.Contains("ingredients\\u0022:{\\u00224001\\u0022:1,\\u00224002\\u0022:0}", prefs);
			}
		}

		[Fact]
		public void AFullStorageKeepsWhatDoesNotFitAndOffersItsNextSize()
		{
			using(HostSession host = new HostSession())
			{
				// The pantry never grows past 40: two servings collected into 39 stay at the stove.
				host.Save("{\"level\": 3, \"ingredients\": {\"4001\": 5, \"4002\": 2}, \"recipes\": {\"2002\": 39}}");
				string show = host.Run("tap SCTileMapScene.OnGameObjectTapped 1;tap RecipeCookScene.HandleUnitCountPlus;tap RecipeCookScene.HandleButtonAction 2"
					+ ";wait 200;tap RecipeCookScene.HandleButtonAction 4;show", "--api 22").Split("> show")[1];
				Assert.Contains("StorageFullDialog(Clone)/m_Tags/m_HeaderText: Storage full!\n", show);
				// Here the dialog shows no OK text, and the dish is still ready at the stove.
				Assert.DoesNotContain("m_OkText", show);
				Assert.Contains("m_DishReadyText: Dish ready!\n", show);
				Assert.Contains("recipes\\u0022:{\\u00222002\\u0022:39}", host.Prefs());
			}
			using(HostSession host = new HostSession())
			{
				// The refrigerator at its largest (level 5) offers Empty.
				host.Save("{\"level\": 5}");
				// Calls the dialog directly with argument 2 instead of filling storage first.
				string show = host.Run("tap SCUserInterfaceScene.ShowStorageFullDialog 2;show", "--api 22").Split("> show")[1];
				Assert.Contains("m_Tags/mDescriptionText: Empty the refrigerator to make room.\n", show);
				Assert.Contains("m_Tags/m_OkText: Empty\n", show);
			}
			using(HostSession host = new HostSession())
			{
				// Full at level 1: Upgrade opens it; 200 coins short, 2 cash cover them and the next size is bought, once.
				host.Save("{\"coins\": 300, \"cash\": 10, \"ingredients\": {\"4001\": 12, \"4002\": 8}}");
				// OK on the dialog opens the storage scene and Upgrade asks for payment. The
				// instant button is pressed twice so the test can show that the second press buys
				// nothing more.
				string[] shows = host.Run("tap SCUserInterfaceScene.ShowStorageFullDialog 2;show;tap Button@m_OkControl.Press;show;tap Button@mUpgradeButton.Press"
					+ ";tap Button@mInstantButton.Press;tap Button@mInstantButton.Press;show", "--api 22").Split("> show");
				Assert.Contains("m_Tags/mDescriptionText: Upgrade the refrigerator to store more.\n", shows[1]);
				Assert.Contains("m_Tags/m_OkText: Upgrade\n", shows[1]);
				// 12 of ingredient 4001 plus 8 of 4002 make the 20 that fill the level 1 capacity
				// of 20.
				Assert.Contains("StorageUIScene(Clone)/mCountText: 20/20\n", shows[2]);
				Assert.Contains("StorageUIScene(Clone)/mNextSizeText: Next size: 30\n", shows[2]);
				Assert.Contains("StorageUIScene(Clone)/mPriceText: Upgrade for 500 coins\n", shows[2]);
				Assert.Contains("StorageUIScene(Clone)/mCountText: 20/30\n", shows[3]);
				Assert.DoesNotContain("mUpgradeButton", shows[3]);
				// A second run on the same save folder starts from the upgraded prefs, so the
				// capacity stays 30 and no next size text is shown.
				shows = host.Run("tap SCUserInterfaceScene.ShowStorageFullDialog 2;tap Button@m_OkControl.Press;show", "--api 22").Split("> show");
				Assert.Contains("StorageUIScene(Clone)/mCountText: 20/30\n", shows[1]);
				Assert.DoesNotContain("mNextSizeText", shows[1]);
				// 300 coins went to the 500-coin upgrade, and 2 of the 10 cash covered the other
				// 200.
				Assert.Contains("cash\\u0022:8,\\u0022coins\\u0022:0,", host.Prefs());
				Assert.DoesNotContain("Exception", host.Log);
			}
		}

		/// <summary>
		/// Shared by every in-process test in this class; null until Scene() first runs.
		/// </summary>
		static RecipeCookScene sScene = null;

		/// <summary>The game started in this process, as the host starts it, and the stove's scene open.</summary>
		static RecipeCookScene Scene()
		{
			if(sScene == null)
			{
				// Starting the game and then stepping 60 more frames lets it settle before the HUD
				// is asked to open the stove scene for station 1.
				HostSession.StartInProcess();
				HostSession.Frames(60);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowRecipeCookScene(1);
				sScene = SceneHandler.Instance().GetDialogScene<RecipeCookScene>((int)eDialogID.eDialogID_RecipeCookScene);
			}
			return sScene;
		}

		[Fact]
		public void CookTimeScalesWithServingsLessTheSlotReductions()
		{
			SCSlotInfo slot = new SCSlotInfo { mInitialCapacity = 1, mCookTimeReduction = 10, mCookTimeReductionPercent = 5 };
			// At one serving the 60 comes back unchanged, so neither reduction touches a single
			// serving.
			Assert.Equal(60, SCCookingStationObject.GetCookTime(slot, 60, 1));
			// 180, less 10% = 162, less 5% twice = 146.2, rounded up.
			Assert.Equal(147, SCCookingStationObject.GetCookTime(slot, 60, 3));
		}

		[Fact]
		public void TheBypassPriceIsTheMissingGoodiesInCashAndServingsStayWithinCapacity()
		{
			RecipeCookScene scene = Scene();
			// With the shared pool emptied, every ingredient counts as missing, so the price
			// covers the whole recipe.
			SCGameStateManager.Instance.GetAvailableIngredients().Clear();
			// Tomato soup: 2 tomatoes (1 goodie each) and 1 cream (2 goodies): 4 goodies, 2 a cash.
			Assert.Equal(2, scene.GetBypassCashCount());
			// Three taps would reach four servings, but the assertions below find the count held
			// at two.
			scene.HandleUnitCountPlus();
			scene.HandleUnitCountPlus();
			scene.HandleUnitCountPlus();
			// The slot holds 2 servings: 8 goodies.
			Assert.Equal(4, scene.GetBypassCashCount());
			// Row 1 needs one per serving, so two servings ask for 2.
			Assert.Equal(2, scene.GetMissingIngredientsInfo()[1].mNeedCount);
		}
	}
}
