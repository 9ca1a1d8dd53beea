using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A chef store tile of a sold item: its picture, count, the coins it earned, the buyer and the sold banner.
	/// </summary>
	public class StoreSceneSoldItem : SelectableView
	{
		public GameObject m_SoldSceneRecipe;
		public GameObject m_SoldSceneCoinIcon;
		public Text m_SoldSceneCoinValue;
		public Text m_SoldSceneCountValue;
		public GameObject m_SoldSceneVisitAnim;
		public GameObject m_SoldPanel;
		public GameObject m_SoldBanner;
		public Text m_SoldBannerSoldText;
		public Text m_SoldSceneAlreadyPurchasedText;
		public GameObject m_RotatingItem;
	}
}
