/*
 * Shows one special reward and grants it when collected. The caller stores the reward with
 * SetRewardInfo before SetupScene, which clears the texts and then fills them from the reward's
 * first item through UpdateUI. Collect turns the items into entity and amount pairs, opens an
 * entity collection dialog for them and records the reward id as claimed; the close button exits
 * without claiming. Once the show animation completes, sparkles play one at a time in an endless
 * random chain.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using Neuron;

namespace StarChef {
	public class SpecialRewardClaimDialog : DialogScene {
		public GameObject[] 				m_Sparkles; 
		public Image 						m_Icon;
		public Image 						m_CashIcon;
		public Button 						m_CollectButton;
		public Text 						m_Header3dText;
		public Text 						m_HeaderText;
		public Text 						m_DescriptionText;
		public Text 						m_AmountText;
		public Text                         m_CollectTextt;
		
		/// <summary>
		/// Null until SetRewardInfo is called; ClaimRewards and UpdateUI do nothing while it is
		/// null.
		/// </summary>
		private SCRewardInfo 				mRewardInfo;

		public void SetRewardInfo(SCRewardInfo inRewardInfo) {
			mRewardInfo = inRewardInfo;
		}

		public SCRewardInfo GetRewardInfo() {
			return mRewardInfo;
		}

		public void ClaimRewards() {
			if (GetRewardInfo () != null) {
				List<SCRewardItemInfo> lRewardItems = GetRewardInfo().GetRewardItemInfos();
				List<KeyValuePair<int, int> > lRewardList = new List<KeyValuePair<int, int> >();
				for (int i = 0; i < lRewardItems.Count; ++i) {
					SCRewardItemInfo lRewardInfo = lRewardItems[i];
					// Each reward type maps to the entity id written below; any other type is left
					// out of the list.
					switch(lRewardInfo.GetRewardType()) {
					case (int)SCRewardType.Cash:
						lRewardList.Add(new KeyValuePair<int, int>((int)EntityId.KEY, lRewardInfo.GetAmount()));
						break;
					case (int)SCRewardType.Coins:
						lRewardList.Add(new KeyValuePair<int, int>((int)EntityId.COIN, lRewardInfo.GetAmount()));
						break;
					case (int)SCRewardType.Keys:
						lRewardList.Add(new KeyValuePair<int, int>((int)EntityId.STAR, lRewardInfo.GetAmount()));
						break;
					case (int)SCRewardType.Experience:
						lRewardList.Add(new KeyValuePair<int, int> ((int)EntityId.XP, lRewardInfo.GetAmount()));
						break;
					default:
						break;
					}
				}
				// If nothing mapped, no collection dialog opens, yet the id below is still
				// recorded as claimed.
				if (lRewardList.Count > 0) {
					SceneHandler.Instance ().ShowEntityCollectionDialog (lRewardList, (int)DIALOG_SCENE_ID.ENTITY_COLLECTION_DIALOG, (int)DialogTypes.ST);
				}
				SCUserDetailsManager.Instance.AddClaimedSpecialRewardId (GetRewardInfo ().GetId());
			}
		}

		public void UpdateUI() {
			if (GetRewardInfo () != null) {
				if (GetRewardInfo().GetRewardItemInfos().Count > 0) {
					// Only the first item drives the icon and amount; e.g. a reward of 50 coins
					// then 10 XP shows "+50".
					SCRewardItemInfo lRewardInfo = GetRewardInfo().GetRewardItemInfos()[0];
					List<string> lIcons = SCFacebookHandler.Instance.GetIcons(lRewardInfo);
					if(lIcons.Count > 0) {
						UIUtilities.FillImage(m_Icon, lIcons[0], null, "gen_texture/", true);
					}
					// Cash shows the separate cash image in place of the loaded icon; the icon is
					// still filled above.
					if (lRewardInfo.GetRewardType() == (int)SCRewardType.Cash) {
						m_Icon.gameObject.SetActive(false);
						m_CashIcon.gameObject.SetActive(true);
					}
					else {
						m_Icon.gameObject.SetActive(true);
						m_CashIcon.gameObject.SetActive(false);
					}
					m_AmountText.text = string.Format ("+{0}", lRewardInfo.GetAmount ());
					m_DescriptionText.text	= CLocalizationManager.Instance().GetLocalizedStringForKey(GetRewardInfo ().GetDescriptionKey(), string.Empty);
					m_HeaderText.text 		= CLocalizationManager.Instance ().GetLocalizedStringForKey (GetRewardInfo().GetHeaderKey(), string.Empty);
				}
			}
		}
		
		public override void SetupScene () {
			base.SetupScene ();
			// All sparkles start hidden; DialogShowComplete begins the animation chain.
			for (int i = 0; i < m_Sparkles.Length; ++i) {
				m_Sparkles [i].SetActive (false);
			}
			m_CashIcon.gameObject.SetActive (false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_AmountText		, "spl_rwd_amt", true, false, false);
			m_AmountText.text 			= string.Empty;
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HeaderText		, "spl_rwd_head");
			m_HeaderText.text 			= string.Empty;
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_DescriptionText	, "spl_rwd_desc");
			m_DescriptionText.text 		= string.Empty;
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_CollectTextt	, "spl_rwd_clct");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Header3dText		, "gift_for_you_hdr");
			m_Header3dText.text 		= CLocalizationManager.Instance().GetLocalizedStringForKey("GIFT_FOR_YOU", string.Empty);
			UpdateUI ();
		}

		public override void DialogShowComplete (object inObject)
		{
			base.DialogShowComplete (inObject);
			UpdateSparkAnimation (null);
		}

		public void OnCollectButtonClick(GameObject inObject) {
			SCAudioManager.SC_PLAY_SFX ("tap");
			ClaimRewards ();
			CloseDialog ();
		}

		public void OnCloseButtonClick(GameObject inObject) {
			SCAudioManager.SC_PLAY_SFX ("tap");
			CloseDialog ();
		}

		/// <summary>
		/// Passed to the animation as its own callback, so each finished sparkle, given as
		/// inObject, is hidden and another random one started; the null call from
		/// DialogShowComplete starts the chain.
		/// </summary>
		public void UpdateSparkAnimation(object inObject) {
			if (inObject != null) {
				(inObject as GameObject).SetActive (false);
			}
			if (m_Sparkles.Length > 0) {
				// Random.Range with int bounds excludes the maximum, so the index runs 0 to
				// Length-1 and the same sparkle can play twice in a row.
				GameObject sparkleObject = m_Sparkles [UnityEngine.Random.Range (0, m_Sparkles.Length)];
				if (sparkleObject != null) {
					AnimationManager.Instance ().LoadAnimationForElement (sparkleObject, "ui/sparkle_anim", null, null, false, 1, UpdateSparkAnimation);
				}
			}
		}
	}
}
