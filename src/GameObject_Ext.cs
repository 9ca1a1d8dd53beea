using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Extensions on GameObject.
	/// </summary>
	public static partial class GameObject_Ext
	{
		// The image paths SetGraphics gave each object, for SetCurrentGraphicsIndex.
		private static ConditionalWeakTable<GameObject, List<string>> sGraphics = new ConditionalWeakTable<GameObject, List<string>>();

		/// <summary>
		/// The image paths SetGraphics gave the object; null when it gave none.
		/// </summary>
		public static List<string> GetGraphics(this GameObject inGameObject)
		{
			List<string> aImagePaths;
			sGraphics.TryGetValue(inGameObject, out aImagePaths);
			return aImagePaths;
		}

		public static void SetIsVisible(this GameObject inGameObject, bool inIsVisible)
		{
			inGameObject.SetActive(inIsVisible);
		}

		/// <summary>
		/// Destroys the object's children, such as the pictures and animations put on it.
		/// </summary>
		public static void RemoveAllChilds(this GameObject inGameObject)
		{
			for(int i = inGameObject.transform.childCount - 1; i >= 0; i--)
			{
				GameObject aChild = inGameObject.transform.GetChild(i).gameObject;
				aChild.transform.SetParent(null, false);
				Object.Destroy(aChild);
			}
		}

		public static void SetText(Text inText, string inString)
		{
			inText.text = inString;
		}

		/// <summary>
		/// Whether the object is shown: active itself and under active parents.
		/// </summary>
		public static bool IsVisible(this GameObject inGameObject)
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
				sGraphics.AddOrUpdate(inGameObject, new List<string>(inImagePaths));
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
	
		/// <summary>
		/// The object's image shows the picture at inIndex of the paths SetGraphics gave it.
		/// </summary>
		public static void SetCurrentGraphicsIndex(this GameObject inGameObject, int inIndex)
		{
			List<string> aImagePaths;
			if(sGraphics.TryGetValue(inGameObject, out aImagePaths) && inIndex >= 0 && inIndex < aImagePaths.Count)
			{
				inGameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>(aImagePaths[inIndex]);
			}
		}

		/// <summary>
		/// The object's image shows the picture at inImagePath.
		/// </summary>
		public static void SetLocalizedImagePath(this GameObject inGameObject, string inImagePath)
		{
			inGameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>(inImagePath);
		}

		/// <summary>
		/// Stops the animation playing on the object.
		/// </summary>
		public static void RemoveAllAnimations(this GameObject inGameObject)
		{
			AnimationElement aElement = inGameObject.GetComponent<AnimationElement>();
			if (aElement != null)
			{
				Object.Destroy(aElement);
			}
		}

		/// <summary>
		/// The alpha of the object's texts and images.
		/// </summary>
		public static void SetAlpha(this GameObject inGameObject, float inAlpha)
		{
			foreach(Graphic aGraphic in inGameObject.GetComponents<Graphic>())
			{
				aGraphic.SetAlpha(inAlpha);
			}
		}

		/// <summary>
		/// The alpha of a text or an image; its colour stays.
		/// </summary>
		public static void SetAlpha(this Graphic inGraphic, float inAlpha)
		{
			Color aColor = inGraphic.color;
			aColor.a = inAlpha;
			inGraphic.color = aColor;
		}

		/// <summary>
		/// Puts inChild under the object, keeping its local placement.
		/// </summary>
		public static void AddChild(this GameObject inGameObject, GameObject inChild)
		{
			inChild.transform.SetParent(inGameObject.transform, false);
		}

		/// <summary>
		/// True while an animation plays on the object.
		/// </summary>
		public static bool IsAnimating(GameObject inGameObject)
		{
			AnimationElement aElement = inGameObject.GetComponent<AnimationElement>();
			return aElement != null && aElement.mIsPlaying;
		}

		/// <summary>
		/// The object's image takes the colour.
		/// </summary>
		public static void SetColor(this GameObject inGameObject, Neuron.CColor inColor)
		{
			inGameObject.GetComponent<Image>().color = UIUtilities.ConvertToUnityColor(inColor);
		}
	}
}
