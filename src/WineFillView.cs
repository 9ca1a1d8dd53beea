/*
 * Holds references to a selectable wine view's barrel, bottle, cap, loader image, animations, tick
 * and benefit text, and destroys its GameObject along with the component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using StarChef;

namespace StarChef
{
	public class WineFillView : SelectableView 
	{
		public GameObject m_CompleteTick;
		public GameObject m_LidTossAnim;
		public GameObject m_WineBottle;
		public Image m_Loader;
		public GameObject m_BarrelCap;
		public GameObject m_WineBarrel;
		public GameObject m_WineBarrelDisabled;
		public Text m_BenefitText;

		void OnDestroy()
		{
			UnityEngine.Object.DestroyObject(gameObject);
		}
	}
}
