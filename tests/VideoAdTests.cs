/*
 * Plays the video ad flow from a host launch: tapping the TV, object 2 of entity 10180 on the tile
 * map, watching, and collecting the reward, then checking the log, the dumps and the stored prefs.
 * Most saves set level 3, where the TV is placed, and vary the day's ad counts and given rewards
 * to steer which network plays and what it gives. The last two tests cover the TV tutorial on
 * reaching level 3 and the TestCase component's event.
 */
using Xunit;

namespace Tests
{
	/// <summary>J34 video ads and J36 the SDK check, from the host's start.</summary>
	public class VideoAdTests
	{
		[Fact]
		public void TheTerrainTVPlaysAVideoAndTheFirstOfTheDayGivesCash()
		{
			using(HostSession host = new HostSession())
			{
				// 5 cash plus the first video's 2 gives 7.
				host.Save("{\"level\": 3, \"cash\": 5}");
				string output = host.Run("tap SCTileMapScene.OnGameObjectTapped 2;show;tap VideoAdBeginDialog.OnPlayButtonTapped;wait 1;show"
					+ ";tap VideoAdEndDialog.OnOkButtonTapped;show;tap EntityCollectionDialog.OnCollectButtonClick", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("Placed game object 2 of entity 10180", host.Log);
				Assert.Contains("VideoAdBeginDialog(Clone)/mHeaderText: Watch a video for a reward?", shows[1]);
				Assert.Contains("VideoAdEndDialog(Clone)/mVidAdBeginCash: +2\n", shows[2]);
				Assert.Contains("Reward12007: +2 Cash", shows[3]);
				Assert.Contains("cash\\u0022:7,", host.Prefs());
			}
		}

		[Fact]
		public void WithTheFirstNetworksDayCappedTheTVPlaysTheAdMobVideoAndCreditsItsReward()
		{
			using(HostSession host = new HostSession())
			{
				// The first network's count is already 10 for today, so the other network plays:
				// coins go from 100 to 150 and only that network's count rises, to 1.
				host.Save("{\"level\": 3, \"coins\": 100, \"ss_ad_count\": 10, \"ss_ad_time\": " + System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + "}");
				string output = host.Run("tap SCTileMapScene.OnGameObjectTapped 2;tap VideoAdBeginDialog.OnPlayButtonTapped;wait 1;show"
					+ ";tap VideoAdEndDialog.OnOkButtonTapped;tap EntityCollectionDialog.OnCollectButtonClick", "--api 22");
				Assert.Contains("[ad] rewarded video", host.Log);
				Assert.DoesNotContain("SuperSonic video started", host.Log);
				Assert.Contains("VideoAdEndDialog(Clone)/mVidAdBeginCash: +50\n", output);
				string prefs = host.Prefs();
				Assert.Contains("coins\\u0022:150,", prefs);
				Assert.Contains("admob_ad_count\\u0022:1,", prefs);
				Assert.Contains("ss_ad_count\\u0022:10,", prefs);
			}
		}

		[Fact]
		public void WithTheDaysCoinsGivenTheVideosIngredientIsAddedToTheStockOnce()
		{
			using(HostSession host = new HostSession())
			{
				// 200 coins were already given today, so the reward is an ingredient; 4001 is
				// stocked at 2 and becomes 3, while the others start at 1.
				host.Save("{\"level\": 3, \"ingredients\": {\"4001\": 2}, \"video_ad_rewards\": {\"coins\": 200}, \"ss_ad_count\": 1, \"ss_ad_time\": " + System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + "}");
				// Collect is tapped twice, yet the stock rises by one only.
				string output = host.Run("tap SCTileMapScene.OnGameObjectTapped 2;tap VideoAdBeginDialog.OnPlayButtonTapped;wait 1"
					+ ";tap VideoAdEndDialog.OnOkButtonTapped;show;tap EntityCollectionDialog.OnCollectButtonClick;tap EntityCollectionDialog.OnCollectButtonClick", "--api 22");
				// One of the ingredients unlocked at level 3, drawn at random.
				string id = System.Text.RegularExpressions.Regex.Match(output, "mRewardList/Reward(400[123]): \\+1 ").Groups[1].Value;
				Assert.NotEqual(string.Empty, id);
				Assert.Contains("\\u0022" + id + "\\u0022:" + (id == "4001" ? 3 : 1), host.Prefs());
			}
		}

		[Fact]
		public void ReachingLevel3ShowsTheTVsTutorialThatOKCloses()
		{
			using(HostSession host = new HostSession())
			{
				// 10 XP short of level 3; the completed achievement gives 30.
				host.Save("{\"level\": 2, \"xp\": 190, \"achievements\": {\"gc_big_spender_1\": {\"value\": 500}}}");
				// The tutorial is checked in the first show, after the achievement is claimed and
				// the level-up collected.
				string output = host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton;tap EntityCollectionDialog.OnCollectButtonClick"
					+ ";tap LevelUpScene.OnCollectButtonClick;wait 3;show;tap Button@mOkButton.Press;key Escape;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("TutorialBigDialog(Clone)/mHeaderText: Free rewards on TV\n", shows[1]);
				Assert.Contains("TutorialBigDialog(Clone)/mDescriptionText: Tap the TV in your restaurant and watch a video for a reward.\n", shows[1]);
				// OK closes it, and the back key then closes the achievements.
				Assert.DoesNotContain("Dialog(Clone)", shows[2]);
				Assert.DoesNotContain("alert:", shows[2]);
			}
		}

		[Fact]
		public void TestCaseSendsTheSampleUserEventOnceSegTarIsReady()
		{
			using(HostSession host = new HostSession())
			{
				// After TestCase is added and the wait, the log must show both the initialization
				// and the sample user event with level 1 and 840 cash.
				host.Run("add TestCase;wait 1");
				Assert.Contains("SegTar: initialized for com.ZaldaLia.starchef", host.Log);
				Assert.Contains("SegTar: user event gc1234567890 l=1, cash=840", host.Log);
			}
		}
	}
}
