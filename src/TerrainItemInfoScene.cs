/*
 * Fills an info dialog for a locked terrain plot or game entity with a header, an unlock
 * description, a cover image and a character image. SetupScene first puts the dialog into its
 * locked, info-only state, and SetInfo then picks the texts and images. SetInfo works in three
 * passes: a switch on the terrain group id, an override from the game entity when one is found,
 * and fallbacks for any field still empty. SetInfo stores the chosen cover path in mImagePath.
 * When an asset record is found it starts a download, and the completion, failure and 5-second
 * timeout paths all reload the cover from that stored path. OnDestroy cancels the pending timeout
 * and unregisters the download selectors.
 */
using System;
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	public class TerrainItemInfoScene : DialogScene
	{
		public Text mHeader; // holds the header for the terrain info where terrain means Restaurant, Orchard, etc. Interchangeable with entities like movie night, catering and horse track
		public Text mDescription; // holds the description for the terrain info
		public Text mCoinValue; // holds the cost of buying the terrain
		public Button mBuyButton; // holds the buy button Can be used to close the scene when buy is made successful

		public Image mBG; // holds the backgroud of the scene. Shares position with the loading background
		public Image mLoadingBG; // holds the loading background of the scene. Shares position with the background
		public Image mCoverImage; // holds the image of the terrain that is currently at question
		public Image mCharacter; // holds the image of the characher that is currently shouting out gibberish to make a rest of the screen look interesting.
		public Image mLockImage; // holds the lock image
		public Image mBowImage; // holds the bow image
		public Button mCloseButton; // holds the close button for the dialog

		public Image mBowLockImage; // holds the bow image when restaurant is locked

		/// <summary>
		/// Cover path chosen by the latest SetInfo call. FileDownloadDidComplete and
		/// FileDownloadDidFail reload the cover from it, so it has to be set before the download is
		/// started.
		/// </summary>
		string mImagePath;

		public TerrainItemInfoScene() // constructor
			: base()
		{
			// Empty until SetInfo chooses a cover path.
			mImagePath = string.Empty;
		}

		public override void OnDestroy() // destroyer
		{
			// Cancels tweens bound to this object, including the 5-second fallback call scheduled
			// in SetInfo, so it cannot fire after the dialog is destroyed.
			LeanTween.cancel(this.gameObject);
			// Removes the same three selector callbacks that SetInfo passes to DownloadAsset.
			SCAssetUpdater.Instance().RemoveDownloadSelectors(new CSelector(FileDownloadDidStart), new CSelector(FileDownloadDidComplete), new CSelector(FileDownloadDidFail));
			base.OnDestroy();
		}

		// Use this for initialization
		void Start () 
		{
			mCloseButton.onClick.AddListener(CloseDialog);
			
			// When a locked-bow image is assigned in the inspector, it is shown in place of the
			// plain bow.
			if(mBowLockImage != null)
			{
				mBowImage.gameObject.SetIsVisible(false);
				mBowLockImage.gameObject.SetIsVisible(true);
			}
		}

		// Setup the UI Scene
		public override void SetupScene()
		{
			// The header and description set here are defaults; SetInfo later replaces both with
			// the texts it resolves.
			base.SetupScene();
			// grab all the localized text from Config Manager and
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeader, "tc_header", false, true);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescription, "terrain_info_desc", false, false);

			// The buy button and coin value start hidden, and the lock and bow start shown, so the
			// dialog opens in its locked, info-only state.
			mBuyButton.gameObject.SetActive(false);
			mCoinValue.gameObject.SetActive(false);

			mLockImage.gameObject.SetActive(true);
			mBowImage.gameObject.SetActive(true);

			// sets the cover image of the scene
			mCoverImage.preserveAspect = true;
			// With a vertical fill, origin 1 is the top edge, so a fill amount of 0.99 clips the
			// bottom 1 percent of the sprite. For example, a cover 200 pixels tall shows its top
			// 198 pixels.
			mCoverImage.type = Image.Type.Filled;
			mCoverImage.fillMethod = Image.FillMethod.Vertical;
			mCoverImage.fillAmount = 0.99f;
			mCoverImage.fillOrigin = 1;

		}

		/// <summary>
		/// Resolves header, description, cover and character paths into locals, then applies them.
		/// Traced case: group 4, an entity id that is not found, level 12 gives the PLOT_REST_01
		/// header and that group's level template formatted with 12. With level 0 and star 3
		/// instead, the group leaves the description empty, and the fallback uses UNLOCKS_AT_STAR
		/// with 3.
		/// </summary>
		public void SetInfo(int inTerrainGroupId, int inEntityId , int inLevel, int inStar)
		{
			string lHeader = String.Empty;
			string lDescription = String.Empty;
			string lImagePath = String.Empty;
			string lCharacterImagePath = String.Empty;

			// Most groups describe the unlock only when inLevel is above zero. Groups 1, 20 and 18
			// use inStar instead, and an unlisted group leaves all four strings empty.
			switch(inTerrainGroupId) 
			{
				case 4:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_01");
					if(inLevel > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_01_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_restaurant_01.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
						break;
				case 7:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_02");
					if(inLevel > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_02_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_restaurant_02.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
						break;
				case 5:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_01");
					if(inLevel > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_01_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_restaurant_kitchen_01.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
						break;
				case 13:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_02");
					if(inLevel > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_02_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_restaurant_kitchen_02.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
						break;
				case 35:
					// This case sets its description whatever the level or star is.
					lHeader = Neuron.CUtilities.CStringWithFormat(CLocalizationManager.Instance().GetLocalizedStringForKey("CHARITY_BOX_CS"));
					lDescription = Neuron.CUtilities.CStringWithFormat(CLocalizationManager.Instance().GetLocalizedStringForKey("COMNTY_TRUCK_COMING_SOON"));
					lImagePath = "assets/images/ui_graphics/common/buy_community_truck.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/f_kathy.png";
					break;
				case 1:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_COUNTER");
					if(inStar > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_COUNTER_UNLOCKS_AT_STAR");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inStar);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_wine_counter.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
						break;
				case 33:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT");
					if(inLevel > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_catering_truck_01.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/f_kathy.png";
						break;
				case 34:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT_02");
					// Group 34's text depends on whether group 33 is already unlocked. If it is,
					// the text shows the catering orders still needed; if not, it shows group 33's
					// own unlock level.
					bool lIsCaterPlot01Unlocked = SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(33);
					
					if(lIsCaterPlot01Unlocked)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT_UNLK_ON_ORD");
						int lNeedCount = SCGameVariablesConfigManager.Instance().GetCateringCountToUnlockExtendedArea();
						int lCompletedOrderCount = SCUserDetailsManager.Instance.GetCompletedCateringOrderCount();
						// Orders still needed are the required count minus the completed count.
						// For example, 10 needed with 7 completed shows 3.
						int lResult = lNeedCount - lCompletedOrderCount;
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, lResult);
					}
					else
					{
						// This branch reads group 33's unlock level from the plot config and does
						// not use inLevel.
						int lLevelTerrainUnlock = SCTerrainPlotConfigManager.Instance().GetUnlockLevelNumberForTerrainPlot(33);

						if(lLevelTerrainUnlock > 0)
						{
							string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT_UNLOCKS_AT_LEVEL");
							lDescription = CUtilities.CStringWithFormat(lDescTemplate, lLevelTerrainUnlock);
						}
					}
						
					lImagePath = "assets/images/ui_graphics/common/buy_catering_truck_02.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/f_kathy.png";
								break;
				case 10:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_01");
					if(inLevel > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_01_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_backyard_01.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/gardener.png";
								break;
				case 11:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_02");
					if(inLevel > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_02_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_backyard_02.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/gardener.png";
								break;
				case 20:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("GARDEN_RESTAURANT");
					if(inStar > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("GARDEN_RESTAURANT_UNLOCKS_AT_STAR");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inStar);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_garden_restaurant_01.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
								break;
				case 18:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("PARKING_LOT");
					if(inStar > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("PARKING_LOT_UNLOCKS_AT_STAR");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inStar);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_car_parking.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
								break;
				case 21:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("POOL_PARTY");
					// This group ignores inLevel and reads its own unlock level from the plot
					// config.
					int lUnlockLevelForTerrain = SCTerrainPlotConfigManager.Instance().GetUnlockLevelNumberForTerrainPlot(21);
					if(lUnlockLevelForTerrain > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("POOL_PARTY_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, lUnlockLevelForTerrain);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_poolparty.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/f_kathy.png";
								break;
				case 9:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_01");
					if(inLevel > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_01_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_kitchen_01.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/french_chef.png";
								break;
				case 12:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_02");
					if(inLevel > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_02_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_kitchen_02.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/french_chef.png";
								break;
				case 17:
					lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_03");
					if(inLevel > 0)
					{
						string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_03_UNLOCKS_AT_LEVEL");
						lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
					}
					lImagePath = "assets/images/ui_graphics/common/buy_kitchen_03.png";
					lCharacterImagePath = "assets/images/ui_graphics/tutorials/french_chef.png";
								break;
				// The strings stay empty here; the entity lookup and the fallbacks below fill
				// them.
				default:
					// just use the entity info, likely to be a standalone
					break;
			} 

			// The entity lookup runs on every call. When the entity is found, its localized name
			// replaces whatever header the group switch chose.
			SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inEntityId);
			if(lGameEntity != null)
			{
				// The star requirement is used only by the default entity branch.
				int lStarToUnlock = SCStarRatingConfigManager.Instance().GetUnlockStarRatingForItem(lGameEntity.GetEntityID());
				int lLevelToUnlock = lGameEntity.GetUnlockLevel();
				
				lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey(lGameEntity.GetEntityName());
				// Each listed entity id gets its own description key and images, and keeps the
				// group's description when its unlock level is 0. Any other entity always
				// overwrites the description with level, then star, then COMING_SOON text, and
				// keeps the group's images.
				switch(inEntityId)
				{
					case 11002: 
						if(lLevelToUnlock > 0)
						{
							string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("SINGER_STAGE_UNLOCKS_AT_LEVEL");
							lDescription = CUtilities.CStringWithFormat(lDescTemplate, lLevelToUnlock);
					    }
						lImagePath = "assets/images/ui_graphics/common/singer_stage.png";
						lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
								break;
						
					case 10095: 
						if(lLevelToUnlock > 0)
						{
							string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("JOE_SERVICE_UNLOCKS_AT_LEVEL");
							lDescription = CUtilities.CStringWithFormat(lDescTemplate, lLevelToUnlock);
						}
						lImagePath = "assets/images/ui_graphics/common/joe_service.png";
						lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
								break;
					case 10118: 
						if(lLevelToUnlock > 0)
						{
							string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("FORTUNE_HUT_UNLOCKS_AT_LEVEL");
							lDescription = CUtilities.CStringWithFormat(lDescTemplate, lLevelToUnlock);
						}
						lImagePath = "assets/images/ui_graphics/common/fortune_hut.png";
						lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
								break;
					case 9003:
						if(lLevelToUnlock > 0)
						{
							string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("CHEF_STORE_UNLOCKS_AT_LEVEL");
							lDescription = CUtilities.CStringWithFormat(lDescTemplate, lLevelToUnlock);
						}	
						lImagePath = "assets/images/ui_graphics/common/buy_chef_store.png";
						lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
							break;
					default: 
						if(lLevelToUnlock > 0)
						{
							string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
							lDescription = CUtilities.CStringWithFormat(lDescTemplate, lLevelToUnlock);
						}
						else if(lStarToUnlock > 0)
						{
							string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_STAR");
							lDescription = CUtilities.CStringWithFormat(lDescTemplate, lStarToUnlock);
						}
						else
						{
							lDescription = CLocalizationManager.Instance().GetLocalizedStringForKey("COMING_SOON");
						}
								break;
				} 
			}

			// A missing header falls back to NEW_PLOT, which covers an unlisted group with no
			// entity.
			if(string.IsNullOrEmpty(lHeader))
			{
				lHeader = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_PLOT");
			}
			
			// Fallback order is the caller's level, then the caller's star, then COMING_SOON. For
			// example, level 0 with star 5 gives UNLOCKS_AT_STAR formatted with 5.
			if(string.IsNullOrEmpty(lDescription))
			{
				if(inLevel > 0)
				{
					string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_LEVEL");
					lDescription = CUtilities.CStringWithFormat(lDescTemplate, inLevel);
				}
				else if(inStar > 0)
				{
					string lDescTemplate = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AT_STAR");
					lDescription = CUtilities.CStringWithFormat(lDescTemplate, inStar);
				}
				else
				{
					lDescription = CLocalizationManager.Instance().GetLocalizedStringForKey("COMING_SOON");
				}
			} 

			// Default cover and character images are used when neither switch chose one.
			if(string.IsNullOrEmpty(lImagePath))
			{
				lImagePath = "assets/images/ui_graphics/common/buy_restaurant_01.png";
			}
			
			if(string.IsNullOrEmpty(lCharacterImagePath))
			{
				lCharacterImagePath = "assets/images/ui_graphics/tutorials/m_mascot.png";
			}

			mHeader.SetText(lHeader);     	       	
			mDescription.SetText(lDescription);     	       	
			// The path is stored before loading so that the download callbacks reload this same
			// cover.
			mImagePath = lImagePath;
			
			LoadCoverImage(mImagePath);

			// Asset records are looked up by bare file name, so a path ending in
			// buy_kitchen_02.png is matched as buy_kitchen_02.
			String lLoadedImagePath = Path.GetFileNameWithoutExtension(mImagePath);
			String lCurrentImagePath = String.Empty;
			CAssetInfo lAssetInfo = SCAssetUpdater.Instance().GetAvailableAssetInfoWithContentName(lLoadedImagePath);

			// With no sprite set, the current name stays empty, and String.Contains returns false
			// for any non-empty search name.
			if(mCoverImage.sprite != null)
			{
				lCurrentImagePath = Path.GetFileNameWithoutExtension(mCoverImage.sprite.name);
			}

			// The downloadable record is queried only when no available record exists and the
			// current sprite name does not already contain the wanted name. A record from either
			// lookup starts a download.
			if(lAssetInfo == null && !lCurrentImagePath.Contains(lLoadedImagePath))
			{
				lAssetInfo = SCAssetUpdater.Instance().GetDownloadableAssetInfoWithContentName(lLoadedImagePath);
			}

			if(lAssetInfo != null)
			{
				SCAssetUpdater.Instance().DownloadAsset(lAssetInfo, 
				                                    new CSelector(FileDownloadDidStart),
				                                    new CSelector(FileDownloadDidComplete),
				                                    new CSelector(FileDownloadDidFail));

				// While downloading, the loading background replaces the normal one. After 5
				// seconds the delayed call runs the fail path anyway, unless
				// FileDownloadDidComplete has cancelled it first.
				mLoadingBG.gameObject.SetActive(true);
				mBG.gameObject.SetActive(false);
				LeanTween.delayedCall(this.gameObject, 5f, () => 
				{ 
					FileDownloadDidFail();
				});
			}
			else
			{
				mLoadingBG.gameObject.SetActive(false);
				mBG.gameObject.SetActive(true);
			}

			if(mCharacter != null)
			{
				// Character images load from the shared gen_texture/ folder, without the load
				// callback the cover uses.
				UIUtilities.FillImage(mCharacter, lCharacterImagePath, null, "gen_texture/", true);
				mCharacter.preserveAspect = true;
			}
		}

		/// <summary>
		/// Fills the cover from the given path, using the dialog's own texture folder. Each texture
		/// that loads is added to mLoadedTextureNames once; null textures and names already in the
		/// list are skipped.
		/// </summary>
		public void LoadCoverImage(string inImagePath)
		{
			mCoverImage.preserveAspect = true;
	
			UIUtilities.FillImage(mCoverImage, inImagePath, (Texture2D texObj) => 
			{
				// keep track of the texture loaded
				if(mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
				{
					mLoadedTextureNames.Add(texObj.name);
				}
			},
			"gen_texture/TerrainItemInfoScene/");
		}

		#region Asset download callbacks
		/// <summary>
		/// No action is needed here, because SetInfo has already switched to the loading background
		/// before the download starts.
		/// </summary>
		public void FileDownloadDidStart()
		{

		}

		/// <summary>
		/// Reloads the downloaded cover, restores the normal background, and cancels the 5-second
		/// fallback so the fail path does not run afterwards.
		/// </summary>
		public void FileDownloadDidComplete()
		{
			LoadCoverImage(mImagePath);
			mLoadingBG.gameObject.SetActive(false);
			mBG.gameObject.SetActive(true);

			LeanTween.cancel(this.gameObject);
		}

		/// <summary>
		/// This method also runs from the 5-second timeout in SetInfo. It reloads the cover from
		/// the stored path and leaves the loading state.
		/// </summary>
		public void FileDownloadDidFail()
		{
			LoadCoverImage(mImagePath);
			mLoadingBG.gameObject.SetActive(false);
			mBG.gameObject.SetActive(true);
		}
		#endregion
	}
}
