using System.IO;
using Xunit;

namespace Tests
{
	/// <summary>J31 chef store, J32 chef hats panel, J33 friends panel: from the host's start.</summary>
	public class ChefStoreTests
	{
		[Fact]
		public void TheHatsPanelShowsBothCountsAndCollapses()
		{
			using(HostSession host = new HostSession())
			{
				File.WriteAllText(Path.Combine(host.SaveFolder, "playerprefs.json"),
					"{\"user_state\": {\"string\": \"{\\\"chef_hats\\\": {\\\"1\\\": 1200, \\\"2\\\": 3}}\"}}");
				string output = host.Run("tap SCUserInterfaceScene.OnChefHatsButtonTapped;wait 1;show;tap SCUserInterfaceScene.OnChefHatsButtonTapped;wait 1;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("mChefHatsPanel/m_HatsPanel/m_StandardText: 1,200\n", shows[1]);
				Assert.Contains("mChefHatsPanel/m_HatsPanel/m_PremiumText: 3\n", shows[1]);
				Assert.DoesNotContain("m_HatsPanel", shows[2]);
			}
		}
	}
}
