/*
 * OnOffControl subclass for tabs that also drives an icon. The icon starts at half alpha. On
 * selection it shows the normal icon sprite at full alpha, and at half alpha when deselected.
 */
using UnityEngine;

namespace StarChef
{
	public class TabOnOffControl : OnOffControl {
		public UnityEngine.UI.Image mIconImage;
		public Sprite mNormalIconSprite;
		public Sprite mPressedIconSprite;
		public uint mTabIndex = 0;
		void		Awake() {
		if ( this.mIconImage != null ) { GameObject_Ext.SetAlpha(this.mIconImage.gameObject, 0.5f); }
		}
		public override void 	SetTabButtonSelected(bool enabled) {
		base.SetTabButtonSelected(enabled);
			
			if ( this.mIconImage != null) {
				if ( enabled ) {
					this.mIconImage.sprite = this.mNormalIconSprite;
					GameObject_Ext.SetAlpha(this.mIconImage.gameObject, 1.0f);
				} else {
					this.mIconImage.sprite = this.mNormalIconSprite;
					GameObject_Ext.SetAlpha(this.mIconImage.gameObject, 0.5f);
				}
			}
		}
		public override void   SetState(bool inVal)
		{
		base.SetState(inVal);
		// Runs after base.SetState, then applies mState to the icon.
		SetTabButtonSelected(this.mState); 
		}
		}
}
