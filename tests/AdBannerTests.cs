using Xunit;

namespace Tests
{
	/// <summary>J35 ad banners and interstitials, from the host's start.</summary>
	public class AdBannerTests
	{
		[Fact]
		public void AShopShowsItsBannerAndTheBoosterDialogItsInterstitialOnce()
		{
			using(HostSession host = new HostSession())
			{
				host.Run("tap SCUserInterfaceScene.ShowApplianceScene;wait 1;key Escape;tap SCUserInterfaceScene.OnBoosterPackPanelTapped;key Escape;wait 1", "--api 22");
				Assert.Contains("[ad] banner admob-banner-appliance 320x50 shown at Bottom", host.Log);
				Assert.Contains("[ad] banner admob-banner-appliance hidden", host.Log);
				Assert.Single(System.Text.RegularExpressions.Regex.Matches(host.Log, "interstitial admob-interstitial-iap shown and closed"));
			}
		}
	}
}
