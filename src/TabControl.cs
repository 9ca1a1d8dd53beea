/*
 * Groups TabButtons so that one is selected at a time. Each active button's click delegate calls
 * SelectTab, which marks that tab, deselects the rest and reports the tab's mTabIndex through
 * OnTabSelectedCallBack. SelectTabIndex and HighlightTab choose a tab by list position, and
 * HighlightTab does so without firing the callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace StarChef
{
	public class TabControl : MonoBehaviour {
		public List<TabButton> mTabButtons;
		public Action<uint>	OnTabSelectedCallBack;
		
		Dictionary<uint, TabButton> mIndexMapDict;
		
		/// <summary>
		/// List position of the current tab, or -1 before any selection. It is separate from a
		/// button's mTabIndex, which is the value the callback receives.
		/// </summary>
		int mSelectedTabIndex = -1;
		
		public bool interactable
		{
			set
			{
				foreach( TabButton button in mTabButtons )
				{
					// Requires a Button component on every tab's GameObject.
					button.GetComponent<UnityEngine.UI.Button>().interactable = value;
				}
			}
		}

		/// <summary>
		/// Only buttons active at Start are subscribed, and OnDestroy likewise unsubscribes only
		/// the buttons active at that time.
		/// </summary>
		void Start(){
			AddButtonListeners();
		}
	
		void OnDestroy(){
			foreach( TabButton tabButton in this.mTabButtons ) {
				if ( tabButton.gameObject.activeSelf ) {
					tabButton.OnTabBtnClicked -= SelectTab;
				}
			}
		}
		
		void AddButtonListeners () {
			foreach ( TabButton tabButton in this.mTabButtons ) {
				if ( tabButton.gameObject.activeSelf ) {
					tabButton.OnTabBtnClicked += SelectTab;
				}
			}
		}
		
		void			SelectTab ( TabButton selectedButton ) {
			foreach ( TabButton tabButton in this.mTabButtons ) {
				if ( tabButton.gameObject.activeSelf ) {
					if ( tabButton == selectedButton ) {
						mSelectedTabIndex = mTabButtons.IndexOf( tabButton );
						tabButton.SetTabButtonSelected( true );
						
						if (OnTabSelectedCallBack != null) {
							OnTabSelectedCallBack(tabButton.mTabIndex);
						}
					} else {
						tabButton.SetTabButtonSelected ( false );
					}
					
					// Re-subscribes any active button whose delegate is empty, such as one
					// activated after Start.
					if ( tabButton.OnTabBtnClicked == null ) {
						tabButton.OnTabBtnClicked += SelectTab ;
					}
				}
			}
		}
		
		public void		SelectTabIndex ( int index ) {
			// Skips an index that is past the list end or already selected. For example, calling
			// twice with 2 runs SelectTab only once.
			if (mTabButtons.Count > index && mSelectedTabIndex != index) {
				mSelectedTabIndex = index;
				
				SelectTab( mTabButtons[index] );
			}
		}
		
		public void		HighlightTab ( int index ) {
			if (mTabButtons.Count > index) {
				mSelectedTabIndex = index;
				
				TabButton tabToHighlight = mTabButtons[index];
				
				foreach ( TabButton tabButton in this.mTabButtons ) {
					if ( tabButton.gameObject.activeSelf ) {
						if (tabButton == tabToHighlight) {
							tabButton.SetTabButtonSelected( true );
						}else{
							tabButton.SetTabButtonSelected( false );
						}
					}
				}
			}
		}
        public void		AddTabButton(TabButton inButton )
        {
            mTabButtons.Add( inButton );
            inButton.OnTabBtnClicked += SelectTab;
        }
        public void		RemoveTabButton( TabButton inButton )
        {
            inButton.OnTabBtnClicked -= SelectTab;
            mTabButtons.Remove( inButton );
        }
	}
}
