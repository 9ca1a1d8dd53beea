/*
 * Holds references to a selectable parking view's slot, loader image, animations, tick and benefit
 * text, and removes its GameObject when the component is destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using StarChef;

namespace StarChef
{
	public class ParkingFillView : SelectableView
	{
		public GameObject m_ParkingSlotDisabled;
		public GameObject m_RibbonBlastAnim;
		public GameObject m_ParkingSlot;
		public GameObject m_ParticleBurstAnim;
		public GameObject m_ParkingLoaderBG;
		public Image m_ParkingLoader;
		public GameObject m_CompleteTick;
		public GameObject m_CompleteAnim;
		public Text m_BenefitText;

		void OnDestroy()
		{
			UnityEngine.Object.DestroyObject(gameObject);
		}
	}
}
