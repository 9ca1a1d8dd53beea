/*
 * Builds tab and toggle components on bare GameObjects and checks how each one reflects selection
 * in its icon alpha, active images and interactable state. In both tests EngineLoop.Step runs
 * after setup and before the first check.
 */
using System.Collections.Generic;
using StarChef;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>J37: the tab strip, tab icons, toggles and button states, as a screen holds them.</summary>
	public class TabRuleTests
	{
		[Fact]
		public void ATabStripKeepsOneTabSelectedAndIgnoresARepeatedOrMissingIndex()
		{
			TabControl strip = new GameObject("Tabs").AddComponent<TabControl>();
			// Three buttons with indices 0 to 2, so index 3 is past the end of the strip.
			for(uint i = 0; i < 3; i++)
			{
				TabButton button = new GameObject("Tab" + i).AddComponent<TabButton>();
				button.mTabIndex = i;
				strip.mTabButtons.Add(button);
			}
			List<uint> reported = new List<uint>();
			// Records each index the strip reports, in order.
			strip.OnTabSelectedCallBack = index => reported.Add(index);
			EngineLoop.Step(0.1f);

			strip.mTabButtons[1].OnClicked();
			// The selected tab's icon is fully opaque, and the others sit at half alpha.
			Assert.Equal(1f, strip.mTabButtons[1].mTabIconImage.color.a);
			Assert.Equal(0.5f, strip.mTabButtons[0].mTabIconImage.color.a);
			// A tap selected tab 1, so asking for it again is skipped; so is an index past the strip.
			strip.SelectTabIndex(1);
			strip.SelectTabIndex(3);
			strip.SelectTabIndex(2);
			Assert.Equal(new uint[] { 1, 2 }, reported);
			// Selecting 2 drops tab 1 back to half alpha.
			Assert.Equal(0.5f, strip.mTabButtons[1].mTabIconImage.color.a);
		}

		[Fact]
		public void TogglesAndIconsFollowTheirState()
		{
			Tab tab = new GameObject("Tab").AddComponent<Tab>();
			Toggle toggle = tab.gameObject.AddComponent<Toggle>();
			TabIcon icon = new GameObject("Icon").AddComponent<TabIcon>();
			icon.gameObject.AddComponent<Image>();
			ToggleControl control = new GameObject("Control").AddComponent<ToggleControl>();
			int clicks = 0;
			control.SetOnClick(() => clicks++);
			EngineLoop.Step(0.1f);

			// An icon whose toggle is off starts at half alpha.
			Assert.Equal(0.5f, icon.GetComponent<Image>().color.a);
			icon.toggle.isOn = true;
			Assert.Equal(1f, icon.GetComponent<Image>().color.a);
			toggle.isOn = true;
			// Turning a tab's toggle on makes that toggle non-interactable.
			Assert.False(toggle.interactable);
			Assert.True(control.mOnImageGO.activeSelf && !control.mOffImageGO.activeSelf);
			// After the state is set off and the button is clicked, the off image shows and the
			// click handler has run once.
			control.SetButtonState(false);
			control.OnButtonClick();
			Assert.True(!control.mOnImageGO.activeSelf && control.mOffImageGO.activeSelf && clicks == 1);

			Button button = new GameObject("Button").AddComponent<Button>();
			// Entry 0 is the normal sprite and entry 1 the pressed one; the disabled state reuses
			// the normal sprite, and SetIsActive(false) turns interaction off.
			button.SetGraphics(new List<string> { "ui/normal", "ui/pressed" });
			button.SetIsActive(false);
			Assert.Equal("normal", button.GetComponent<Image>().sprite.name);
			Assert.Equal("pressed", button.spriteState.pressedSprite.name);
			Assert.Equal("normal", button.spriteState.disabledSprite.name);
			Assert.False(button.interactable);
		}
	}
}
