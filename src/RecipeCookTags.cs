using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The recipe scene's cooking panel: the recipe carousel, name, count and time, the speed-up,
	/// unlock and collect buttons, the shortcut menu and the cooking animations.
	/// </summary>
	public class RecipeCookTags : MonoBehaviour
	{
		public CoverFlowElement m_RecipeListCoverFlow;
		public Text m_RecipeName;
		public Text m_RecipeCount;
		public GameObject m_CountHolder;
		public Text m_CookTimeText;
		public GameObject m_RecipeCookTimeBg;
		public GameObject m_SpeedupButtonHolder;
		public GameObject m_SpeedupButton;
		public Text m_SpeedupButtonText;
		public Text m_SpeedupButtonFreeText;
		public GameObject m_SpeedupCashIcon;
		public Text m_AskHelpSpeedupText;
		public GameObject m_UnlockButton;
		public Text m_UnlockButtonText;
		public Text m_UnlockNowText;
		public GameObject m_CollectButton;
		public Text m_CollectButtonText;
		public Text m_DishReadyText;
		public GameObject m_MenuCartList;
		public GameObject m_MenuCartItemList;
		public GameObject m_RecipeBurnerAnim;
		public GameObject m_RecipeSmokeAnim;
		public GameObject m_BoosterAnim1;
		public GameObject m_BoosterAnim2;
		public GameObject m_BoosterHolder1;
		public GameObject m_BoosterHolder2;
	}
}
