/*
 * Groups the Unity references for a selectable recipe fill view: box states and animations, loader
 * image, collect and instant unlock buttons, supply, ingredient and recipe panels, and their
 * texts. It holds no logic beyond destroying its GameObject along with the component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using StarChef;

namespace StarChef
{
	public class RecipeFillView : SelectableView 
	{
		/// <summary>
		/// Nothing in this class reads these fields or checks them for null, so each one is only as
		/// set as its Inspector assignment.
		/// </summary>
		public GameObject mLoaderBase;
		public Image mLoaderProgress;
		public GameObject mBoxDisabled;
		public GameObject mBoxBase;
		public GameObject mBoxCap;
		public GameObject mBoxOpenAnim;
		public GameObject mTimeBg;
		public GameObject mSupplyFood;
		public GameObject mBoxOpen;
		public GameObject mBoxAnim;
		public GameObject mInstantUnlkIcon;
		public Button mCollectBtn;
		public GameObject mTapArea;
		public Button mInstantUnlkBtn;
		public Text mCollectNameText;
		public Text mCollectName1Text;
		public Text mDisplayLine1Text;
		public Text mDisplayLine2Text;
		public Text mCollectTimeText;
		public Text mInstantUnlkText;
		public GameObject mArrowAnimPlace;
		public GameObject mIngredent;
		public GameObject mRecipe;
		public GameObject mIngreBg;
		public Button mAddSupplyBtn;
		public Text mHaveText;
		public Text mNeedText;
		public Text mNameText;
		public GameObject mStarGlowAnim;
		public Text mCollectText;
		public GameObject mCoinIcon1;
		public GameObject mCoinIcon2;
		public GameObject mFlyTextRefHolder;

		void OnDestroy()
		{
			// Destroys the whole GameObject whenever this component is destroyed, including when
			// only the component is removed.
			UnityEngine.Object.DestroyObject(gameObject);
		}
	}
}
