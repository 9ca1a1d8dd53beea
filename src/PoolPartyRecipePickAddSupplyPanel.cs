using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Holds references for one add-supply row; this class sets none of them itself.
	/// </summary>
	public class PoolPartyRecipePickAddSupplyPanel : MonoBehaviour
	{
		public Image m_Icon;
		public Button m_Button;
		public Text m_HaveText;
		public Text m_NeedText;

		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{
		}

	}
}
