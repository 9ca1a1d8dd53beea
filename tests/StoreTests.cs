using System.IO;
using Xunit;

namespace Tests
{
	/// <summary>J12 collect purchases: from the host's start.</summary>
	public class StoreTests
	{
		[Fact]
		public void TheCollectDialogCreditsWhatWasBoughtOnce()
		{
			using(HostSession host = new HostSession())
			{
				// Bought in an earlier session and not claimed yet.
				File.WriteAllText(Path.Combine(host.SaveFolder, "playerprefs.json"),
					"{\"user_state\": {\"string\": \"{\\\"cash\\\": 5, \\\"inapp_cash\\\": 100, \\\"inapp_goodies\\\": 12500}\"}}");
				string output = host.Run("tap SCUserInterfaceScene.ShowInAppCollectDialog;show;tap Button@mClaimButton.Press"
					+ ";tap SCUserInterfaceScene.ShowInAppCollectDialog;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("InAppCollectDialog(Clone)/mValueText4: +100\n", shows[1]);
				Assert.Contains("InAppCollectDialog(Clone)/mValueText5: +12,500\n", shows[1]);
				Assert.DoesNotContain("mValueText", shows[2]);
				string prefs = host.Prefs();
				Assert.Contains("cash\\u0022:105,", prefs);
				Assert.Contains("goodies\\u0022:12500,", prefs);
				Assert.Contains("inapp_cash\\u0022:0,", prefs);
			}
		}
	}
}
