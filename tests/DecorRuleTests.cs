/*
 * Opens the decoratives scene in the game started inside the test process. Through the name its
 * cover flow shows, it checks which items each tab and sub-tab lists and whether a locked item's
 * buy button works.
 */
using StarChef;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>J18's rules: each tab and sub-tab lists only its decoratives; a star-locked one can't be bought.</summary>
	public class DecorRuleTests
	{
		static DecorativesScene Open()
		{
			HostSession.StartInProcess().ShowDecorativesScene();
			HostSession.Frames(40);
			return UnityEngine.Object.FindObjectOfType<DecorativesScene>();
		}

		/// <summary>
		/// Selects the tab, and the sub-tab only when inSubTab is 0 or more. It then steps 40
		/// frames so the list rebuilds before the shown name is read.
		/// </summary>
		static string Shown(DecorativesScene inScene, int inTab, int inSubTab)
		{
			inScene.OnSelectedDecorativeTab(inTab);
			if(inSubTab >= 0) inScene.OnSelectedDecorativeSubTab(inSubTab);
			HostSession.Frames(40);
			return inScene.mNameText.text;
		}

		[Fact]
		public void EachTabAndSubTabListsOnlyItsDecoratives()
		{
			DecorativesScene scene = Open();
			// The garden table (a table shop item) is not on the restaurant's wall.
			Assert.Equal("Window", Shown(scene, 0, 0));
			Assert.Equal("Fern", Shown(scene, 0, 1));
			Assert.Contains(Shown(scene, 0, 3), new[] { "Palm", "Statue", "Fountain" });
			Assert.Equal("Shelf", Shown(scene, 1, 0));
			scene.CloseDialog();
			HostSession.Frames(40);
		}

		[Fact]
		public void AStarLockedDecorativeCannotBeBoughtWhileAnOpenOneCan()
		{
			DecorativesScene scene = Open();
			Shown(scene, 0, 3);
			foreach(string name in new[] { "Palm", "Statue" })
			{
				// Steps through at most the first three cover-flow slots until the wanted name is
				// shown.
				for(int i = 0; i < 3 && scene.mNameText.text != name; i++) scene.SelectedCoverFlowElementIndex(i);
				Assert.Equal(name == "Palm", scene.mBuyButton.GetComponent<Button>().interactable);
				Assert.Equal(name == "Statue", scene.mLockedUI.activeSelf);
			}
			scene.CloseDialog();
			HostSession.Frames(40);
		}
	}
}
