/*
 * A selectable list entry that shows an item image and a localized "NEW" label and reports touches
 * to its delegate: pointer down sends the item's data, and pointer up sends -1 in its place.
 */
using GameDataEditor;using Neuron;using Facebook;using System.Collections;using Com.P31.ClearSky;using Mixpanel;using FullInspector;using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Threading.Tasks;using UnityEngine;using UnityEngine.UI; using UnityEngine.EventSystems;

namespace StarChef
{
	public class LevelUpListItem : SelectableView, IPointerDownHandler, IPointerUpHandler, IEventSystemHandler
	{
	    public Image m_ItemImage;
		public GameObject m_BonusIcon;
		public Text m_BonusText;
		public GameObject m_Devider;
		public Text m_NewText;

		void Awake()
		{
			m_ItemImage.preserveAspect = true;
			// The label is localized once, when the object wakes.
			m_NewText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW", string.Empty);

		}
		
	    public void OnPointerDown( PointerEventData eventData )
	    {
			if ( mDelegate != null )
			{
				mDelegate.SelectedObject( gameObject, mItemData );
			}
	    }

		public void OnPointerUp( PointerEventData eventData )
		{
			if ( mDelegate != null )
			{
				mDelegate.SelectedObject( gameObject, -1 );
			}
		}
	}
}
