/*
 * The banner test runs a host script and reads the ad lines from the log. The native ad test
 * starts the game in-process and compares the chef store's ad tile with the Facebook handler's
 * native ad for the same placement, then closes the store it opened.
 */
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
				// Regex.Matches must find exactly one match: the interstitial is shown and closed
				// once even though the booster dialog was opened.
				Assert.Single(System.Text.RegularExpressions.Regex.Matches(host.Log, "interstitial admob-interstitial-iap shown and closed"));
			}
		}

		[Fact]
		public void TheChefStoresNativeAdTileTakesTheAdsIconTexture()
		{
			HostSession.StartInProcess().OnChefStoreButtonTapped();
			StarChef.StoreSceneNativeAdItem tile = UnityEngine.Object.FindObjectOfType<StarChef.StoreSceneNativeAdItem>();
			UnityEngine.UI.Image icon = tile.m_FBNativeAdIcon.GetComponent<UnityEngine.UI.Image>();
			// Assert.Same requires the icon's sprite to use the very texture object the native ad
			// returns, not an equal one.
			Assert.Same(StarChef.CFacebookHandler.SharedManager().GetNativeAdWithPlacementID("fan-native-chefstore").GetIconTexture(), icon.sprite.texture);
			Assert.Equal("fan-native-chefstore", tile.PlacementId);
			UnityEngine.Object.FindObjectOfType<StarChef.ChefStoreScene>().CloseDialog();
		}
	}
}
