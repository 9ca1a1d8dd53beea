/*
 * Holds one settings row's text, tick, changed flag and a callback the owning dialog runs later.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef {
	public class AdvancedSettingItem : MonoBehaviour {
		public Text 				m_DescriptionText;
		public GameObject			m_CheckBoxTick;
		public bool					m_HasChangeState;

		public ApplyStateChange 	OnStateChanged;

		public delegate void ApplyStateChange();
	}
}
