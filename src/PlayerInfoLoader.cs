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
		// The label showing the name, beside the picture this is on.
		public Text m_NameText;
		private string mUniqueId = string.Empty;
		private string mFBId = string.Empty;
		private string mGCId = string.Empty;
		private string mRestaurantName = string.Empty;

		public void SetPlayerInfo(string inUniqueId, string inFBId, string inGCId, string inRestaurantName)
		{
			mUniqueId = inUniqueId;
			mFBId = inFBId;
			mGCId = inGCId;
			mRestaurantName = inRestaurantName;
		}

		/// <summary>
		/// The name, and the social photo when inLoadFBInfo and the player has one; the default
		/// info alone is the name.
		/// </summary>
		public void LoadPlayerInfo(bool inLoadFBInfo, bool inLoadGCInfo, bool inLoadDefaultInfo, bool inLoadImmediately, bool inShouldRequestInfos)
		{
			LoadPlayerInfo(GetComponent<Image>(), m_NameText, mUniqueId, inLoadFBInfo ? mFBId : string.Empty, mGCId, mRestaurantName);
		}

		public void SetDefaultInfo()
		{
			LoadPlayerInfo(false, false, true, true, false);
		}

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
