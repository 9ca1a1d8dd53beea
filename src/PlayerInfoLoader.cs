using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Fills a player's picture and name: the Facebook or Game Center picture when signed in to
	/// it, else the default picture. Pictures are blank placeholders here, so the default is used.
	/// </summary>
	public class PlayerInfoLoader : MonoBehaviour
	{
		public Text mNameText;

		private string mUniqueId = string.Empty;
		private string mRestaurantName = string.Empty;

		public static void LoadPlayerInfo(Image inImage, Text inName, string inUniqueId, string inFBId, string inGCId, string inRestaurantName)
		{
			PlayerInfoLoader aLoader = inImage.GetComponent<PlayerInfoLoader>();
			aLoader.mNameText = inName;
			aLoader.SetPlayerInfo(inUniqueId, inFBId, inGCId, inRestaurantName);
			aLoader.LoadPlayerInfo(true, true, true, true, true);
		}

		public void SetPlayerInfo(string inUniqueId, string inFBId, string inGCId, string inRestaurantName)
		{
			mUniqueId = inUniqueId;
			mRestaurantName = inRestaurantName;
		}

		public void LoadPlayerInfo(bool inLoadFBInfo, bool inLoadGCInfo, bool inLoadDefaultInfo, bool inLoadImmediately, bool inShouldRequestInfos)
		{
			if(inLoadDefaultInfo)
			{
				SetDefaultInfo();
			}
		}

		/// <summary>
		/// The default picture and the restaurant's name.
		/// </summary>
		public void SetDefaultInfo()
		{
			UIUtilities.FillImage(GetComponent<Image>(), "assets/images/ui_graphics/common/default_profile.png", null, "gen_texture/", true);
			if(mNameText != null)
			{
				mNameText.text = mRestaurantName;
			}
		}
	}
}
