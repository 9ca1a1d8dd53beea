/*
 * Checks the video ad rules: the terrain TV leaving at the daily cap and returning the next day,
 * the reward picked for each rewarded video, and the alert shown when no video is ready. The first
 * test runs through HostSession; the other two start the game in this process and call the
 * managers and dialogs directly.
 */
using System;
using StarChef;
using Xunit;

namespace Tests
{
	/// <summary>The rules J34 rests on: the daily caps, the reward pick, the unavailable alert.</summary>
	public class VideoAdRuleTests
	{
		[Fact]
		public void TheTVGoesAtTheDailyCapAndComesBackTheNextDay()
		{
			using(HostSession host = new HostSession())
			{
				long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				// One more view of the first network brings its count to 10, and with the second
				// network already at 10 the day is used up.
				host.Save("{\"level\": 3, \"ss_ad_count\": 9, \"admob_ad_count\": 10, \"ss_ad_time\": " + now + "}");
				string output = host.Run("tap SCTileMapScene.OnGameObjectTapped 2;tap VideoAdBeginDialog.OnPlayButtonTapped;wait 1"
					+ ";tap VideoAdEndDialog.OnOkButtonTapped;tap SCTileMapScene.OnGameObjectTapped 2;show", "--api 22");
				// After that view the TV object is removed, and the second tap opens no begin
				// dialog.
				Assert.Contains("Terminated game object 2 of entity 10180", host.Log);
				Assert.DoesNotContain("VideoAdBeginDialog(Clone)", output.Split("> show")[1]);
				// Both counts stay at 10 but are stamped 86400 seconds, one day, earlier, so the
				// next launch treats them as a past day and places the TV again.
				host.Save("{\"level\": 3, \"ss_ad_count\": 10, \"admob_ad_count\": 10, \"ss_ad_time\": " + (now - 86400) + "}");
				host.Run("show", "--api 22");
				Assert.Contains("Placed game object 2 of entity 10180", host.Log);
			}
		}

		[Fact]
		public void TheFirstAdMobVideoOfTheDayGivesCashThenCoinsArePicked()
		{
			HostSession.StartInProcess();
			SCUserDetailsManager user = SCUserDetailsManager.Instance;
			// Setting the ad time to now, with both counts at 0 and the rewards reset, makes this
			// the day's first video.
			user.SetSuperSonicAdTime(SCGameTimeManager.Instance().GetCurrentTime());
			user.SetSuperSonicAdCountPerDay(0);
			user.SetAdMobRewardedVideoAdCountPerDay(0);
			user.GetVideoAdItemRewardInfo().ResetVideoAdRewardInfo();
			int cash = user.GetCashCount();
			HostSession.StartInProcess().ShowVideoAdEndDialog((int)SCVideoAdType.SCVideoAdTypeAdMobRewardedVideo, true);
			VideoAdEndDialog dialog = SceneHandler.Instance().GetDialogScene<VideoAdEndDialog>((int)eDialogID.eDialogID_VideoAdEnd);
			// The day's first video offers 2 cash, credited once the collection dialog is
			// collected.
			Assert.Equal("+2", dialog.mVidAdBeginCash.text);
			dialog.OnOkButtonTapped();
			HostSession.Frames(10);
			UnityEngine.Object.FindObjectOfType<EntityCollectionDialog>().OnCollectButtonClick();
			HostSession.Frames(10);
			Assert.Equal(cash + 2, user.GetCashCount());
			HostSession.StartInProcess().ShowVideoAdEndDialog((int)SCVideoAdType.SCVideoAdTypeAdMobRewardedVideo, true);
			dialog = SceneHandler.Instance().GetDialogScene<VideoAdEndDialog>((int)eDialogID.eDialogID_VideoAdEnd);
			// The second video pays 50 coins, kept in the reward info, and the day's count is now
			// 2.
			Assert.Equal("+50", dialog.mVidAdBeginCash.text);
			dialog.OnOkButtonTapped();
			Assert.Equal(50, user.GetVideoAdItemRewardInfo().GetCoins());
			Assert.Equal(2, user.GetAdMobRewardedVideoAdCountPerDay());
			HostSession.Frames(10);
			UnityEngine.Object.FindObjectOfType<EntityCollectionDialog>().OnCollectButtonClick();
		}

		[Fact]
		public void ATapWhileNoVideoIsReadyShowsTheUnavailableAlert()
		{
			HostSession.StartInProcess();
			// Asking for a video when none is ready leaves a pending "No video" alert.
			CSuperSonicManager.Instance().showSuperSonicVideoAd("DefaultRewardedVideo");
			SCVideoAdManager.Instance.ShowVideoAdBeginDialog();
			Assert.StartsWith("No video | ", Prime31.EtceteraAndroid.PendingAlert);
			UnityEngine.Object.FindObjectOfType<Prime31.EtceteraAndroidManager>().alertButtonClicked("OK");
			HostSession.Frames(10);
			// Closes the end dialog and, if one opened, the collection dialog.
			SceneHandler.Instance().GetDialogScene<VideoAdEndDialog>((int)eDialogID.eDialogID_VideoAdEnd).OnOkButtonTapped();
			EntityCollectionDialog aCollect = UnityEngine.Object.FindObjectOfType<EntityCollectionDialog>();
			if(aCollect != null) aCollect.OnCollectButtonClick();
			HostSession.Frames(10);
		}
	}
}
