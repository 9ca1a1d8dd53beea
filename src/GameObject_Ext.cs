using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Extensions on GameObject.
	/// </summary>
	public static partial class GameObject_Ext
	{
		/// <summary>
		/// Whether the object is shown: active itself and under active parents.
		/// </summary>
		public static bool IsVisible(GameObject inGameObject)
		{
			return inGameObject != null && inGameObject.activeInHierarchy;
		}

		/// <summary>
		/// Paths in order are the normal and the selected image. The object's image shows the normal
		/// one; a button on it shows the selected one while pressed. An empty list changes nothing.
		/// </summary>
		public static void SetGraphics(this GameObject inGameObject, List<string> inImagePaths)
		{
			if(inImagePaths.Count > 0)
			{
				inGameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>(inImagePaths[0]);
				Button aButton = inGameObject.GetComponent<Button>();
				if(aButton != null && inImagePaths.Count > 1)
				{
					SpriteState aSpriteState = aButton.spriteState;
					aSpriteState.pressedSprite = Resources.Load<Sprite>(inImagePaths[1]);
					aButton.spriteState = aSpriteState;
				}
			}
		}
	}
}
