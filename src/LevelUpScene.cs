/*
 * Shows the level-up dialog. On setup it builds the list of entities unlocked at the player's
 * current level, filters and priority-sorts it, then appends coin and cash bonus entries. It lays
 * out a horizontal item strip sized to that count: fewer than four entries get a fixed-width,
 * non-scrolling strip, and longer lists get page dots plus an auto-scroll after the show
 * animation, with the collect button enabled when that scroll ends. Tapping an item opens a detail
 * bubble while the list is at rest, and tapping a dot scrolls to its page. Collecting credits
 * coins, cash and goodies once, guarded by mHandledClose, then closes the dialog and checks for a
 * further level-up.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Neuron;

namespace StarChef {
	/// <summary>
	/// Serves as data source for the ListHandler (ListItemOrder, ListItemAtIndex), as receiver of
	/// taps from list items and scroll dots (SelectedObject), and as drag listener for the strip
	/// (OnBeginDrag, OnEndDrag).
	/// </summary>
	public class LevelUpScene : DialogScene, ListDelegate, SelectableViewDelegate, ListViewDragDelegate {

		/// <summary>
		/// Upper bound on list entries: LoadUnlockedItems clamps mMaxItemCount to it and skips a
		/// bonus entry that would push the count past it.
		/// </summary>
		private const int MaxItemUnlocked = int.MaxValue;

		public GameObject	m_RibbonBlastAnim           = null;
		public GameObject	m_UnlockedItemList          = null;
		public GameObject	m_UnlockedItemListPrefab    = null;
		public Image        m_UnlockItemListBG          = null;
		public Image        m_CoverImage                = null;
		public Button		m_CollectButton             = null;
		public Text			m_HeaderText                = null;
		public Text			m_DescriptionText           = null;
		public Text			m_UnlockedText              = null;
		public Text			m_CollectButtonText         = null;
		public GameObject	m_ItemDetailsBubble         = null;
		public ItemDetail   m_itemDetail                = null;
		public GameObject	m_ScrollDotHolder           = null;
		public GameObject   m_scrollDotPrefab           = null;

		/// <summary>
		/// Number of list rows, bonus entries included; it drives the list size, strip width, dot
		/// count, auto-scroll time and the index bound in ShowItemDetail.
		/// </summary>
		private uint					mMaxItemCount           = 0;
		/// <summary>
		/// Set by LoadUnlockedItems when a coin bonus entry is appended to mUnlockedItems.
		/// </summary>
		private bool					mShowCoin               = false;
		private bool					mShowCash               = false;
		/// <summary>
		/// Entity ids in display order; a row index y from ListItemAtIndex and an index from
		/// ShowItemDetail both point into this list.
		/// </summary>
		private List<uint>			    mUnlockedItems          = null;
		/// <summary>
		/// Becomes true on the first HideDialog call so that rewards are credited and the close is
		/// scheduled only once.
		/// </summary>
		private bool					mHandledClose           = false;
		private ScrollRect              mScrollRect             = null;
		/// <summary>
		/// Page dots, one per group of mNumOfVisibleItems items; this list stays empty for short
		/// lists.
		/// </summary>
		private List<LevelUpScrollDot>	mScrollDots             = null;
		/// <summary>
		/// How many whole cells fit across the scroll viewport; it is also the number of items per
		/// dot page.
		/// </summary>
		private int                     mNumOfVisibleItems      = 0;
		/// <summary>
		/// Index into m_SparkeAnimsList of the sparkle that is currently active.
		/// </summary>
		private int                     mSparkleIndex           = 0;
		/// <summary>
		/// True between OnBeginDrag and OnEndDrag; while it is set, item taps hide the detail
		/// bubble instead of showing it.
		/// </summary>
		private bool                    mIsListOnScroll         = false;

		/// <summary>
		/// Sparkle objects cycled one at a time. The list must hold at least one element, because
		/// UpdateSparkleAnimation indexes into it and takes the modulo of its count.
		/// </summary>
		public List<GameObject>			m_SparkeAnimsList       = null;

		#region overrridden methods.

		/// <summary>
		/// Taps outside the dialog don't close it, which leaves the collect button and HideDialog,
		/// where rewards are credited, as the way out.
		/// </summary>
		public override void Awake()
		{
			base.Awake();

			CanCloseDialogForOutsideTap = false;
		}

		/// <summary>
		/// Start runs once per component, so the click listener is registered once even if
		/// SetupScene runs again.
		/// </summary>
		void Start()
		{
			m_CollectButton.onClick.AddListener( () => { OnCollectButtonClick( m_CollectButton.gameObject ); } );
		}

		/// <summary>
		/// Resets per-show state, rebuilds the unlock list, localises the texts and chooses between
		/// the short static layout and the scrolling, dotted layout.
		/// </summary>
		public override void SetupScene() 
		{
			base.SetupScene();

			// Clears the values left by an earlier show before LoadUnlockedItems recomputes them.
			mMaxItemCount = 0;
			mShowCoin = false;
			mShowCash = false;
			mHandledClose = false;
			mIsListOnScroll = false;

			mSparkleIndex = 0;
			mScrollDots = new List<LevelUpScrollDot>();

			m_itemDetail.m_ItemImage.preserveAspect = true;

			//disable all the speckle image anim in start.. then anim of these sparks will start.
			for( int spkIdx = 0; spkIdx < m_SparkeAnimsList.Count; spkIdx++ )
			{
				// Each sparkle starts hidden with its Image disabled; UpdateSparkleAnimation later
				// activates them one at a time.
				Image img = m_SparkeAnimsList[spkIdx].GetComponent<Image>();
				if( img != null )
				{
					img.enabled = false;
				}
				m_SparkeAnimsList[spkIdx].SetActive( false );
			}

			HideItemDetail();
			// Fills mUnlockedItems and mMaxItemCount, which the count check below and the list
			// delegate methods read, so this call has to come before them.
			LoadUnlockedItems();

			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_HeaderText,      "fb_lvl_up_hdr",        false, true,  false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_DescriptionText, "lvl_up_congrats",      false, false, false );

			string resultString =  CLocalizationManager.Instance().GetLocalizedStringForKey( "LEVEL_UP_DESC_NEW1", string.Empty );
            // The localised description is formatted with the current level number.
            m_DescriptionText.text = Neuron.CUtilities.CStringWithFormat( resultString, SCUserDetailsManager.Instance.GetCurrentLevelNumber() );

			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_UnlockedText,    "lvl_up_unlock",        false, false, false );
			m_UnlockedText.text = CLocalizationManager.Instance().GetLocalizedStringForKey( "LEVEL_UP_DESC_NEW2", string.Empty );

			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_CollectButtonText,   "lvl_up_btn",            false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_itemDetail.m_LocationOrType, "or_scene_cook_app",    false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_itemDetail.m_ItemNameOrReward, "or_scene_cook_time",   false, false, false );

			ListHandler list = m_UnlockedItemList.GetComponent<ListHandler>();
			// The delegate is set before Reload so that the list builds its rows from this scene.
			list.ListDelegate = this;

			list.Reload();

			// The drag handler reports drag start and end back into OnBeginDrag and OnEndDrag.
			ListViewDragHandler listViewDragHandler = m_UnlockedItemList.AddComponent<ListViewDragHandler>();
			listViewDragHandler.SetDelegate(this);

			mScrollRect = list.GetComponent<ScrollRect>();
			// Integer truncation of viewport width over cell width; for example, a 600-wide
			// viewport with 180-wide cells gives 3.33, so 3 items per page.
			mNumOfVisibleItems = (int)( mScrollRect.GetComponent<RectTransform>().rect.width / mScrollRect.content.GetComponent<GridLayoutGroup>().cellSize.x );
            // Keeps the highlighted dot in step with manual scrolling.
            mScrollRect.onValueChanged.AddListener (OnScrollViewPositionChange);

			// The count here already includes the appended coin and cash entries.
			if ( mUnlockedItems.Count < 4 )
			{
				float itemWidth = m_UnlockedItemListPrefab.GetComponent<RectTransform>().rect.width;
				float spacing = mScrollRect.content.GetComponent<GridLayoutGroup>().spacing.x;
				RectTransform scrollRectT = mScrollRect.gameObject.GetComponent<RectTransform>();
				// One spacing between each two items: spacing * (count - 1).
				float sizeX = itemWidth * mMaxItemCount + (spacing * ((float)mMaxItemCount - 1));

				// For example, 3 entries of width 150 with spacing 10 give 150*3 + 10*2 = 470, so
				// the viewport and its background shrink to fit the items exactly.
				scrollRectT.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, sizeX );
				m_UnlockItemListBG.GetComponent<RectTransform>().SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, sizeX );
							
				// Hide Dots
				m_ScrollDotHolder.SetActive( false );

				// A short list needs no scrolling, so the collect button is usable at once; long
				// lists enable it when the auto-scroll in DialogShowComplete completes.
				m_CollectButton.interactable = true;
				m_CollectButtonText.SetButtonTextEnable( true );

				m_RibbonBlastAnim.SetActive( false );

				// Turns off horizontal dragging, because all items are already visible.
				mScrollRect.horizontal = false;

			}
			else
			{
                // Ceiling division: for example, 7 entries with 3 visible give 7/3 = 2, and the
                // remainder 1 adds one more, so 3 dots.
                int numOfDots = (int)mMaxItemCount / mNumOfVisibleItems;

                if( mMaxItemCount % mNumOfVisibleItems != 0 )
                {
                    numOfDots++;
                }

				float slotWidth = m_ScrollDotHolder.GetComponent<RectTransform>().rect.width;
				// The holder's starting width counts as one dot slot; for example, 40 wide with 3
				// dots becomes 120.
				slotWidth *= numOfDots;

				m_ScrollDotHolder.GetComponent<RectTransform>().SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, slotWidth );
				
                for( int scrollIndex = 0; scrollIndex < numOfDots; scrollIndex++ )
				{
					GameObject dot = GameObject.Instantiate( m_scrollDotPrefab );
					m_ScrollDotHolder.AddChild( dot );

					LevelUpScrollDot scrollDot = dot.GetComponent<LevelUpScrollDot>();
					mScrollDots.Add( scrollDot );
					scrollDot.SetDelegate( this );
					// Page index; SelectedObject multiplies it by mNumOfVisibleItems to get the
					// first item of that page.
					scrollDot.itemData = scrollIndex;		
				}

				// The button stays locked until the auto-scroll started in DialogShowComplete
				// finishes.
				m_CollectButton.interactable = false;
				m_CollectButtonText.SetButtonTextEnable( false );
			}

			// The ribbon stays hidden until DialogShowComplete turns it on and plays it.
			m_RibbonBlastAnim.SetActive( false );
            
			//to remove lastdivider image after all the items are placed
			if( mScrollRect.content.childCount > 0 )
			{
				// Checks childCount first, so an empty strip skips this; the last row's divider is
				// hidden.
				mScrollRect.content.GetChild( mScrollRect.content.childCount - 1 ).GetComponent<LevelUpListItem>().m_Devider.SetActive( false );
			}

			// Starts the self-repeating sparkle chain; with 3 sparkles the first call deactivates
			// index 0 and activates index 1.
			UpdateSparkleAnimation( null );
		}

		public override void DialogShowWillStart( System.Object inObject )
		{
			base.DialogShowWillStart( inObject ); 

			// play celebrating sound!
			SCAudioManager.SC_PLAY_SFX( "crowd_01_cheers_applause_03" );
			// update state of bar at bottom
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateBottomBarControl();
		}

		// start the next series of animations, by the time the dialog is shown
		public override void DialogShowComplete( object inObject )
		{
			base.DialogShowComplete( inObject );

			// animate to scroll to front
			if ( mUnlockedItems.Count >= 4 ) 
			{
				// 0.2 seconds per entry; for example, 6 entries give a 1.2 second linear tween of
				// the normalised position from 0 to 1.
				float scrollAnimTime = 0.2f * mMaxItemCount;

				LeanTween.value( 0, 1f, scrollAnimTime ).setEase( LeanTweenType.linear )
					.setOnUpdate( ( float val ) => {
						mScrollRect.horizontalNormalizedPosition = val;
					} )
					.setOnComplete( () => {
						
						// This is where long lists unlock the collect button.
						m_CollectButton.interactable = true;
						m_CollectButtonText.SetButtonTextEnable( true );

					} );
			}

			m_RibbonBlastAnim.SetActive( true );

			// RibbonBlastAnimDidEnd hides the ribbon once this single play reaches its end.
			AnimationManager.Instance().LoadAnimationForElement( 
															m_RibbonBlastAnim, 
															"ui/ribbon_blast_anim", 
															null, 
															null, 
															false, 
															PlayBackType.kPlayBackType_ToEnd, 
															RibbonBlastAnimDidEnd );
		}


		#endregion

		/// <summary>
		/// Steps round-robin through the sparkles and passes itself as the end callback, so each
		/// finished sparkle starts the next one; with one sparkle it replays index 0.
		/// </summary>
		public void UpdateSparkleAnimation( System.Object inObject )
		{
			m_SparkeAnimsList[mSparkleIndex].SetActive( false );

			mSparkleIndex = ( mSparkleIndex + 1 ) % m_SparkeAnimsList.Count;

			m_SparkeAnimsList[mSparkleIndex].SetActive( true );

			AnimationManager.Instance().LoadAnimationForElement( m_SparkeAnimsList[mSparkleIndex], 	// element
															     "ui/sparkle_new_anim", 				// prefab name
															     string.Empty, 				            // stuff to put before rootobj name
															     "assets/images/ui_graphics/level_up",	// resource folder
															     false, 								// true if want to show first frame before playing
															     PlayBackType.kPlayBackType_ToEnd, 	    // fwd back or loop etc
															     UpdateSparkleAnimation );				// callbacl when anim ends
		}

		public void RibbonBlastAnimDidEnd( UnityEngine.Object inObj )
		{
			m_RibbonBlastAnim.SetActive( false );
		}
			
		#region LevelUp Items

		/// <summary>
		/// Reads the level's unlock list and collects ids to drop into side lists during the index
		/// loop, then removes them afterwards so the loop never edits the list it walks. It then
		/// sets mMaxItemCount, adds a coin or cash bonus where the level grants one, sorts by
		/// entity priority and appends the bonus ids last.
		/// </summary>
		public void LoadUnlockedItems()
		{
			uint currentLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();

			mUnlockedItems = SCGameLevelConfigManager.Instance().GetDetailsOfLevel(currentLevel).GetLevelUnlockedEntities();
			// The starter kit's associated items are handled below as recipe entities that have
			// their own associated items.
			SCGameEntity starterKit = SCGameEntityManager.Instance.GetGameEntity( (uint)SC_GAME_ENTITIES_DEFINES.eEntityBecameMasterChefStarterKit );

			List<uint> recipesToRemove		= new List<uint>();
			List<uint> recipesToShowInLater = new List<uint>();
			List<uint> starredRecipesToShowInLater = new List<uint>();


			for( int idx = 0 ; idx < mUnlockedItems.Count; ++idx )
			{
				SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity( mUnlockedItems[idx] );
				if ( entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe )
				{
					// Only show completed recipes
					if ( starterKit != null && ( entity.GetHarvestState() == 2 ) )
					{
						// A completed recipe is dropped when the starter kit already contains it.
						List<SCAssociatedItemInfo> entityList = starterKit.GetAssociatedItems();
						// Combo recipes are matched one level down: each starter-kit item's own
						// associated items are searched.
						if( entity.GetEntitySubType() == (uint)SCRecipeSubTypes.eSCRecipeTypeCombo )
						{
							bool isFound = false;
							foreach( SCAssociatedItemInfo info in entityList )
							{
								SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)info.mItemID);
								List<SCAssociatedItemInfo> subEntityList = recipeEntity.GetAssociatedItems();

								foreach(SCAssociatedItemInfo subInfo in subEntityList )
								{
									if(subInfo.mItemID == entity.GetEntityID() )
									{
										recipesToRemove.Add( entity.GetEntityID() );
										// isFound carries the inner match out so that the outer
										// loop also stops at the first hit.
										isFound = true;
										break;
									}
								}

								if(isFound)
								{
									break;
								}
							}
						}
						else
						{
							// Non-combo recipes are matched directly against the kit's associated
							// items.
							foreach( SCAssociatedItemInfo info in entityList )
							{
								if( info.mItemID == entity.GetEntityID() )
								{
									recipesToRemove.Add( entity.GetEntityID() );
									break;
								}
							}
						}
					}
					//remove the christmas items if the christmas event is not enabled.
					else if( entity.GetHarvestState() == (int)SCHarvestState.eHarvestState_Christmas )
					{
						// Collected here, but removed only when Christmas recipes are disabled
						// (the check below).
						recipesToShowInLater.Add( entity.GetEntityID() );
					}
				}
				else
				{
					if( entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative )
					{
						//remove the christmas items from level up.
						if( entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeChristmasTree		||
							entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeChristmasLights		||
							entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeSantaHat			||
							entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeChristmasBauble		||
							entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeChristmasWreath		||
							entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeChristmasGiftWrap	||
							entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeChristmasSnow		||
							entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeChristmasToppers	||
							entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeChristmasGarland	||
							entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeChristmasReindeerPuppet	||
							entity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eDecorativeChristmasSnowman )
						{
							// These listed Christmas decorative subtypes are dropped
							// unconditionally.
							recipesToRemove.Add( mUnlockedItems[idx] );
						}
					}

					if( entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients )
					{
						// Ingredients never appear in the list.
						recipesToRemove.Add( mUnlockedItems[idx] );
					}

					// Applies to every non-recipe entity: a positive unlock star level moves it
					// out of this list.
					int unlockStarLevel = SCStarRatingConfigManager.Instance().GetUnlockStarLevel( (int)entity.GetEntityID() );
					if( unlockStarLevel > 0 )
					{
						starredRecipesToShowInLater.Add( mUnlockedItems[idx] );
					}
				}
			}

			for( int remIdx = 0; remIdx < recipesToRemove.Count; remIdx++ )
			{
				// List.Remove drops only the first matching occurrence; the Contains guard skips
				// ids that are already gone.
				if( mUnlockedItems.Contains( recipesToRemove[remIdx] ) )
				{
					mUnlockedItems.Remove( recipesToRemove[remIdx] );                               
				}
			}

			if( !SCGameVariablesConfigManager.Instance().IsChristmasRecipeEnabled() )
			{
				for( int remIdx = 0; remIdx < recipesToShowInLater.Count; remIdx++ )
				{
					if( mUnlockedItems.Contains( recipesToShowInLater[remIdx] ) )
					{
						mUnlockedItems.Remove( recipesToShowInLater[remIdx] );                               
					}
				}
			}

			for (int remIdx = 0; remIdx < starredRecipesToShowInLater.Count; remIdx ++)
			{
				if (mUnlockedItems.Contains(starredRecipesToShowInLater[remIdx]))
				{
					mUnlockedItems.Remove (starredRecipesToShowInLater[remIdx]);
				}
			}
    
			// Remove Olis Gyros, Greek Chicken Pita and Greek Yogurt Sauce from level unlocked list
			mUnlockedItems.RemoveAll( x => (x == 15006 || x == 10120 || x == 10121 || x == 10122) );

			// When capped, both bonus flags are cleared; the checks below can then still set them
			// only if one more entry fits under the cap.
			if( mUnlockedItems.Count >= MaxItemUnlocked ) // save the overflow
			{
				mMaxItemCount = MaxItemUnlocked;
				mShowCoin = false;
				mShowCash = false;
			}
			else
			{
				mMaxItemCount = (uint)mUnlockedItems.Count;
			}

			// A coin entry appears only when GetCoinValue is positive, which at level 7 depends on
			// the player's current coins.
			if ( ShouldShowCoin() && (mMaxItemCount + 1) <= MaxItemUnlocked ) 
			{
				mShowCoin = true;
				mMaxItemCount++;
			}

			if( ShouldShowCash() && (mMaxItemCount + 1) <= MaxItemUnlocked )
			{
				mShowCash = true;
				mMaxItemCount++;
			}

			// Descending priority, via SCLevelUpSceneSort.
			if(mUnlockedItems.Count > 0)
			{
				mUnlockedItems.Sort(SCLevelUpSceneSort);
			}

			// Bonus entries are appended after the sort so they always sit at the end of the list,
			// coin before cash. EntityId.COIN and EntityId.KEY are the ids that ListItemAtIndex and
			// ShowItemDetail treat as the coin and cash entries.
			if ( mShowCoin )
			{
				mUnlockedItems.Add((uint)EntityId.COIN);
			}

			if ( mShowCash )
			{
				mUnlockedItems.Add((uint)EntityId.KEY);
			}

		}

		/// <summary>
		/// True exactly when GetCoinValue returns more than zero.
		/// </summary>
		private bool ShouldShowCoin()
		{
			bool isValid = false;

			uint returnValue = GetCoinValue ();

			if ( returnValue > 0 )
			{ 
				isValid = true;
			}

			return isValid;
		}

		/// <summary>
		/// Returns the level's coin reward. At level 7 the reward is reduced by the coins the
		/// player already holds, with a floor of zero: for example, a reward of 500 with 120 held
		/// gives 380, and 600 held gives 0.
		/// </summary>
		private uint GetCoinValue()
		{
			uint currentLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
			uint returnValue = SCGameLevelConfigManager.Instance().GetDetailsOfLevel(currentLevel).GetCoinsVal();
			uint userCoins = (uint)SCUserDetailsManager.Instance.GetCoinsCount();

			if ( currentLevel == 7 )
			{
				if(userCoins < returnValue)     // cant be -ve
				{
					returnValue -= userCoins;
				}
				else
				{
					returnValue = 0;
				}
			}

			return returnValue;
		} 

		/// <summary>
		/// True when the level's cash value, cast to int, is positive; CreditCash uses the same
		/// test.
		/// </summary>
		private bool ShouldShowCash()
		{
			bool isValid = false;
			
			uint currentLevel = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
			int returnVal     = (int)SCGameLevelConfigManager.Instance().GetDetailsOfLevel(currentLevel).GetCashVal();

			if( returnVal > 0 )
			{ 
				isValid = true;
			}

			return isValid;
		}

		/// <summary>
		/// Uses the same GetCoinValue as the detail bubble, so the amount credited matches the "+"
		/// text shown. It sends the currency event, adds the coins, plays the fly animation from
		/// the button's world position and logs the level-up coin source.
		/// </summary>
		private bool CreditCoins()
		{
			bool retVal = false;

			int coinValue     = (int) GetCoinValue();

			if ( coinValue > 0 )
			{ 
				SCEventManager.Instance.SendCurrencyGivenEvent( "coins", coinValue );

				RectTransform rt = m_CollectButton.GetComponent<RectTransform>();	

				CRect origin = new CRect();
				origin.origin.x = rt.localPosition.x;
				origin.origin.y = rt.localPosition.y;
				origin.size.width = rt.sizeDelta.x;
				origin.size.height = rt.sizeDelta.y;

				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				
				SCAudioManager.SC_PLAY_SFX( "sfx_coins_gain" );
				
                SCUserDetailsManager.Instance.AddToCoinsCount( coinValue, false, false );
				userInterfaceScene.ShowCoinsCollectingAnimation( m_CollectButton.transform.position, coinValue, null );        
				SCEventManager.Instance.SendCoinSourcesByLevelEvent( (int)COIN_SOURCE.SC_COIN_SOURCE_LEVEL_UP_CLICK, coinValue );
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// Credits the level's cash reward and logs it as a level-up cash source, then plays the
		/// cash animation from the button's local position; returns false when the value is not
		/// positive.
		/// </summary>
		private bool CreditCash()
		{
			bool retVal = false;

			uint level = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
			int cashValue = (int)SCGameLevelConfigManager.Instance().GetDetailsOfLevel(level).GetCashVal();

			if ( cashValue > 0 )
			{ 
				SCEventManager.Instance.SendCurrencyGivenEvent( "cash", cashValue );

				SCEventManager.Instance.SendCashSourcesByLevel( (int) SCUserDetailsManager.CashSource.SC_CASH_SOURCE_LEVEL_UP, cashValue );
				SCUserDetailsManager.Instance.AddToCashCount( cashValue, false, false );

				RectTransform rt = m_CollectButton.GetComponent<RectTransform>();	

				CRect origin = new CRect();
				origin.origin.x = rt.localPosition.x;
				origin.origin.y = rt.localPosition.y;
				origin.size.width = rt.sizeDelta.x;
				origin.size.height = rt.sizeDelta.y;

				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				
				userInterfaceScene.ShowCashCollectingAnimation( rt.localPosition, cashValue );        

				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// Tops generated goodies up to the maximum: for example, a maximum of 10 with 4 generated
		/// adds 6, and nothing happens when generated is at or above the maximum.
		/// </summary>
		private bool CreditGoodies()
		{
			bool retVal = false;

			int generatedGoodiesCount = 0;
  
			generatedGoodiesCount = SCUserDetailsManager.Instance.GetGeneratedGoodiesCount();

			int maxGoodiesCount  = 0;
			maxGoodiesCount = SCUserDetailsManager.Instance.GetMaxLimitOfGoodies( true );

			int goodiesToCollect = maxGoodiesCount - generatedGoodiesCount;

			if( goodiesToCollect > 0 	)
			{ 
				SCUserDetailsManager.Instance.AddToGoodiesCount( goodiesToCollect, false );

				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				userInterfaceScene.ShowGoodiesCollectionAnimation( goodiesToCollect );
				retVal = true;
			}

			return retVal;
		}


		#endregion

		/// <summary>
		/// Comparator that places higher priority first: priorities 5 and 2 give -1, so the first
		/// entity sorts ahead. Equal priorities return 0, and List.Sort is not stable, so their
		/// relative order isn't kept.
		/// </summary>
		private int SCLevelUpSceneSort( uint entityId1, uint entityId2 )
		{
			int retVal = 0;
			
			SCGameEntity entity1 = SCGameEntityManager.Instance.GetGameEntity( entityId1 );
			SCGameEntity entity2 = SCGameEntityManager.Instance.GetGameEntity( entityId2 );

			int priority1 = SCGameEntityManager.Instance.GetEntityPriority( entity1.GetEntityType(), (int)entity1.GetEntitySubType() );
			int priority2 = SCGameEntityManager.Instance.GetEntityPriority( entity2.GetEntityType(), (int)entity2.GetEntitySubType() );

			if(priority1 < priority2)
			{
				retVal = 1;
			}
			else if(priority1 > priority2)
			{
				retVal = -1;
			}

			return retVal;
		}


		public void OnCollectButtonClick( GameObject inButton ) 
		{

			SCAudioManager.SC_PLAY_SFX( "tap" );

			// The button is locked before HideDialog so that further taps can't reach it;
			// mHandledClose guards the crediting as well.
			m_CollectButton.interactable = false;
			m_CollectButtonText.SetButtonTextEnable( false );

			HideDialog( inButton );
		}

		/// <summary>
		/// All three credit calls run, because each result is stored before the check. When
		/// anything was credited, the close waits 2 seconds, letting the collection animations
		/// play, and user state is saved at once; otherwise the dialog closes immediately.
		/// </summary>
		public void HideDialog( object inObject ) 
		{

			if( mHandledClose == false )
			{
				bool coinsCredited  = CreditCoins();
				bool cashCredited   = CreditCash();
				bool goodiesCredited = CreditGoodies();

				mHandledClose = true;

				if( cashCredited || coinsCredited || goodiesCredited )
				{
					LeanTween.delayedCall( 2.0f, () => {
						
						CloseDialog();
					
					});

					SCUserStateManager.Instance.SaveUserStateForPlayer( false, false  );
				}
				else
				{
					CloseDialog();
				} 
			}

			// This runs on every call, including repeats after the close was already handled.
			SCUserDetailsManager.Instance.SetHasTappedLevelUpDialog(true);
		}
		
		/// <summary>
		/// Refreshes the tile map for the new level and notifies the tutorial. The Facebook-like
		/// dialog is shown only when it has never been shown, the configured level equals the
		/// current one, and Facebook is enabled. It then closes this dialog and checks for a
		/// further level-up last.
		/// </summary>
		public override void CloseDialog()
		{
			GetTileMapScene().UpdateGameSceneOnEnteringNewLevel();
			SCTutorialManager.Instance().GetTutorialHandler().LevelUpCloseTappedCallback();

			uint levelNum = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
			
			if ( SCUserDetailsManager.Instance.GetFBLikeDialogShowCount() == 0 
			    && SCGameVariablesConfigManager.Instance().GetFbLikeLeve() == levelNum
			    && SCGameStateManager.Instance.IsFacebookEnabled() )
			{
				
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowFBLikeDialog();				
			}
			
			base.CloseDialog();
			// The next level-up follows when the XP already reaches it.
			SceneHandler.Instance().CloseDialogScene(mDialogId);
			SCUserDetailsManager.Instance.CheckForLevelUp();
		}



		/// <summary>
		/// Walks from the current scene's SCMainScene to its tile map object and returns that
		/// object's SCTileMapScene component.
		/// </summary>
		public SCTileMapScene GetTileMapScene()
		{
			return ( ( CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene() ).gameObject.GetComponent<SCTileMapScene>() );
		}

		/// <summary>
		/// Reports one column by mMaxItemCount rows; ListItemAtIndex receives the row as y. Both
		/// branches apply the same layout: centred children, minimum-size horizontal fit and zero
		/// left padding.
		/// </summary>
		public Vector2 ListItemOrder(GameObject list)
		{		
			Vector2 size = new Vector2(1, mMaxItemCount);

			GridLayoutGroup glg = m_UnlockedItemList.GetComponent<ScrollRect>().content.GetComponent<GridLayoutGroup>();
			ContentSizeFitter csf = m_UnlockedItemList.GetComponent<ScrollRect>().content.GetComponent<ContentSizeFitter>();
		
			if(mMaxItemCount > 3)
			{
				glg.childAlignment = TextAnchor.MiddleCenter;
				csf.horizontalFit = ContentSizeFitter.FitMode.MinSize;
				var padding = glg.padding;
				padding.left = 0;
				glg.padding = padding;
			}
			else
			{
				glg.childAlignment = TextAnchor.MiddleCenter;
				csf.horizontalFit = ContentSizeFitter.FitMode.MinSize;
				var padding = glg.padding;
				padding.left = 0;
				glg.padding = padding;
			}

			// With nothing to show, the strip, its label and its background are hidden and the
			// optional cover image takes their place.
			if( mMaxItemCount == 0 )
			{
				m_UnlockedText.gameObject.SetActive( false );
				m_UnlockedItemList.SetActive( false );
				m_UnlockItemListBG.gameObject.SetActive( false );

				if( m_CoverImage != null )
				{
					m_CoverImage.gameObject.SetActive( true );				
				}
			}
			else
			{
				m_UnlockedText.gameObject.SetActive( true );
				m_UnlockedItemList.SetActive( true );
				m_UnlockItemListBG.gameObject.SetActive( true );

				if( m_CoverImage != null )
				{
					m_CoverImage.gameObject.SetActive( false );				
				}
			}

			return size;
		}
		
		/// <summary>
		/// Builds one row for index y of mUnlockedItems. Bonus ids get the bonus badge and a coin
		/// or cash icon; other entities get an image loaded according to their type. itemData = y
		/// comes back as the index for ShowItemDetail.
		/// </summary>
		public GameObject ListItemAtIndex(GameObject list, int x, int y)
		{   
			GameObject     item = GameObject.Instantiate( m_UnlockedItemListPrefab );
			LevelUpListItem script    = item.GetComponent< LevelUpListItem >();
			script.SetDelegate(this);
			script.itemData = y;
			
			int itemId = (int)mUnlockedItems[y];

			if( itemId == (int)EntityId.COIN ) // coin
			{ 
				script.m_BonusIcon.gameObject.SetActive( true );
				script.m_BonusText.text     = CLocalizationManager.Instance().GetLocalizedStringForKey( "BONUS", string.Empty );

				UIUtilities.FillImage (script.m_ItemImage, "assets/images/ui_graphics/gameplay_scene/coin_icon.png", null, "gen_texture/", true);
				
				script.m_NewText.gameObject.SetActive( false );
			}
			else if( itemId == (int)EntityId.KEY ) // cash
			{
				script.m_BonusIcon.gameObject.SetActive( true );
				script.m_BonusText.text  = CLocalizationManager.Instance().GetLocalizedStringForKey( "BONUS", string.Empty );

				UIUtilities.FillImage (script.m_ItemImage, "assets/images/ui_graphics/gameplay_scene/cash_icon.png", null, "gen_texture/", true);
				
				script.m_NewText.gameObject.SetActive( false );
			}
			else // other items
			{
				script.m_BonusIcon.gameObject.SetActive( false );

				SCGameEntity unlockedItem 	= SCGameEntityManager.Instance.GetGameEntity( (uint)itemId );
				SCGameEntityTypes entityType = unlockedItem.GetEntityType();
				uint entitySubType         = unlockedItem.GetEntitySubType();

				// Small decoratives always go through LoadEntityImageToElement.
				bool isSmallDecorative     = entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && (entitySubType == (uint) SCDecorativeSubTypes.eDecorativeSign || 
																										 	 entitySubType == (uint) SCDecorativeSubTypes.eDecorativeDiningTable ||
																										 	 entitySubType == (uint) SCDecorativeSubTypes.eDecorativeChristmasBauble ||
																										 	 entitySubType == (uint) SCDecorativeSubTypes.eDecorativePlant);

				bool isMediumDecorative    = entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && (entitySubType == (uint) SCDecorativeSubTypes.eDecorativeServingCounter || 
																											 entitySubType == (uint) SCDecorativeSubTypes.eDecorativeChristmasReindeerPuppet ||
																											 entitySubType == (uint) SCDecorativeSubTypes.eDecorativeStoveFire);


				// Halves medium decoratives on non-iPad devices; for example, 200x160 becomes
				// 100x80.
				if( isMediumDecorative && !SCUtilities.IsDeviceIPad() )
				{
					Vector2 currentSize = script.m_ItemImage.GetComponent<RectTransform>().sizeDelta;
					script.m_ItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2( currentSize.x * 0.5f, currentSize.y * 0.5f );
				}

				// DECORATIVE
				if( isSmallDecorative || isMediumDecorative && !SCUtilities.IsDeviceIPad() )
				{ 
					script.m_ItemImage.color = Color.clear;

					LoadEntityImageToElement( unlockedItem, script.m_ItemImage, true ); // loads all decoratives actually
				}

				// SCGameObjectManager loads the images of the appliances like this, so doing the same here.. 
				else if( SCGameEntity.GetGameEntityType( (uint) itemId ) == SCGameEntityTypes.eSCGameEntityTypeAppliance )
				{
					script.m_ItemImage.color = Color.clear;
					
					LoadEntityImageToElement( unlockedItem, script.m_ItemImage, false );
				}
				else       
				{
					script.m_ItemImage.color = Color.clear;

					// The generic loader's callback records each loaded texture name in
					// mLoadedTextureNames once.
					SCGameObjectManager.Instance.FillItemForElement( script.m_ItemImage,
					                                                 SCGameEntity.GetGameEntityType( (uint)itemId ),
					                                                 itemId,
					                                                 true,
					                                                 (Texture2D ownerTex ) => {
						
						if( mLoadedTextureNames != null && ownerTex != null && !mLoadedTextureNames.Contains( ownerTex.name ) )
						{
							mLoadedTextureNames.Add( ownerTex.name );
						}
					},
					                                                 "gen_texture/",
					                                                 true );
				}
			}
			
			return item;
		}

		#region the detail bubble

		/// <summary>
		/// Hides the bubble and removes child objects placed under its item image.
		/// </summary>
		void HideItemDetail()
		{
			m_ItemDetailsBubble.SetActive( false );
			GameObject_Ext.RemoveAllChilds( m_itemDetail.m_ItemImage.gameObject ); 
		}
		
		/// <summary>
		/// Shows the bubble for entry inIndex when the index is inside 0..mMaxItemCount-1;
		/// out-of-range indices hide it. The bubble moves horizontally to the tapped item and keeps
		/// its own y. The name text and image are filled according to the entity type; terrain that
		/// is not a restaurant board, and store entities, hide the bubble and return early.
		/// </summary>
		void ShowItemDetail( object inObject, int inIndex  )
		{
			if( inIndex >= 0 && inIndex < mMaxItemCount )
			{
				GameObject item = inObject as GameObject;

				Vector3 v3 = item.transform.position;
				v3.y = m_ItemDetailsBubble.transform.position.y;

				m_ItemDetailsBubble.transform.position = v3;

				// Clears children left under the image by an earlier detail before the new image
				// is filled.
				GameObject_Ext.RemoveAllChilds( m_itemDetail.m_ItemImage.gameObject ); 

				int itemId = (int)mUnlockedItems[inIndex];
				if( itemId == (int)EntityId.COIN ) // coin
				{
					// GetCoinValue is the same source CreditCoins uses, so the text matches the
					// amount actually credited.
					m_itemDetail.m_ItemNameOrReward.text    = "+ " + GetCoinValue();
					UIUtilities.FillImage( m_itemDetail.m_ItemImage, "assets/images/ui_graphics/gameplay_scene/coin_icon.png", null, "gen_texture/", true );

					m_itemDetail.m_LocationOrType.text      = CLocalizationManager.Instance().GetLocalizedStringForKey( "COINS", string.Empty );
				}
				else if( itemId == (int)EntityId.KEY ) // cash
				{
					uint level = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
					// Same level cash value that CreditCash credits.
					int cashValue = (int)SCGameLevelConfigManager.Instance().GetDetailsOfLevel(level).GetCashVal();
					
					m_itemDetail.m_ItemNameOrReward.text    = "+ " + cashValue;
					UIUtilities.FillImage( m_itemDetail.m_ItemImage, "assets/images/ui_graphics/gameplay_scene/cash_icon.png", null, "gen_texture/", true );

					m_itemDetail.m_LocationOrType.text      = CLocalizationManager.Instance().GetLocalizedStringForKey("CASH", string.Empty );
				}
				else
				{ 
					SCGameEntity unlockedItem = SCGameEntityManager.Instance.GetGameEntity( (uint)itemId );

					SCGameEntityTypes entityType = unlockedItem.GetEntityType();
					uint entitySubType           = unlockedItem.GetEntitySubType();

					m_itemDetail.m_ItemNameOrReward.text    = CLocalizationManager.Instance().GetLocalizedStringForKey( unlockedItem.GetEntityName(), string.Empty );
					
					if( ( entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain && !SCGameEntityManager.Instance.IsEntityIdRestaurantBoard( (uint)itemId ) ) // page, parchment
					   || entityType == SCGameEntityTypes.eSCGameEntityTypeStore )
					{
						m_ItemDetailsBubble.SetActive( false );
						return;
					}
					else if( entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance )
					{
						UIUtilities.FillImage( m_itemDetail.m_ItemImage, "assets/images/ui_graphics/gameplay_scene/appliance_n.png", null, "gen_texture/", true );

						// FORMAT: Appliance Level following name 
						GameObject_Ext.SetText( m_itemDetail.m_LocationOrType,
						                        CLocalizationManager.Instance().GetLocalizedStringForKey( "STORE_APPLIANCE_HDR", string.Empty ) );
					}
					else if( entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative )
					{
						GameObject_Ext.SetText( m_itemDetail.m_LocationOrType, CLocalizationManager.Instance().GetLocalizedStringForKey( "DECOR", string.Empty ) );

						UIUtilities.FillImage( m_itemDetail.m_ItemImage, "assets/images/ui_graphics/gameplay_scene/deco_n.png", null, "gen_texture/", true );
					}
					else if( entityType == SCGameEntityTypes.eSCGameEntityTypeActor )
					{
						UIUtilities.FillImage( m_itemDetail.m_ItemImage, "assets/images/ui_graphics/gameplay_scene/chef_n.png", null, "gen_texture/", true );

						GameObject_Ext.SetText( m_itemDetail.m_LocationOrType,
													 CLocalizationManager.Instance().GetLocalizedStringForKey( "STORE_STAFF_CHEFS_HDR", string.Empty ) );
					}
					else if( entityType == SCGameEntityTypes.eSCGameEntityTypeRecipe )
					{
						SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity( SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)itemId );

						// The appliance image is filled only when the recipe has an associated
						// appliance; otherwise the image is left as it is.
						SCGameEntity actualAppliance = SCGameEntityManager.Instance.GetRecipeAssociatedApplianceEntity( unlockedItem );

						if( actualAppliance != null )
						{
							UIUtilities.FillApplianceImage( m_itemDetail.m_ItemImage, actualAppliance );
						}


						SCGameEntity station = null;
						// Only the first station is used; with no stations the location key is an
						// empty string.
						if( entity.GetStations().Count > 0 )
						{
							station = SCGameEntityManager.Instance.GetGameEntity( entity.GetStations()[0] );
						}

						string stationName = string.Empty;

						if( station != null )
						{
							stationName = station.GetEntityName();
						}
						m_itemDetail.m_LocationOrType.text = CLocalizationManager.Instance().GetLocalizedStringForKey( stationName, string.Empty );
					}
					else if( entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
					{
						UIUtilities.FillImage( m_itemDetail.m_ItemImage, "assets/images/ui_graphics/gameplay_scene/crop_n.png", null, "gen_texture/", true );

						m_itemDetail.m_LocationOrType.text = CLocalizationManager.Instance().GetLocalizedStringForKey( "BACKYARD", string.Empty ) ;
					}
					else if( entityType == SCGameEntityTypes.eSCGameEntityTypeIngredients )
					{  
						string ingredientGenerationPlace = SCGameEntityManager.Instance.GetIngredientGenerationPlaceForEntity( unlockedItem );

						m_itemDetail.m_LocationOrType.text = CLocalizationManager.Instance().GetLocalizedStringForKey( ingredientGenerationPlace, string.Empty );
						
						// Other ingredient subtypes fall to default, which leaves the image
						// unchanged.
						switch( (SCIngredientSubTypes)entitySubType )
						{
							case SCIngredientSubTypes.eSCIngredientTypeMilkProducts:
							{   
								string iconPath = "assets/images/ui_graphics/common/dairy_store_icon.png";

								UIUtilities.FillImage( m_itemDetail.m_ItemImage, 
								                       iconPath, 
								                       ( Texture2D ownerTex ) => {
									
									// Records the loaded texture name once, as the list rows do.
									if( mLoadedTextureNames != null && ownerTex != null && !mLoadedTextureNames.Contains( ownerTex.name ) )
									{
										mLoadedTextureNames.Add( ownerTex.name );
									}
									
								},
								                       "recipe_cook/",
								                       true );
							}
								break;
								
							case SCIngredientSubTypes.eSCIngredientTypeMeats:
							{
								string iconPath = "assets/images/ui_graphics/common/meat_store_icon.png";
								
								UIUtilities.FillImage( m_itemDetail.m_ItemImage,
								                       iconPath, 
								                       ( Texture2D ownerTex ) => {
									
									if( mLoadedTextureNames != null && ownerTex != null && !mLoadedTextureNames.Contains( ownerTex.name ) )
									{
										mLoadedTextureNames.Add( ownerTex.name );
									}
								},
								                       "recipe_cook/",
								                       true );
							}
								break;
								
							case SCIngredientSubTypes.eSCIngredientTypeSpices:
							case SCIngredientSubTypes.eSCIngredientTypeGrocery:
							{                               
								string iconPath = "assets/images/ui_graphics/common/super_market_icon.png";
								
								UIUtilities.FillImage( m_itemDetail.m_ItemImage,
								                       iconPath, 
								                       ( Texture2D ownerTex ) => {
									
									if( mLoadedTextureNames != null && ownerTex != null && !mLoadedTextureNames.Contains( ownerTex.name ) )
									{
										mLoadedTextureNames.Add( ownerTex.name );
									}
								},
								                       "recipe_cook/",
								                       true );
							}
								break;
								
							default:
								break;
						}
					}
					else if( entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain && SCGameEntityManager.Instance.IsEntityIdRestaurantBoard( (uint)itemId ) )
					{
						GameObject_Ext.SetText( m_itemDetail.m_LocationOrType, CLocalizationManager.Instance().GetLocalizedStringForKey( "DECOR", string.Empty ) );
						
						UIUtilities.FillImage( m_itemDetail.m_ItemImage, "assets/images/ui_graphics/gameplay_scene/deco_n.png", null, "gen_texture/", true );
					}
				}
				
				m_ItemDetailsBubble.SetActive( true );
			}
			else
			{
				HideItemDetail();
			}
		}

		#endregion

		#region Scrolling Functions

		/// <summary>
		/// The dot at inCurrentIndex gets SetOn(false) and every other dot gets SetOn(true); an
		/// index outside the range sets every dot to true.
		/// </summary>
		private void UpdateScrollSlots( int inCurrentIndex )
		{
			for( int scroll = 0; scroll < mScrollDots.Count; ++scroll )
			{
				if( inCurrentIndex ==  scroll )
				{ 
					mScrollDots[scroll].SetOn( false );
				}
				else
				{
					mScrollDots[scroll].SetOn( true );
				}
			}
		}
		#endregion

		#region Interface Methods
		public void SelectedObject( object sendingObj, object selectedObj )
		{ 
			// Dot taps scroll to a page; any other sender is a list item whose index selects the
			// detail entry.
			if( sendingObj is LevelUpScrollDot )
			{ 
				HideItemDetail();

				int indexValue = Convert.ToInt32( selectedObj );

				ListHandler		list = m_UnlockedItemList.GetComponent<ListHandler>();
				// For example, dot 2 with 3 items per page targets item 6.
				int				itemIndex = indexValue * mNumOfVisibleItems;

				// GetPanPercent is the fallback; when the content has a positive width, the value
				// is replaced by the computation below.
				float percentToShow = list.GetPanPercent( itemIndex );
				GridLayoutGroup layout = mScrollRect.content.GetComponent<GridLayoutGroup>();

				RectTransform contentRect = layout.GetComponent<RectTransform>();

				if( contentRect.sizeDelta.x > 0 )
				{
					// For example, item 6 with cells of 180 and spacing of 10 sits at 1140; with
					// content 2000 wide that gives 0.57, clamped to 0..1.
					float scrollPos = itemIndex * ( layout.cellSize.x + layout.spacing.x );
					percentToShow = Mathf.Clamp( scrollPos / contentRect.sizeDelta.x, 0.0f, 1.0f );
				}

				// A 0.7 second ease-out tween; the tapped dot is set once it ends, and
				// OnScrollViewPositionChange updates the dots along the way.
				LeanTween.value( gameObject, mScrollRect.horizontalNormalizedPosition, percentToShow, .7f )
								.setEaseOutCubic()
								.setOnUpdate( ( progress ) => { mScrollRect.horizontalNormalizedPosition = progress; } )
								.setOnComplete( () => { UpdateScrollSlots( indexValue ); } );
			}
			else
			{
				float scrollVelocity =  Mathf.Abs( mScrollRect.velocity.x );

				int indexValue = Convert.ToInt32( selectedObj );
				// The bubble opens only when the list is neither moving nor being dragged.
				if( indexValue >= 0 && Mathf.Approximately( scrollVelocity, 0.0f ) && !mIsListOnScroll )
				{ 
					ShowItemDetail( sendingObj, indexValue );
				}
				else
				{
					HideItemDetail();
				}
			}
		}

		/// <summary>
		/// Maps the normalised position to a dot by truncation: with 3 dots, x 0.6 gives 1.2, so
		/// dot 1, and x 1.0 gives dot 2. With one dot or none, nothing changes.
		/// </summary>
		private void OnScrollViewPositionChange( Vector2 inPos )
		{
			if(mScrollDots != null)
			{
				if( mScrollDots.Count > 1 )
				{
					int index = (int)( inPos.x * ( mScrollDots.Count - 1 ) );
					UpdateScrollSlots( index );
				}
			}
		}

		public void OnBeginDrag()
		{
			mIsListOnScroll = true;
		}

		
		/// <summary>
		/// Nothing happens per drag frame; only the start and end of a drag matter.
		/// </summary>
		public void OnDrag()
		{
		}

		
		public void OnEndDrag()
		{
			mIsListOnScroll = false;
		}

		#endregion
	}
}
