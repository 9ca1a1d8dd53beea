/*
 * Holds references to one achievement row's images, claim button and labels, plus the achievement
 * it currently shows, which AchievementDialog reads and rebinds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class AchievementListItem : MonoBehaviour
	{
		public Image mIcon;
		public Image mProgressBar;
		public Image mProgressBg;
		public Image mTick;
		public Image mCashIcon;
		public Image mXPIcon;
		public Button mClaimButton;
		
		public Text mHeaderText;
		public Text mDescriptionText;
		public Text mProgressText;
		public Text mClaimButtonText;
		public Text mCashText;
		public Text mXpText;

		public SCAchievementInfo mAchievementInfo;
	}
}
