/*
 * Lists the configured languages two to a row and switches the game's language when another one is
 * picked. SetupScene resets a running index and reloads the ListHandler, which calls ListItemOrder
 * for the grid size and ListItemAtIndex once per cell. Each cell takes the next language in config
 * order. Clicking a row loads that language's localization, saves the choice, notifies the UI and
 * services, sends an analytics event and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Globalization;

namespace StarChef {
	public class LanguageSelectionDialog : DialogScene, ListDelegate
	{
		public Text 		mHeaderText;
		public GameObject 	mLanguageList;
		public GameObject 	mLanguageListItemPrefab;

		/// <summary>
		/// Next language index to hand out; ListItemAtIndex ignores its x and y and uses this
		/// counter, so it must be zero before each Reload.
		/// </summary>
		private int 		mItemIndex;

		public override void SetupScene ()
		{
			base.SetupScene ();
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "lang_sel_head");
			ListHandler	lLangList = mLanguageList.GetComponent<ListHandler>();
			lLangList.ListDelegate = this;
			mItemIndex = 0;
			lLangList.Reload();
		}
		
		public void OnCloseButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX ("tap");
			CloseDialog();
		}
		
		public void OnListItemClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX ("tap");

			LanguageListItem lListItem 	= inButton.GetComponent<LanguageListItem>();
			string 	lLang = SCUtilities.GetSelectedLanguage();
			string	lKey = SCLanguageConfigManager.Instance().GetLanguageKeyAtIndex(lListItem.mItemIndex);

			// Indexes at or beyond the language count do nothing.
			if(lListItem.mItemIndex >= SCLanguageConfigManager.Instance().GetCountOfLanguage())
			{
				return;
			}

			// Picking the current language does nothing and leaves the dialog open; that row's
			// button is also non-interactable.
			if(lLang != lKey)
			{
				SCGameConfigManager.Instance().LoadAndExtractLocalization(lKey);
				SCUtilities.SetSelectedLanguage(lKey);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().LanguageChanged();

				if(SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled()) 
				{
					string szSelectedLang = CLocalizationManager.Instance().GetSelectedLanguage();
					SegTar.STEAutoSingletonManager<SegTar.SegTarEventsManager>.Instance.SetGameLanguage(szSelectedLang);
				}
				SCHelpshiftHandler.Instance().SetHelpShiftSDKLanguage(CLocalizationManager.Instance().GetSelectedLanguage());

                string lCulture = string.Empty;
				// Both Chinese keys get fixed English names; other keys go through .NET, e.g. "fr"
				// gives "French". GetCultureInfoByIetfLanguageTag throws for a tag it does not
				// recognise, and then the event and close below do not run.
				switch(lKey)
				{
				case "zh-Hant":
					lCulture = "Chinese (Traditional)";
					break;
				case "zh-Hans":
					lCulture = "Chinese (Simplified)";
					break;
				default:
					CultureInfo lCultureInfo = CultureInfo.GetCultureInfoByIetfLanguageTag( lKey );
					lCulture = lCultureInfo.EnglishName;
					break;
				}
				if( !string.IsNullOrEmpty( lCulture ))
				{
					SCEventManager.Instance.SendLocalizationInfo((int) SCUserDetailsManager.Instance.GetCurrentLevelNumber(), lCulture );
				}

				CloseDialog();
			}
		}

		public void DialogHideComplete()
		{
		}


		public Vector2 ListItemOrder(GameObject list)
		{
			Vector2 lResult = new Vector2(0,0);
			int lCount = SCLanguageConfigManager.Instance().GetCountOfLanguage();
			if(lCount > 0) 
			{
				// Odd counts round up so every row has two cells; e.g. 5 languages become 6,
				// giving (3, 2), and 0 languages give (0, 0).
				lCount = lCount % 2 == 0 ? lCount : lCount + 1;
				lResult.x = lCount / 2;
				lResult.y = 2;
			}
			return lResult;
		}

		// Returns the list item from the prefab //
		public GameObject ListItemAtIndex(GameObject list, int x, int y)
		{
			GameObject lListItem 	= GameObject.Instantiate(mLanguageListItemPrefab);			
			LanguageListItem lLang 	= lListItem.GetComponent<LanguageListItem>();

			string	lSelLang = SCUtilities.GetSelectedLanguage();
			int 	lItemIndex = mItemIndex;

			// For the padding cell of an odd count, a transparent item is added straight to the
			// scroll content and null is returned, so it takes space but has no language or click
			// handler.
			if(mItemIndex >= SCLanguageConfigManager.Instance().GetCountOfLanguage())
			{
				lListItem.SetAlpha(0.0f);
				ScrollRect 	lScroll = mLanguageList.GetComponent<ScrollRect>();
				lScroll.content.gameObject.AddChild(lListItem);
				return null;
			}

			// Advanced only for real languages, so any further calls keep returning null.
			mItemIndex++;
			string 	lKey = SCLanguageConfigManager.Instance().GetLanguageKeyAtIndex(lItemIndex);
			lLang.mItemIndex 	= lItemIndex;
			SCTextConfigManager.Instance().ApplyTextToTextComponent(lLang.mNameText, "lang_sel_lang_text");
			lLang.mNameText.text 	= SCLanguageConfigManager.Instance().GetLanguageNameForKey(lKey);
			lLang.mPanel.onClick.AddListener(
				() 
				=> 
				{
					OnListItemClick (lListItem);
				}
			);

			// Index 0 is the normal image and 1 the selected one, matching SetCurrentGraphicsIndex
			// below.
			List<string> 	lGraphics 	= new List<string>();
			string 			lSelImg		= SCUtilities.GetSelectedImagePathForLanguageKey (lKey);
			string 			lNrmImg		= SCUtilities.GetNormalImagePathForLanguageKey (lKey);
			lGraphics.Add(lNrmImg);
			lGraphics.Add(lSelImg);

			lLang.mLanguageIcon.gameObject.SetGraphics(lGraphics);

			// The current language's row is disabled and keeps its tick; other rows hide the tick.
			if (lSelLang == lKey)
			{
				lLang.mPanel.interactable = false;
				lLang.mLanguageIcon.gameObject.SetCurrentGraphicsIndex(1);
			}
			else
			{
				lLang.mTickMark.gameObject.SetActive (false);
				lLang.mLanguageIcon.gameObject.SetCurrentGraphicsIndex(0);
			}
			return lListItem;
		}
	}
}
