/*
 * Drives one row of the daily calendar challenge goal list, reading the goal at its index from
 * SCDailyCalendarEventManager. Setup fills the name and image and seeds a CounterElement with an
 * amount between 1 and the remaining need (required minus added). A contribute tap passes tutorial
 * checks and reaches AddItem, which either deducts storage and records the contribution or, when
 * storage is short, opens an instant purchase dialog whose confirm callback re-enters AddItem with
 * the instant flag set. One second after a contribution, ItemContributed refreshes the progress
 * text and reports to the ChefChallengeGoalScene on mDelegate, using the amount AddItem stored in
 * mSelectedItemAddedCount.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;
using UnityEngine.UI;


namespace StarChef 
{
	public class ChefChallengeGoalListItem: ListItem
	{
		public Text 			mRecipeName;
		public Image			mCropImage;
		public Image    		mRecipe;
		public GameObject 		mItemTap;
		public Text     		mFillCount;
		public GameObject		mIncreDecrePanel;
		public Text			    mIncreDecreText;
		public Button			mPlusButton;
		public Button			mMinusButton;
		public Button		    mContributeButton;
		public Text			    mContributeText;
		public GameObject 		mGoalDoneBg;
		public GameObject		mGoalTick;
		public Text 			mGoalText;

		public GameObject	    mItemInfoBg;
		public Image            mItemImage;
		public Text 			mItemInfoDescOne;
		public Text 			mItemInfoDescTwo;
		
		/// <summary>
		/// Holds the amount the player picked; its change callback is set in Setup and its bounds
		/// follow the remaining need.
		/// </summary>
		public CounterElement 	mCounterElement;
		private int 		    mItemId;
		/// <summary>
		/// Last amount computed for the row; AddItem overwrites it from the counter before using
		/// it.
		/// </summary>
		private int 		    mGoalItemCount;
		/// <summary>
		/// Amount of the last successful contribution, read by ItemContributed after the delay.
		/// </summary>
		private int		        mSelectedItemAddedCount;
		/// <summary>
		/// Touch position captured when the detail popup opens, compared against in
		/// HideRecipeDetailsOnTouchMove.
		/// </summary>
		private CPoint          mSlotTouchPoint;
		/// <summary>
		/// Object expected to carry a ChefChallengeGoalScene, which receives contribution and
		/// cancel notices.
		/// </summary>
		private GameObject	    mDelegate;
		
		public int ItemId
		{
			get{ return mItemId;}
			set{ mItemId = value;}
		}

		private void OnDestroy()
		{
			// With the reference cleared, the delegate checks in ItemContributed and
			// OnInstantDialogCloseTapped skip the scene call.
			mDelegate = null;
		}
		
		/// <summary>
		/// mItemIndex comes from the ListItem base and selects which calendar goal this row shows.
		/// </summary>
		public void Setup(int inIndex, GameObject inDelegate)
		{
			mItemIndex = inIndex;
			mDelegate = inDelegate;

			SCDailyCalendarEventGoalInfo goalInfo = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventGoalInfoAtIndex(mItemIndex);
			int goalCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalCount();
			int goalType    = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalTypeAtIndex(mItemIndex); 
			int goalId      = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalIdAtIndex(mItemIndex); 
			int		requiredItemCount    = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(mItemIndex);
			int		addedItemCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(mItemIndex);

			int inItemInStoreCount = 0;			
			inItemInStoreCount = GetItemInStoreCount(goalId, goalType);

			// Indices at or beyond the goal count leave the row untouched.
			if(mItemIndex < goalCount)
			{
				// Each counter change recolours the amount label through UpdateGoalItemCountList.
				mCounterElement.SetCountDidChangeSelector(UpdateGoalItemCountList);

				if(mGoalTick != null)
				{
					mGoalTick.SetActive(false);
				}
				mGoalDoneBg.SetActive(false);
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mGoalText, "dly_chl_scne_goal_cnt", true, false, false);
				// mGoalText holds the required count and is shown only once the goal is done.
				mGoalText.text = string.Format("{0}", requiredItemCount);
				mGoalText.gameObject.SetActive(false);
				mItemInfoBg.SetActive(false);
				
				// The counter runs from 1 to the remaining need; with 10 required and 4 added the
				// maximum is 6.
				mCounterElement.SetMaxCount(requiredItemCount - addedItemCount);
				mCounterElement.SetMinCount(1);
				mCounterElement.SetUp();
				
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mRecipeName, "dly_chl_scne_goal_desc");
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mIncreDecreText, "dly_cal_scne_lst_cnt", true, false, false);

				// Empty storage still seeds 1, shown in red, so the counter never starts at 0;
				// stock above the remaining need is capped, e.g. 9 in stock with 6 remaining seeds
				// 6, while 3 in stock seeds 3.
				if(inItemInStoreCount == 0)
				{
					inItemInStoreCount = 1;
					mCounterElement.SetCount(inItemInStoreCount);
					mFillCount.text = string.Empty + inItemInStoreCount;
					mFillCount.color = UIUtilities.ConvertToUnityFontColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
				}
				else if(inItemInStoreCount > (requiredItemCount - addedItemCount))
				{
					mCounterElement.SetCount(requiredItemCount - addedItemCount);
					mFillCount.text =  (requiredItemCount - addedItemCount) + string.Empty;
					mFillCount.color = UIUtilities.ConvertToUnityFontColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				}
				else
				{
					mCounterElement.SetCount(inItemInStoreCount);
					mFillCount.text =  inItemInStoreCount + string.Empty;
					mFillCount.color = UIUtilities.ConvertToUnityFontColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				}

				mGoalItemCount = inItemInStoreCount;
				
				// Minus is disabled at the minimum of 1; plus is disabled once the seed reaches
				// the remaining need, which also clamps mGoalItemCount.
				if(inItemInStoreCount <= 1)
				{
					mMinusButton.interactable = false;
				}
				
				if(inItemInStoreCount >= (requiredItemCount - addedItemCount))
				{
					mPlusButton.interactable = false;
					mGoalItemCount = (requiredItemCount - addedItemCount);
				}


				string strKey = "CONTRIBUTE";
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mContributeText, "dly_cal_scne_lst_add");				
				// The localized CONTRIBUTE string replaces whatever text the config call applied.
				mContributeText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(strKey, string.Empty);

				SCTextConfigManager.Instance().ApplyTextToTextComponent(mFillCount, "dly_cal_scne_lst_fil", true, false, false);
				// The seeded amount text is replaced by progress such as 4/10, but the red or
				// white colour set above is kept.
				mFillCount.text = addedItemCount + "/" + requiredItemCount + string.Empty;
				
				// Both images start hidden so that only the one matching the goal type is shown.
				mRecipe.gameObject.SetActive(false);
				mCropImage.gameObject.SetActive(false);

				if (goalType == (int)SCDailyCalendarGoalType.eSCGoalTypeRecipe)
                {
					SCGameEntity recipeGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint) goalId);
					if(recipeGameEntity != null)
					{
						mRecipe.gameObject.SetActive(true);
						SCGameObjectManager.Instance.FillRecipeForElement(mRecipe, goalId, SCCookStates.eSCCookStateComplete, true);
                    }

					// The entity name is a localization key; the recipe image is filled in its
					// completed cook state.
					string ingredientName = CLocalizationManager.Instance().GetLocalizedStringForKey(recipeGameEntity.GetEntityName(), string.Empty);
                    mRecipeName.text = ingredientName;
                } 
				else if (goalType == (int)SCDailyCalendarGoalType.eSCGoalTypeIngredient)
				{
					SCGameEntity ingredientGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint) goalId);
					if(ingredientGameEntity != null)
					{
						mCropImage.gameObject.SetActive(true);
						// The ingredient image path is the ingredient type folder followed by the
						// entity's image name.
						string strImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
						strImagePath = strImagePath + "/" + ingredientGameEntity.GetIngredientImageName();
						UIUtilities.FillImage(mCropImage, strImagePath, null, "gen_texture/");
						mCropImage.preserveAspect = true;
					}

					string ingredientName = CLocalizationManager.Instance().GetLocalizedStringForKey(ingredientGameEntity.GetEntityName(), string.Empty);
					mRecipeName.text = ingredientName;

				}
				
				// A goal already met turns the row into its done state and hides every
				// contribution control.
				if(addedItemCount >= requiredItemCount)
				{
					mGoalTick.SetActive(true);
					mGoalDoneBg.SetActive(true);
					mGoalText.gameObject.SetActive(true);
					mFillCount.gameObject.SetActive(false);
					mMinusButton.gameObject.SetActive(false);
					mPlusButton.gameObject.SetActive(false);
					mContributeButton.gameObject.SetActive(false);
					mContributeText.gameObject.SetActive(false);
					mIncreDecreText.gameObject.SetActive(false);
					mIncreDecrePanel.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Counts owned stock: cooked recipes for recipe goals, available ingredients for
		/// ingredient goals; a missing key or any other goal type gives 0.
		/// </summary>
		private int GetItemInStoreCount(int inGoalItemId, int inGoalType)
		{
			int inItemCount = 0;
			if(inGoalType == (int)SCDailyCalendarGoalType.eSCGoalTypeRecipe)
			{
				Dictionary<uint, uint> recipeDictionary = SCGameStateManager.Instance.GetCookedRecipes();
				inItemCount = (int)(recipeDictionary.ContainsKey((uint)inGoalItemId) ? recipeDictionary[(uint)inGoalItemId] : 0);
			}
			else if(inGoalType == (int)SCDailyCalendarGoalType.eSCGoalTypeIngredient)
			{
				Dictionary<uint, uint> ingredientDictionary = SCGameStateManager.Instance.GetAvailableIngredients();
				inItemCount = (int)(ingredientDictionary.ContainsKey((uint)inGoalItemId) ? ingredientDictionary[(uint)inGoalItemId] : 0);
			}

			return inItemCount;
		}


		/// <summary>
		/// The label uses the normal material when stock covers the selection and the red one when
		/// it does not, except during the DAILY_CALENDAR tutorial step or step 316, where it stays
		/// normal.
		/// </summary>
		public void UpdateGoalItemCountList(System.Object inObject)
		{
			SCDailyCalendarEventGoalInfo goalInfo = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventGoalInfoAtIndex(mItemIndex);
			
			// If no goal info exists at the index, the material is left unchanged.
			if(goalInfo != null)
			{
				int goalType    = goalInfo.mGoalType;
				int goalId      = goalInfo.mGoalId;
				int inItemInStoreCount = 0;
				
				inItemInStoreCount = GetItemInStoreCount(goalId, goalType);

				int selectedItemCount = mCounterElement.GetCount();
				if(inItemInStoreCount >= selectedItemCount)
				{
					mIncreDecreText.SetTextMaterial("Materials/Description_01_FontMat");
				}
				else
				{
					if(SCTutorialManager.Instance().GetIsTutorialActive())
					{
						if(SCTutorialManager.Instance().GetCurrentTutorialNumber() == (uint)SCTutorialSteps.DAILY_CALENDAR || SCTutorialManager.Instance().GetCurrentTutorialNumber() == 316)
						{
							mIncreDecreText.SetTextMaterial("Materials/Description_01_FontMat");
							return;
						}
					}
					mIncreDecreText.SetTextMaterial("Materials/UI_Red_FontMat");
				}
			}
		}

		/// <summary>
		/// When a tutorial is active, only row 0 at step 316 contributes and the result stays true;
		/// any other tutorial state contributes nothing and returns false.
		/// </summary>
		public bool OnContributeButtonTapped()
		{
			bool showAlert = true;

			if(SCTutorialManager.Instance().GetIsTutorialActive())
			{
				if(SCTutorialManager.Instance().GetCurrentTutorialNumber() == 316 && mItemIndex == 0)
				{
					AddItem();
					// The guide bounce on the contribute button is removed once the tutorial
					// contribution is made.
					RemoveContributeButtonAnimation();	
				}				
				else
				{
					showAlert = false;
				}
			}      
			else
			{
				AddItem();
			}

			return showAlert;
		}
		
		/// <summary>
		/// inInstantContribute is true when re-entered from the instant dialog's confirm callback.
		/// </summary>
		private void AddItem(bool inInstantContribute = false)
		{
			int		requiredItemCount    = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(mItemIndex);
			int		addedItemCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(mItemIndex);
			int		incItemCount   = requiredItemCount - addedItemCount;
			int 	inSlotItemCount = mGoalItemCount;

			// The counter value is used, clamped to the remaining need: a counter of 8 with 6
			// remaining contributes 6.
			mGoalItemCount = mCounterElement.GetCount();
			
			inSlotItemCount  = mGoalItemCount;
			if (inSlotItemCount > incItemCount)
			{	
				inSlotItemCount = incItemCount;
			}
			
			int goalType    = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalTypeAtIndex(mItemIndex); 
			int goalId      = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalIdAtIndex(mItemIndex);
			int inItemInStoreCount = 0;
			
			inItemInStoreCount = GetItemInStoreCount(goalId, goalType);

			// Tutorial step 316 forces the instant path, regardless of stock.
			if(SCTutorialManager.Instance().GetIsTutorialActive() && SCTutorialManager.Instance().GetCurrentTutorialNumber() == 316)
			{
				inInstantContribute = true;
			}
			
			// The added count is recorded first, then the same amount is taken from recipes or
			// ingredients in storage.
			if(inItemInStoreCount >= inSlotItemCount || inInstantContribute)
			{
				SCDailyCalendarEventManager.Instance.AddToDailyCalendarGoalItemAddedCntAtIndex(mItemIndex, inSlotItemCount);
				mSelectedItemAddedCount =  inSlotItemCount;
				
				if (goalType == (int)SCDailyCalendarGoalType.eSCGoalTypeRecipe)
				{
					SCGameStateManager.Instance.UseRecipe((uint)goalId, inSlotItemCount);
				}
				else if (goalType == (int)SCDailyCalendarGoalType.eSCGoalTypeIngredient)
				{
					SCGameStateManager.Instance.UseIngredient((uint)goalId, inSlotItemCount);
				}
				
				// Counts are re-read so the remaining need reflects the contribution just
				// recorded.
				requiredItemCount    = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(mItemIndex);
				addedItemCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(mItemIndex);
				
				inItemInStoreCount = GetItemInStoreCount(goalId, goalType);				
				
				// The amount label is reseeded by the same three rules as in Setup, now on
				// mIncreDecreText.
				if(inItemInStoreCount == 0)
				{
					inItemInStoreCount = 1;
					mIncreDecreText.text = inItemInStoreCount + string.Empty;
					mIncreDecreText.SetTextMaterial("Materials/UI_Red_FontMat");
				}
				else if(inItemInStoreCount > (requiredItemCount - addedItemCount))
				{
					mIncreDecreText.text =  (requiredItemCount - addedItemCount) + string.Empty;
					mIncreDecreText.SetTextMaterial("Materials/Description_01_FontMat");
				}
				else
				{
					mIncreDecreText.text = inItemInStoreCount + string.Empty;
					mIncreDecreText.SetTextMaterial("Materials/Description_01_FontMat");
				}
				
				mGoalItemCount = inItemInStoreCount;
				
				// Minus is enabled only when the reseeded amount is above 1.
				if(inItemInStoreCount ==1)
				{
					mMinusButton.interactable = false;
				}
				else if(inItemInStoreCount > 0)
				{
					mMinusButton.interactable = true;
				}
				else
				{
					mMinusButton.interactable = false;
					mPlusButton.interactable = false;
				}
				
				// Plus is disabled only when stock equals the remaining need exactly.
				if (inItemInStoreCount == (requiredItemCount - addedItemCount))
				{
					mPlusButton.interactable = false;
				}
				
				// A met goal switches the row to its done state and sends the goal-completed event
				// with the entity name and required count.
				if(addedItemCount >= requiredItemCount)
				{
					mGoalTick.SetActive(true);
					mGoalDoneBg.SetActive(true);
					mGoalText.gameObject.SetActive(true);
					mFillCount.gameObject.SetActive(false);
					mMinusButton.gameObject.SetActive(false);
					mPlusButton.gameObject.SetActive(false);
					mContributeButton.gameObject.SetActive(false);
					mContributeText.gameObject.SetActive(false);
					mIncreDecreText.gameObject.SetActive(false);
					mIncreDecrePanel.SetActive(false);

					SCGameEntity gameEntityGoalCompleted = SCGameEntityManager.Instance.GetGameEntity((uint)goalId);
					if(gameEntityGoalCompleted != null)
					{
						SCEventManager.Instance.SendDailyCalendarEventGoalCompletedEvent(gameEntityGoalCompleted.GetEntityName(), requiredItemCount);
					}
				}
				else
				{
					// Otherwise the counter ceiling shrinks to the new remaining need, e.g. 10
					// required and 7 added gives 3.
					mCounterElement.SetMaxCount(requiredItemCount - addedItemCount);
				}
				
                // Calendar progress is sent at most once per day number; the sent flag skips later
                // contributions on the same day.
                if (SCDailyCalendarEventManager.Instance.IsUserProgressSent(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber()) == false)
				{
					SCDailyCalendarEventManager.Instance.SetCalendarEventUserProgress();
					SCDailyCalendarEventManager.Instance.SetUserProgressSentForDay(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());
				}
				
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)goalId);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageDeductionUI(gameEntity, inSlotItemCount, true);
				
				// The row update and scene notice wait one second, presumably for the deduction
				// UI; mSelectedItemAddedCount is read when the delay ends.
				LeanTween.delayedCall(1.0f, () =>
				                      {
					ItemContributed();
				});
				
				SCEventManager.Instance.SetDailyCalendarCustomDimension(true);
			}
			else
			{
				// Only the shortfall is priced: needing 6 with 2 in stock prices 4. Confirm calls
				// DoInstantContribution, and close calls OnInstantDialogCloseTapped.
				int bypassCashCount = GetBypassCashCount(goalId, inSlotItemCount - inItemInStoreCount);
				List<InstantPurchaseInfo> instantPurchaseItems = new List<InstantPurchaseInfo>();
				InstantPurchaseInfo purchaseInfo;
				purchaseInfo = new InstantPurchaseInfo();
				purchaseInfo.mEntityId = goalId;
				purchaseInfo.mHaveCount = inItemInStoreCount;
				purchaseInfo.mNeedCount = inSlotItemCount;
				
				instantPurchaseItems.Add(purchaseInfo);
				
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantCounterItem, (uint)bypassCashCount, instantPurchaseItems, new CSelectorWithParam(DoInstantContribution), null, new CSelector(OnInstantDialogCloseTapped));
			}
			
		}
		
		public void DoInstantContribution(System.Object inObject)
		{
			// The counter is re-read on this pass, and the instant flag skips the stock check.
			AddItem(true);
		}
		
		public void OnInstantDialogCloseTapped()
		{
			// A cancelled purchase is forwarded to the scene so it can react; nothing is
			// contributed.
			if (mDelegate != null)
			{
				ChefChallengeGoalScene scene = mDelegate.GetComponent<ChefChallengeGoalScene>();
				
				if (scene != null)
				{
					scene.OnInstantContributeCancelled();
				}
			}
		}
		
		/// <summary>
		/// Converts a shortfall into a cash price. A recipe sums the goodies of each component
		/// times its count times the shortfall, adds the build time cost of sub-recipe components
		/// and of the recipe itself, and converts the goodies to cash. A farm item converts its own
		/// goodies times the shortfall. Any other type, or a recipe shortfall of 0 or less, gives
		/// 0.
		/// </summary>
		private int GetBypassCashCount(int inItemId, int inRequiredCount)
		{
			int inBypassCount = 0;
			
			SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)inItemId);
			if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
			{
				if (entity != null && inRequiredCount > 0)
				{
					List<SCAssociatedItemInfo> associatedItems = entity.GetAssociatedItems();
					int inRequiredGoodies = 0;
					int inRequiredCash  = 0;
					int recipeBypassCash = 0;
					
					foreach(SCAssociatedItemInfo associated in associatedItems)
					{
						SCGameEntity associatedEntity = SCGameEntityManager.Instance.GetGameEntity((uint)associated.mItemID);
						// Components scale with the requested amount: 2 of a component per recipe
						// with 4 requested means 8.
						int requiredItemCnt = associated.mCount * inRequiredCount;
						
						if(associatedEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
						{
							int totalGoodiesReq = 0;
							
							SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)associated.mItemID);
							
							List<SCAssociatedItemInfo> recipeAssociatedItems = recipeEntity.GetAssociatedItems();
							foreach(SCAssociatedItemInfo ingredientInfo in recipeAssociatedItems)
							{
								SCGameEntity ingredientEntity = SCGameEntityManager.Instance.GetGameEntity((uint)ingredientInfo.mItemID);
								totalGoodiesReq += ingredientEntity.GetGoodiesRequired() * ingredientInfo.mCount;
							}
							
							// A sub-recipe's goodies per unit are the sum over its own
							// ingredients, then scaled by requiredItemCnt.
							inRequiredGoodies += totalGoodiesReq * requiredItemCnt;
							
							recipeBypassCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(recipeEntity.GetBuildTime() * requiredItemCnt), SCTimeLinearType.eSCPurposeRecipeCook);
							
							inRequiredCash += recipeBypassCash;
						}
						else
						{
							inRequiredGoodies += associatedEntity.GetGoodiesRequired() * requiredItemCnt;
						}
					}
					
					inRequiredCash += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)(inRequiredGoodies));
					
					// The goal recipe's own cook time for the whole shortfall is priced on top of
					// the component costs.
					recipeBypassCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(entity.GetBuildTime() * inRequiredCount), SCTimeLinearType.eSCPurposeRecipeCook);
					
					inRequiredCash += recipeBypassCash;
					inBypassCount += inRequiredCash;
				}
			}
			else if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
			{
				int inRequiredGoodies = 0;
				inRequiredGoodies += entity.GetGoodiesRequired() * inRequiredCount;
				inBypassCount = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)(inRequiredGoodies));
			}
			
			return inBypassCount;
		}
		
		/// <summary>
		/// Progress text comes fresh from the manager, so it includes every contribution recorded
		/// before the delay ended.
		/// </summary>
		private void ItemContributed()
		{
			int		requiredItemCount    = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(mItemIndex);
			int		addedItemCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(mItemIndex);			
			
			mFillCount.text = addedItemCount.ToString() + "/" + requiredItemCount.ToString();
			
			if(mDelegate != null)
			{
				ChefChallengeGoalScene scene = mDelegate.GetComponent<ChefChallengeGoalScene>();
				
				if(scene != null)
				{
					// The scene receives the row index and the amount of the last contribution.
					scene.OnItemContributed(mItemIndex, mSelectedItemAddedCount);
				}
			}
		}
		
		public void UpdateItem()
		{
		}
		
		public void SetButtonInteractable(bool inState)
		{
		}
	
		/// <summary>
		/// Opens the detail popup for the goal as a recipe: the first cooking station's name and
		/// image, and the recipe's cook time. The touch point is saved so that a later move can
		/// hide the popup.
		/// </summary>
		public void ShowRecipeDetails()
		{
			SCDailyCalendarEventGoalInfo goalInfo = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventGoalInfoAtIndex(mItemIndex);

			mSlotTouchPoint = CEventManager.Instance().GetTouchPoint();
			int itemId = goalInfo.mGoalId;
			SCGameEntity goalItemInfo = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, (uint)itemId);
			SCGameEntity stationItemInfo = null;

			if(goalItemInfo != null && goalItemInfo.GetStations().Count > 0)
			{
				stationItemInfo = SCGameEntityManager.Instance.GetGameEntity(goalItemInfo.GetStations()[0]);
			}

			// Without a station the name stays empty before localization.
			string gameEntityName = string.Empty;
			if(stationItemInfo != null)
			{
				gameEntityName = stationItemInfo.GetEntityName();
			}

			if(mItemInfoBg != null)
			{
				mItemInfoBg.SetActive(true);

				if(mItemInfoDescOne != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mItemInfoDescOne, "or_scene_cook_app");
					mItemInfoDescOne.text = CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntityName, string.Empty);
				}

				if(mItemImage != null)
				{
					mItemImage.gameObject.SetColor(SCDefaults.SC_CLEAR_COLOR);
					// The image is cleared to transparent before the scene loads the station
					// picture into it.
					mDelegate.GetComponent<ChefChallengeGoalScene>().LoadEntityImageToElement(stationItemInfo, mItemImage);
				}

				if(mItemInfoDescTwo != null)
				{
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mItemInfoDescTwo, "or_scene_cook_time");
					
					if(SCUtilities.IsDeviceIPad())
					{
						mItemInfoDescTwo.fontSize = 16;
					}
					
					// The cook time is shown in short form, or left empty when no recipe entity
					// was found.
					mItemInfoDescTwo.text = goalItemInfo != null ? SCUtilities.GetShortStringForTime(goalItemInfo.GetBuildTime()) : string.Empty;
				}
			}
		}

		public void HideRecipeDetailsOnTouchMove()
		{
			CPoint currentTouchPoint = CEventManager.Instance().GetTouchPoint();
			// The popup hides only once the touch has moved from where it opened, so a stationary
			// press keeps it visible.
			if(CGeometry.CPointEqualToPoint(currentTouchPoint, mSlotTouchPoint) == false)
			{
				mItemInfoBg.SetActive(false);
			}
		}
		
		public void HideRecipeDetailsOnTouchEnded()
		{
			if(mItemInfoBg != null)
			{
				mItemInfoBg.SetActive(false);
			}
		}

		/// <summary>
		/// Always works on goal 0, whatever this row's index. When stock is below the remaining
		/// need, the counter is set to the full need and shown in white; AddItem treats step 316 as
		/// instant, so that amount can be contributed without stock. Example: 5 remaining with 2 in
		/// stock sets the counter to 5.
		/// </summary>
		public void CreditAndShowFreeContributionAndAnimation()
		{
			int	goalType = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalTypeAtIndex(0);
			int	goalId = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalIdAtIndex(0);
			int	requiredItemCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemRequiredCountAtIndex(0);
			int	addedItemCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalItemAddedCountAtIndex(0);
			int	incItemCount = requiredItemCount - addedItemCount;
			int inItemInStoreCount = 0;
			
			inItemInStoreCount = GetItemInStoreCount(goalId, goalType);

			if(inItemInStoreCount < incItemCount)
			{
				mFillCount.text = string.Empty + incItemCount;
				mFillCount.color = UIUtilities.ConvertToUnityFontColor(SCDefaults.SC_UI_WHITE_TEXT_FONT_COLOR);
				mCounterElement.SetCount(incItemCount);				
			}
	
			AnimationManager.Instance().LoadGuideAnimationForElement(mFillCount.gameObject, "guide/attribute_bounce", false);
		}

		public void HighlightContributebutton()
		{
			// The button and its label get the looping guide bounce before the counter is preset.
			AnimationManager.Instance().LoadGuideAnimationForElement(mContributeButton.gameObject, "guide/charity_buttom_bounce_anim", true);
			AnimationManager.Instance().LoadGuideAnimationForElement(mContributeText.gameObject, "guide/charity_buttom_bounce_anim", true);

			CreditAndShowFreeContributionAndAnimation();
		}

		public void RemoveContributeButtonAnimation()
		{
			// Clears every animation on the button and its label, including the guide bounce added
			// by HighlightContributebutton.
			mContributeButton.gameObject.RemoveAllAnimations();
			mContributeText.gameObject.RemoveAllAnimations();
		}
	}
}
