/*
 * Two-image toggle: SetButtonState shows exactly one of the on and off objects, and Start shows
 * the on object. A click only invokes the stored callback and leaves the images unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace StarChef {
	public class ToggleControl : MonoBehaviour 
	{
		public GameObject mOnImageGO;
		public GameObject mOffImageGO;
		public Text mButtonText;
		
		Action mOnClickCallBack;
		
		void Start()
		{
			SetButtonState(true);
		}


		public void SetButtonState(bool isOn)
		{
			mOnImageGO.SetActive(isOn);
			mOffImageGO.SetActive(!isOn);
		}

		public void SetText(string btnText)
		{
			mButtonText.text = btnText;
		}

		public void SetOnClick(Action OnClickCallBack)
		{
			mOnClickCallBack = OnClickCallBack;
		}

		public void OnButtonClick()
		{
			if(mOnClickCallBack != null)
			{
				mOnClickCallBack();
			}
		}

	}

}
