/*
 * Gathers (entity id, amount) rewards through AddRewards and shows a row for each. They are
 * credited when the dialog closes, whether by the collect button or an outside tap, since both end
 * in the CloseDialog override. Crediting happens at most once and is followed by a save. Only then
 * do the base close and the finish selector run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Lists rewards, each an entity id and an amount, and credits them once when it closes: cash
	/// (12007), coins (12008), XP (12010), chef hats (a chef-hats kind's entity), a recipe to the
	/// cooked dishes and an ingredient or farm item to the ingredients. Its finish selector then
	/// hears that the collection ended.
	/// </summary>
	public class EntityCollectionDialog : DialogScene
	{
		public Text mHeaderText;
		public GameObject mRewardList;
		public Button mCollectButton;

		/// <summary>
		/// Duplicates are kept, so two entries for the same id are both credited.
		/// </summary>
		private List<KeyValuePair<int, int>> mRewards = new List<KeyValuePair<int, int>>();
		private CSelectorWithParam mCollectionDidFinish;
		/// <summary>
		/// Stops a second CloseDialog call from crediting again.
		/// </summary>
		private bool mCollected;

		public override void Awake()
		{
			base.Awake();
			// An outside tap also goes through the CloseDialog override, so the rewards are
			// credited however the dialog closes.
			CanCloseDialogForOutsideTap = true;
			mCollectButton.onClick.AddListener(OnCollectButtonClick);
		}

		public override void SetupScene()
		{
			base.SetupScene();
			mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("COLLECT_REWARDS_HDR", string.Empty);
		}

		/// <summary>
		/// Adds the rewards to those listed, one row each, e.g. "+50 Cash".
		/// </summary>
		public void AddRewards(List<KeyValuePair<int, int>> inRewards)
		{
			foreach(KeyValuePair<int, int> aReward in inRewards)
			{
				mRewards.Add(aReward);
				GameObject aRow = new GameObject("Reward" + aReward.Key);
				mRewardList.AddChild(aRow);
				// The n0 format groups digits, so 1500 shows as +1,500 where the culture uses a
				// comma separator.
				aRow.AddComponent<Text>().text = "+" + aReward.Value.ToString("n0") + " " + GetRewardName(aReward.Key);
			}
		}

		public void SetCollectionDidFinishSelector(CSelectorWithParam inSelector)
		{
			mCollectionDidFinish = inSelector;
		}

		public void OnCollectButtonClick()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			CloseDialog();
		}

		public override void CloseDialog()
		{
			if(!mCollected)
			{
				mCollected = true;
				foreach(KeyValuePair<int, int> aReward in mRewards)
				{
					if(aReward.Key == (int)EntityId.KEY)
					{
						SCUserDetailsManager.Instance.AddToCashCount(aReward.Value, true, false);
					}
					else if(aReward.Key == (int)EntityId.COIN)
					{
						SCUserDetailsManager.Instance.AddToCoinsCount(aReward.Value, true, false);
					}
					else if(aReward.Key == (int)EntityId.XP)
					{
						SCUserDetailsManager.Instance.AddXP(aReward.Value);
					}
					else
					{
						// Chef hats are matched by collectible id before the entity's type is
						// checked. An id that is neither chef hats, a recipe, nor an ingredient or
						// farm item is listed but credits nothing.
						SCChefHatsInfo aChefHat = SCChefHatsConfigManager.Instance.GetChefHatsInfos().Find(aInfo => aInfo.GetCollectibleEntityId() == aReward.Key);
						SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity((uint)aReward.Key);
						if(aChefHat != null)
						{
							SCUserDetailsManager.Instance.AddToChefHats(aChefHat.GetId(), aReward.Value);
						}
						else if(aEntity != null && aEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
						{
							SCGameStateManager.Instance.AddCookedRecipe((uint)aReward.Key, aReward.Value);
						}
						else if(aEntity != null && (aEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeIngredients || aEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems))
						{
							SCGameStateManager.Instance.AddIngredient((uint)aReward.Key, (uint)aReward.Value);
						}
					}
				}
				// One save after all the credits.
				SCUserStateManager.Instance.SaveUserStateForPlayer(true);
			}
			base.CloseDialog();
			// The selector runs after the base close on every CloseDialog call, including those
			// that credit nothing.
			if(mCollectionDidFinish != null)
			{
				mCollectionDidFinish(this);
			}
		}

		private string GetRewardName(int inEntityId)
		{
			string aKey = string.Empty;
			if(inEntityId == (int)EntityId.KEY)
			{
				aKey = "CASH";
			}
			else if(inEntityId == (int)EntityId.COIN)
			{
				aKey = "COINS";
			}
			else if(inEntityId == (int)EntityId.XP)
			{
				aKey = "XP";
			}
			else
			{
				SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inEntityId);
				if(aEntity != null)
				{
					aKey = aEntity.GetEntityName();
				}
			}
			// The key is its own fallback, and an id with no entity looks up an empty key.
			return CLocalizationManager.Instance().GetLocalizedStringForKey(aKey, aKey);
		}
	}
}
