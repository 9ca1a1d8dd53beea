using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The chef's challenge day: a row (ChefChallengeGoalListItem) for each of the day's goals.
	/// Once every goal has what it asks for, the goal-completed dialog gives the day's chef hats.
	/// </summary>
	public class ChefChallengeGoalScene : DialogScene
	{
		public Text mHeaderText;
		public Text mDayText;
		public GameObject mGoalListContent;

		private List<ChefChallengeGoalListItem> mGoalItems = new List<ChefChallengeGoalListItem>();

		public override void SetupScene()
		{
			base.SetupScene();
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "dly_chl_scne_hdr");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mDayText, "dly_chl_scne_day");
			mDayText.text = string.Format(CLocalizationManager.Instance().GetLocalizedStringForKey("DLY_CHL_SCNE_DAY", "Day {0}"), SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());
			LoadGoalItems();
		}

		private void LoadGoalItems()
		{
			GameObject_Ext.RemoveAllChilds(mGoalListContent);
			mGoalItems.Clear();
			GameObject aPrefab = Resources.Load<GameObject>("prefabs/ChefChallengeGoalListItem");
			for (int i = 0; i < SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalCount(); i++)
			{
				GameObject aItemObject = GameObject.Instantiate(aPrefab);
				aItemObject.transform.SetParent(mGoalListContent.transform, false);
				ChefChallengeGoalListItem aItem = aItemObject.GetComponent<ChefChallengeGoalListItem>();
				aItem.Setup(i, gameObject);
				mGoalItems.Add(aItem);
			}
		}

		/// <summary>
		/// A row's contribution has gone in: when it met the last goal, the day is won.
		/// </summary>
		public void OnItemContributed(int inIndex, int inCount)
		{
			DebugLog.Log("Contributed " + inCount + " to goal " + inIndex);
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			if (SCDailyCalendarEventManager.Instance.AreAllGoalsMet())
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefsChallengeGoalCompletedScene();
			}
		}

		/// <summary>
		/// The player closed the instant dialog: the rows show the stock as it is.
		/// </summary>
		public void OnInstantContributeCancelled()
		{
			LoadGoalItems();
		}

		public new void LoadEntityImageToElement(SCGameEntity inEntity, Image inImage)
		{
			base.LoadEntityImageToElement(inEntity, inImage);
		}
	}
}
