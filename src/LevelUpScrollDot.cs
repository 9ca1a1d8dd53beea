using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace StarChef
{
	/// <summary>
	/// One page dot under the level-up list. Pressed, it tells its delegate its page (itemData);
	/// SetOn shows the dot's on or off look.
	/// </summary>
	public class LevelUpScrollDot : SelectableView, IPointerDownHandler
	{
		public Image mOnImage;
		public Image mOffImage;

		public void OnPointerDown(PointerEventData eventData)
		{
			if(mDelegate != null)
			{
				mDelegate.SelectedObject(this, mItemData);
			}
		}

		public void SetOn(bool inOn)
		{
			mOnImage.gameObject.SetActive(inOn);
			mOffImage.gameObject.SetActive(!inOn);
		}
	}
}
