/*
 * Dims its GameObject to half alpha while the toggle is off and restores full alpha when it is on.
 * Start applies the initial state, and nothing happens if there is no Image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef {
	public class TabIcon : MonoBehaviour 
	{
		public Toggle toggle;
		
		void Start()
		{
			toggle.onValueChanged.AddListener( OnValueChanged );
			OnValueChanged( toggle.isOn );
		}
		
		void OnValueChanged( bool isOn )
		{
			Image img = gameObject.GetComponent<Image>();
			if( img != null )
			{
				if( !isOn )
				{
					GameObject_Ext.SetAlpha(this.gameObject, 0.5f);
				}
				else
				{
					GameObject_Ext.SetAlpha(this.gameObject, 1.0f);
				}
			}
		}
	}
}
