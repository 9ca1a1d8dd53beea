/*
 * Tab button that forwards clicks to its OnTabBtnClicked delegate, and swaps its background sprite
 * and icon alpha on selection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class TabButton : MonoBehaviour {
		public Image mTabBGImage;
		public Sprite mNormalBGSprite;
		public Sprite mPressedBGSprite;
		public Image mTabIconImage;
		public Sprite mNormalIconSprite;
		public Sprite mPressedIconSprite;
		public uint mTabIndex = 0;
		/// <summary>
		/// TabControl subscribes to this. OnClicked passes this button along, so the control knows
		/// which tab fired.
		/// </summary>
		public Action<TabButton> OnTabBtnClicked;
	
		public void			OnClicked() {
			if ( this.OnTabBtnClicked != null ) {
				this.OnTabBtnClicked(this);
			}
		}
		
		/// <summary>
		/// Selected shows the pressed background at full icon alpha, and deselected shows the
		/// normal background at half alpha. The icon gets the normal sprite in both cases.
		/// </summary>
		public void 		SetTabButtonSelected(bool enabled) {
			if ( enabled ) {
				if ( this.mNormalBGSprite != null && this.mTabBGImage != null ) { this.mTabBGImage.sprite = this.mPressedBGSprite; }
				if ( this.mNormalBGSprite != null && this.mTabIconImage != null ) { this.mTabIconImage.sprite = this.mNormalIconSprite; }
				GameObject_Ext.SetAlpha(this.mTabIconImage.gameObject, 1.0f);
			} else {
				if ( this.mNormalBGSprite != null && this.mTabBGImage != null ) { this.mTabBGImage.sprite = this.mNormalBGSprite; }
				if ( this.mNormalBGSprite != null && this.mTabIconImage != null ) { this.mTabIconImage.sprite = this.mNormalIconSprite; }
				GameObject_Ext.SetAlpha(this.mTabIconImage.gameObject, 0.5f);
			}
		}
	}
}
