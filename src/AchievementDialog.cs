/*
 * Shows a list with one row per achievement group, built on demand through the ListDelegate
 * methods once SetupScene sets this dialog as the list's delegate and reloads it. Each row shows
 * the first achievement in its group that is not both completed and rewarded, or the last one if
 * all are. Claiming opens the entity collection dialog, marks the achievement rewarded and, after
 * a bounce, rebinds the row to the group's next achievement. After the dialog appears it pans to
 * the first claimable row. A claim also sets mCanShowAd, which makes OnDestroy show an
 * interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace StarChef
{
	public class AchievementDialog : DialogScene, ListDelegate
	{
		/// <summary>
		/// Starts false in Awake and becomes true after any successful claim; OnDestroy shows
		/// interstitial placement 11 only when it is set.
		/// </summary>
		private bool mCanShowAd;
		
		public GameObject mAchievementList;
		public GameObject mAchievementListItemPrefab;
		
		public Button mGCButton;
		public Text mHeaderText;
		
		private static Action<bool> bos;
		
		/// <summary>
		/// Binds a row to one achievement and refreshes every widget. The previous info is kept so
		/// that text fades only when the row switches to a different achievement. The new info is
		/// stored before the user-info check, so a missing user record leaves the row pointing at
		/// inInfo without refreshing it.
		/// </summary>
		private void UpdateThumbnail(GameObject inThumbnail, SCAchievementInfo inInfo)
		{
			if(inThumbnail == null || inInfo == null)
				return;
			
			AchievementListItem inAchievementListItem = inThumbnail.GetComponent<AchievementListItem>();
			SCAchievementInfo inOldInfo = inAchievementListItem.mAchievementInfo;
			inAchievementListItem.mAchievementInfo = inInfo;
			
			SCUserAchievementInfo inUserAchievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(inInfo.GetId());
			if(inUserAchievementInfo == null)
				return;
			
			// The row counts as rewarded only when this achievement is claimed and its whole group
			// is completed. Until then the claim widgets stay visible, though disabled.
			bool inRewarded = inUserAchievementInfo.HasRewarded() && SCUserDetailsManager.Instance.IsAchievementGroupCompleted(inInfo.GetGroupId());
			// Clamps progress to the maximum; for example, a value of 12 with a maximum of 10
			// shows 10.
			int inValue = inUserAchievementInfo.GetValue() <= inInfo.GetMaxCount() ? inUserAchievementInfo.GetValue() : inInfo.GetMaxCount();
			float inProgress = 1f;
			// Progress stays full when the achievement is completed or the maximum is 0, which
			// also avoids dividing by zero; 3 of 10 gives 0.3.
			if(inInfo.GetMaxCount() > 0 && !inUserAchievementInfo.IsCompleted())
			{
				inProgress = (float)inValue / (float)inInfo.GetMaxCount();
			}
			
			// set icon material only if there is a sprite
			if(inInfo.GetImagePath().Length > 0)
			{
				UIUtilities.FillImage(inAchievementListItem.mIcon, inInfo.GetImagePath(), null, "gen_texture/", true);
				inAchievementListItem.mIcon.gameObject.SetActive(true);
			}
			else
			{
				inAchievementListItem.mIcon.gameObject.SetActive(false);
			}
			
			// set progress bar
			inAchievementListItem.mProgressBg.gameObject.SetActive(!inRewarded);
			inAchievementListItem.mProgressBar.fillAmount = inProgress;
			inAchievementListItem.mProgressBar.gameObject.SetActive(!inRewarded);
			
			// This runs before the tick is activated below, so the bounce from 1 to 1.8 and back
			// plays only when the tick goes from hidden to shown.
			if(!inAchievementListItem.mTick.IsActive() && inRewarded)
			{
				inAchievementListItem.mTick.transform.localScale = new Vector3(1f, 1f, 1f);
				LeanTween.scale(inAchievementListItem.mTick.gameObject, new Vector3(1.8f, 1.8f, 1f), 0.85f).setEaseOutBounce().setOnComplete(()=>{
					LeanTween.scale(inAchievementListItem.mTick.gameObject, new Vector3(1f, 1f, 1f), 0.85f).setEaseOutBounce().setOnComplete(()=>{
						inAchievementListItem.mTick.transform.localScale = Vector3.one;
					});
				});
			}
			
			// set tick
			inAchievementListItem.mTick.gameObject.SetActive(inRewarded);
			
			// hide cash / and xp if claimed
			inAchievementListItem.mCashIcon.gameObject.SetActive(!inRewarded);
			inAchievementListItem.mXPIcon.gameObject.SetActive(!inRewarded);
			inAchievementListItem.mClaimButton.gameObject.SetActive(!inRewarded);
			inAchievementListItem.mClaimButtonText.gameObject.SetActive(!inRewarded);
			
			// The claim button can be tapped only when the achievement is completed but not
			// claimed. Otherwise it is disabled, and while no tick shows, its text is greyed and
			// its outline turned off.
			if(inUserAchievementInfo.IsCompleted() && !inUserAchievementInfo.HasRewarded())
			{
				inAchievementListItem.mClaimButton.interactable = true;
			}
			else
			{
				inAchievementListItem.mClaimButton.interactable = false;
				if(!inAchievementListItem.mTick.IsActive())
				{
					Outline outline = inAchievementListItem.mClaimButton.GetComponentInChildren<Outline>();
					inAchievementListItem.mClaimButtonText.color = UIUtilities.ConvertToUnityFontColor(SCDefaults.SC_UI_LIGHT_WHITE_TEXT_FONT_COLOR);
					outline.enabled = false;
				}
			}

			string header = CLocalizationManager.Instance().GetLocalizedStringForKey(inInfo.GetHeaderId(), string.Empty);
			inAchievementListItem.mHeaderText.text = header;
			// This fade runs only when an existing row is rebound to another achievement, for
			// example after a claim; a fresh row has no old info. Earlier tweens are cancelled
			// first so fades do not stack, and the text restarts at alpha 0.25.
			if(inOldInfo != null && inOldInfo != inInfo)
			{
				LeanTween.cancel(inAchievementListItem.mHeaderText.gameObject);
				Color displayColor = inAchievementListItem.mHeaderText.color;
				inAchievementListItem.mHeaderText.color = new Color(displayColor.r, displayColor.g, displayColor.b, 0.25f);
				SCUtilities.Fade(inAchievementListItem.mHeaderText.gameObject, 0.65f, 0f, 1f, null, null);
			}
			
			string description = "";
			if( inUserAchievementInfo.IsCompleted() )
			{
				description = CLocalizationManager.Instance().GetLocalizedStringForKey(inInfo.GetAchievedDescriptionId(), string.Empty);
			}
			else
			{
				description = CLocalizationManager.Instance().GetLocalizedStringForKey(inInfo.GetUnachievedDescriptionId(), string.Empty);
			}

			inAchievementListItem.mDescriptionText.text = description;
			if(inOldInfo != null && inOldInfo != inInfo)
			{
				LeanTween.cancel(inAchievementListItem.mDescriptionText.gameObject, false);
				Color displayColor = inAchievementListItem.mDescriptionText.color;
				inAchievementListItem.mDescriptionText.color = new Color(displayColor.r, displayColor.g, displayColor.b, 0.25f);
				SCUtilities.Fade(inAchievementListItem.mDescriptionText.gameObject, 0.65f, 0f, 1f, null, null);
			}
			
			// Uses group separators from the current culture, for example 1500 of 2000 as
			// "1,500/2,000"; the text is hidden once the achievement is completed.
			inAchievementListItem.mProgressText.text = String.Format("{0:n0}/{1:n0}", inValue, inInfo.GetMaxCount());
			inAchievementListItem.mProgressText.gameObject.SetActive(!inUserAchievementInfo.IsCompleted());
			if(inOldInfo != null && inOldInfo != inInfo)
			{
				LeanTween.cancel(inAchievementListItem.mProgressText.gameObject, false);
				Color displayColor = inAchievementListItem.mProgressText.color;
				inAchievementListItem.mProgressText.color = new Color(displayColor.r, displayColor.g, displayColor.b, 0.25f);
				SCUtilities.Fade(inAchievementListItem.mProgressText.gameObject, 0.65f, 0f, 1f, null, null);
			}
			
			inAchievementListItem.mCashText.text = String.Format("{0:n0}", inInfo.GetCash());
			inAchievementListItem.mCashText.gameObject.SetActive(!inRewarded);
			if(inOldInfo != null && inOldInfo != inInfo)
			{
				LeanTween.cancel(inAchievementListItem.mCashText.gameObject, false);
				Color displayColor = inAchievementListItem.mCashText.color;
				inAchievementListItem.mCashText.color = new Color(displayColor.r, displayColor.g, displayColor.b, 0.25f);
				SCUtilities.Fade(inAchievementListItem.mCashText.gameObject, 0.65f, 0f, 1f, null, null);
			}
			
			inAchievementListItem.mXpText.text = String.Format("{0:n0}", inInfo.GetXP());
			inAchievementListItem.mXpText.gameObject.SetActive(!inRewarded);
			if(inOldInfo != null && inOldInfo != inInfo)
			{
				LeanTween.cancel(inAchievementListItem.mXpText.gameObject, false);
				Color displayColor = inAchievementListItem.mXpText.color;
				inAchievementListItem.mXpText.color = new Color(displayColor.r, displayColor.g, displayColor.b, 0.25f);
				SCUtilities.Fade(inAchievementListItem.mXpText.gameObject, 0.65f, 0f, 1f, null, null);
			}

			// When a rebound row has just become rewarded, the progress background and bar were
			// hidden above. They are shown again and faded out over 0.15 seconds so they vanish
			// gradually; the completion callback is the empty FadeOutAnimDidEnd.
			if(inRewarded && inOldInfo != null)
			{
				if(!inAchievementListItem.mProgressBg.IsActive())
				{
					inAchievementListItem.mProgressBg.gameObject.SetActive(true);
					SCUtilities.Fade(inAchievementListItem.mProgressBg.gameObject, 0.15f, 0f, 0f, null, FadeOutAnimDidEnd);
				}

				if(!inAchievementListItem.mProgressBar.IsActive())
				{
					inAchievementListItem.mProgressBar.gameObject.SetActive(true);
					SCUtilities.Fade(inAchievementListItem.mProgressBar.gameObject, 0.15f, 0f, 0f, null, FadeOutAnimDidEnd);
				}
			}
		}
		
		/// <summary>
		/// Picks which achievement of a group to show by walking the group in order and stopping at
		/// the first that is not completed or not rewarded. For a group of A (claimed), B
		/// (completed, unclaimed) and C, it shows B. If every entry is claimed, the loop ends on
		/// the last one.
		/// </summary>
		private void UpdateThumbnail(GameObject inThumbnail, int inGroupId)
		{
			List<SCAchievementInfo> inAchievementInfos = SCGameCenterConfig.Instance.GetAchievementGroupInfos()[inGroupId];
			if(inThumbnail == null || inAchievementInfos.Count <= 0)
				return;
			
			SCAchievementInfo inInfo = null;
			for(int i = 0; i < inAchievementInfos.Count; i ++)
			{
				inInfo = inAchievementInfos[i];
				SCUserAchievementInfo inUserAchievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(inInfo.GetId());
				if(!inUserAchievementInfo.IsCompleted() || !inUserAchievementInfo.HasRewarded())
					break;
			}
			
			if(inInfo != null)
			{
				UpdateThumbnail(inThumbnail, inInfo);
			}
		}
		
		/// <summary>
		/// Scans the rows in order and returns the index of the first row whose claim button is
		/// both active and interactable, or -1 if none is. Rows for which the list returns no
		/// object are skipped.
		/// </summary>
		public int GetIndexOfAchievementWithReward()
		{
			int inIndex = -1;
			ListHandler inAchievementListComponent = mAchievementList.GetComponent<ListHandler>();
			for(int i = 0; i < inAchievementListComponent.ItemOrder.x; i++)
			{
				GameObject inAchievementGameObject = inAchievementListComponent.GetObjectAtIndex(i,0);
				if(inAchievementGameObject != null)
				{
					AchievementListItem inAchievementListItem = inAchievementGameObject.GetComponent<AchievementListItem>();
					if(inAchievementListItem.mClaimButton.gameObject.activeSelf && inAchievementListItem.mClaimButton.interactable)
					{
						inIndex = i;
						break;
					}
				}
			}
			return inIndex;
		}
		
		/// <summary>
		/// Does nothing for an empty list. Otherwise it converts the index into the list's pan
		/// percentage and plays the flourish sound only when the pan is animated.
		/// </summary>
		public void PanContentsToIndex(int inIndex, bool shouldAnimate)
		{
			ListHandler inAchievementListComponent = mAchievementList.GetComponent<ListHandler>();
			
			float inItemCount = inAchievementListComponent.ItemOrder.x;
			if( inItemCount > 0)
			{
				if(shouldAnimate)
				{
					SCAudioManager.SC_PLAY_SFX("smooth_flourish_02_48k");
				}
				inAchievementListComponent.PanContentsBy( inAchievementListComponent.GetPanPercent( inIndex ), shouldAnimate, null);
			}
		}
		
		/// <summary>
		/// Listeners are cleared before one is added, so the game-center button runs a single
		/// handler even if Awake's setup repeats on the same button.
		/// </summary>
		public override void Awake ()
		{
			base.Awake ();
			this.CanCloseDialogForOutsideTap = true;
			mCanShowAd = false;
			
			mGCButton.onClick.RemoveAllListeners();
			mGCButton.onClick.AddListener(()=>{
				this.OnGCButtonClick(null);
			});
		}
		
		public override void OnDestroy()
		{
			base.OnDestroy();
			if (mCanShowAd)
			{
				SCAdManager.Instance.ShowFBInterstitialWithPlacement(11);
			}
		}
		
		/// <summary>
		/// The delegate must be set before Reload, because the reload asks this dialog for the row
		/// count and the row objects.
		/// </summary>
		public override void SetupScene()
		{
			base.SetupScene();
			
			ListHandler inAchievementListComponent = mAchievementList.GetComponent<ListHandler>();
			inAchievementListComponent.ListDelegate = this;
			inAchievementListComponent.Reload();
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mHeaderText, "ach_dlg_head",
			                                                        false, false, false );

			List<string> inIconList = new List<string> ();
			inIconList.Add("assets/images/ui_graphics/common/play_game_n.png");
			inIconList.Add("assets/images/ui_graphics/common/play_game_p.png");
			// Supplies the normal and pressed images. The button starts visible only if the local
			// user is authenticated, and Update keeps that in step afterwards.
			mGCButton.gameObject.SetGraphics(inIconList);
			mGCButton.gameObject.SetActive(Social.localUser.authenticated);	
		}
		
		/// <summary>
		/// Runs after the show animation ends. It pans to the first claimable row, and -1 (no
		/// claimable row) fails the range check.
		/// </summary>
		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);
			
			ListHandler inAchievementListComponent = mAchievementList.GetComponent<ListHandler>();
			float inItemCount = inAchievementListComponent.ItemOrder.x;
			int inIndex = GetIndexOfAchievementWithReward();
			if(inIndex >= 0 && inIndex < inItemCount)
			{
				PanContentsToIndex(inIndex, true);
			}
		}
		
		/// <summary>
		/// Empty completion callback passed to the progress fade-outs in UpdateThumbnail.
		/// </summary>
		public void FadeOutAnimDidEnd( object inObject )
		{

		}
		
		public void OnCloseButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			CloseDialog();
		}
		
		/// <summary>
		/// When not yet signed in, it authenticates first and opens the achievements UI only on
		/// success; a failed sign-in does nothing more.
		/// </summary>
		public void OnGCButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			
			if(SCGameCenterManager.Instance.Authenticated)
			{
				SCGameCenterManager.Instance.ShowAchievementsUI();
			}
			else
			{
				SCGameCenterManager.Instance.Authenticate( (bool success) => {
					if(success)
					{
						SCGameCenterManager.Instance.ShowAchievementsUI();
					}
				});
			}	
		}
		
		/// <summary>
		/// The row is the button's parent object. Completion and claim status are checked again
		/// here, and the achievement is marked rewarded at once, so a second tap fails the check
		/// and grants nothing twice.
		/// </summary>
		public void OnClaimButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			
			GameObject inGameObject = inButton.transform.parent.gameObject;
			AchievementListItem inAchievementListItem = inGameObject.GetComponent<AchievementListItem>();
			SCAchievementInfo inInfo = inAchievementListItem.mAchievementInfo;
			SCUserAchievementInfo inUserAchievementInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(inInfo.GetId());
			if(inUserAchievementInfo.IsCompleted() && !inUserAchievementInfo.HasRewarded())
			{
				int inCash = inInfo.GetCash();
				int inXP = inInfo.GetXP();
				List<KeyValuePair<int, int>> inRewards = new List<KeyValuePair<int, int>>();
				// Only positive amounts go into the list, so an achievement with no XP produces a
				// single reward entry.
				if ( inCash > 0 )
				{
					inRewards.Add(new KeyValuePair<int, int>((int)EntityId.KEY, inCash));
				}
				if ( inXP > 0 )
				{
					inRewards.Add(new KeyValuePair<int, int>((int)EntityId.XP, inXP));
				}

				SceneHandler.Instance().ShowEntityCollectionDialog(inRewards, (int)DIALOG_SCENE_ID.ENTITY_COLLECTION_DIALOG, (int)DialogTypes.ST);
				
				inUserAchievementInfo.SetRewarded(true);
				
				// The row is refreshed only when the 0.84-second bounce completes. It goes through
				// the group overload, so it moves on to the group's next achievement.
				LeanTween.scale(inAchievementListItem.mClaimButton.gameObject, new Vector3(0.8f, 0.8f, 1f), 0.84f).setEaseOutBounce().setOnComplete(()=>{
					inAchievementListItem.mClaimButton.transform.localScale = Vector3.one;
					UpdateThumbnail(inGameObject, inInfo.GetGroupId());
				});
				LeanTween.scale(inAchievementListItem.mIcon.gameObject, new Vector3(0.8f, 0.8f, 1f), 0.84f).setEaseOutBounce().setOnComplete(()=>{
					inAchievementListItem.mIcon.transform.localScale = Vector3.one;
				});
				
				mCanShowAd = true;
			}

		}
		
		#region ListDelegate Methods
		
		/// <summary>
		/// Gets the list item order.
		/// </summary>
		/// <returns>The list item order.</returns>
		/// <param name="list">List.</param>
		public Vector2 ListItemOrder(GameObject list)
		{
			// The list has one column with one row per achievement group, so x runs over groups.
			Vector2 inOrder = new Vector2(SCGameCenterConfig.Instance.GetAchievementGroupInfos().Count, 1f);
			return inOrder;
		}
		
		/// <summary>
		/// Gets the list item at index.
		/// </summary>
		/// <returns>The list item at index.</returns>
		/// <param name="list">List.</param>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public GameObject ListItemAtIndex(GameObject list, int x, int y)
		{
			// A new row is instantiated on every call. Its claim listener captures this row's own
			// component, so each button claims the achievement its row currently shows. The y
			// index is not used, and the row is bound to the group at index x.
			GameObject inAchievementListItem = GameObject.Instantiate(mAchievementListItemPrefab);
			inAchievementListItem.SetActive(true);
			AchievementListItem inAchievementListItemComponent = inAchievementListItem.GetComponent<AchievementListItem>();
			inAchievementListItemComponent.mClaimButton.onClick.AddListener(()=>{
				OnClaimButtonClick(inAchievementListItemComponent.mClaimButton.gameObject);
			});
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent( inAchievementListItemComponent.mHeaderText, "ach_itm_head",
			                                                        false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( inAchievementListItemComponent.mDescriptionText, "ach_itm_desc",
			                                                        false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( inAchievementListItemComponent.mProgressText, "ach_itm_prgs",
			                                                        true, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( inAchievementListItemComponent.mClaimButtonText, "ach_itm_btn",
			                                                        false, true, true );		
			SCTextConfigManager.Instance().ApplyTextToTextComponent( inAchievementListItemComponent.mCashText, "ach_itm_csh",
			                                                        true, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( inAchievementListItemComponent.mXpText, "ach_itm_xp",
			                                                        true, false, false );
			
			this.UpdateThumbnail(inAchievementListItem, SCGameCenterConfig.Instance.GetGroupIdAtIndex(x));
			return inAchievementListItem;
		}
		
		#endregion
		
		/// <summary>
		/// Checks sign-in state every frame and toggles the button only when its visibility differs
		/// from the authentication state.
		/// </summary>
		private void Update()
		{
			if(mGCButton.IsActive() != Social.localUser.authenticated)
			{
				mGCButton.gameObject.SetActive(Social.localUser.authenticated);
			}
		}
	}
}
