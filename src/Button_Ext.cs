/*
 * Extension methods for Unity UI buttons. One sets interactable. The other loads sprites by path
 * through the shared sprite sheet controller and applies them to the button's Image and
 * sprite-swap state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace StarChef {
	public static class Button_Ext {	
		public static void SetIsActive(this UnityEngine.UI.Button inButton, bool inIsActive)
		{
			inButton.interactable = inIsActive;
		}
		
		/// <summary>
		/// Paths are read by position: index 0 is the normal and highlighted sprite, index 1 the
		/// pressed sprite, and index 2 the disabled one. An empty list changes nothing.
		/// </summary>
		public static void SetGraphics(this UnityEngine.UI.Button inButton, List<string> inImagePaths)
		{
			// Don't mess with the logic here, the order is very important
			if(inImagePaths.Count > 0)
			{
				Image btnGfx = inButton.gameObject.GetComponent<Image>( );
	
				if(btnGfx == null)
				{
				// Adds an Image when the button has none, so the normal sprite always has a
				// target.
				btnGfx = inButton.gameObject.AddComponent<Image>( );
				}
					
					SpriteState btnState;
					btnState = new SpriteState();
					
					Sprite standardSprite = SCSpriteSheetController.SharedInstance().GetSprite( inImagePaths[0], true );
					btnState.highlightedSprite = standardSprite;
					
					
					Sprite highlightedSprite = null;
					if(inImagePaths.Count > 1)
					{
						highlightedSprite = SCSpriteSheetController.SharedInstance().GetSprite( inImagePaths[1], true );
						inButton.transition = Selectable.Transition.SpriteSwap;
					}
					
					Sprite disabledSprite = null;
					if(inImagePaths.Count > 2)
					{
						disabledSprite = SCSpriteSheetController.SharedInstance().GetSprite( inImagePaths[2], true );
					}
					
					if( highlightedSprite != null )
					{
						btnState.pressedSprite = highlightedSprite;
						
						// The disabled sprite is set only when a pressed sprite exists. With
						// exactly two paths, the disabled look reuses the index-0 sprite.
						if( disabledSprite != null )
						{
							btnState.disabledSprite = disabledSprite;
						}
						else
						{
							btnState.disabledSprite = standardSprite;
						}
					}
					
					inButton.spriteState = btnState;
					btnGfx.sprite = standardSprite;
			}	// if(inImagePaths.Count > 0)
		} // public static void SetGraphics(this UnityEngine.UI.Button inButton, List<string> inImagePaths)
	} // public static class Button_Ext {	
} // namespace StarChef {
