using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// An item slot of the instant dialog: the item's image, what the player has and what is needed.
	/// </summary>
	public class InstantDialogItem : MonoBehaviour
	{
		public Image mImage;
		public Text mHaveCount;
		public Text mNeedCount;
	}
}
