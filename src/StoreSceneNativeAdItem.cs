using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A chef store tile holding a native ad's icon.
	/// </summary>
	public class StoreSceneNativeAdItem : SelectableView
	{
		public GameObject m_FBNativeAdIcon;
		public GameObject m_FBNativeAdConnectionAnim;
		public Text m_FBNativeAdSponsoredText;
		public string PlacementId;
		public int NativeAdType;
	}
}
