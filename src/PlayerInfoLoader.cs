using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Shows a player on a picture and a name label: the restaurant name, and the player's social
	/// photo when the player has a Facebook id (none otherwise, leaving the picture as it was).
	/// </summary>
	public class PlayerInfoLoader : MonoBehaviour
	{
		public static void LoadPlayerInfo(Image inImage, Text inNameText, string inGameID, string inFBID, string inGCID, string inRestaurantName)
		{
			inNameText.text = inRestaurantName;
			if (!string.IsNullOrEmpty(inFBID))
			{
				UIUtilities.FillImage(inImage, "fb_photo_" + inFBID, null, "gen_texture/", true);
			}
		}
	}
}
