/*
 * Groups the Unity references for a selectable fruit fill view: barrel states and animations,
 * loader image, collect and instant unlock buttons, supply, ingredient and recipe panels, and the
 * texts they show. It holds no logic beyond destroying its GameObject along with the component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using StarChef;

namespace StarChef
{
	public class FruitFillView : SelectableView 
	{
		/// <summary>
		/// Nothing in this class reads these fields or checks them for null, so each one is only as
		/// set as its Inspector assignment.
		/// </summary>
		public GameObject mBarrelDisabled;
		public GameObject mBarrelAnim;
		public GameObject mBarrel;
		public GameObject mBarrelCap;
		public GameObject mTossAnim;
		public GameObject mLoaderBase;
		public Image mLoaderProgress;
		public GameObject mTimeBg;
		public GameObject mSceneSupplyFood;
		public GameObject mBarrelCapOpen;
		public GameObject mInstantUnlkIcon;
		public Button mCollectBtn;
		public GameObject mTapArea;
		public Button mInstantUnlkBtn;
		public Text mDisplayName1Text;
		public Text mDisplayName2Text;
		public Text mCollectNameText;
		public Text mCollectName1Text;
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
