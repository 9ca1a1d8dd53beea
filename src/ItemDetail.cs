using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// View references of the detail bubble over a level-up item: its picture, its name or reward,
	/// and where it is found or what kind it is.
	/// </summary>
	public class ItemDetail : MonoBehaviour
	{
		public Image m_ItemImage;
		public Text m_ItemNameOrReward;
		public Text m_LocationOrType;
	}
}
