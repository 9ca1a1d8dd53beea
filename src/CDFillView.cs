/*
 * Holds Unity references for a selectable CD fill view's images, box sides, disabled box,
 * animations, completion tick and benefit text. It has no logic beyond removing its GameObject
 * when the component is destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using StarChef;

namespace StarChef
{
	public class CDFillView : SelectableView
	{
		public GameObject m_CDImage1;
		public GameObject m_CDImage2;
		public GameObject m_CDImage3;
		public GameObject m_CDImage4;
		public GameObject m_CDBoxSide1;
		public GameObject m_CDBoxSide2;
		public GameObject m_CDBoxDisabled;
		public GameObject m_RibbonBlastAnim;
		public GameObject m_CompleteTick;
		public GameObject m_MusicNoteAnim;
		public GameObject m_BurstAnimPlace1;
		public GameObject m_BurstAnimPlace2;
		public GameObject m_BurstAnimPlace3;
		public GameObject m_BurstAnimPlace4;
		public Text m_BenefitText;

		void OnDestroy()
		{
			// Unity calls OnDestroy when this component or its GameObject is destroyed, so
			// removing only the component also takes the whole object with it.
			UnityEngine.Object.DestroyObject(gameObject);
		}
	}
}
