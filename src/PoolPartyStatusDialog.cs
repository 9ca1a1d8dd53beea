/*
 * Fills a pool party status dialog from the user's current party info. It sets the labels, the
 * served count and the remaining time, and makes icon rows interactable up to the happiness level
 * and the rating. When the dialog has finished showing, the tutorial for it is started if it has
 * not been shown yet. Ok closes the dialog unless the tutorial callback reports that it handled
 * the tap. Update refreshes the remaining time each frame and closes the dialog once the party is
 * no longer active.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
  public class PoolPartyStatusDialog : DialogScene
  {
    public Button[] m_RatingIcons = null;
    public Button[] m_HappinessIcons = null;
    public Text m_HeaderText = null;
    public Text m_OkText = null;
    public Text m_RatingText = null;
    public Text m_HappinessText = null;
    public Text m_RecipeServedText = null;
    public Text m_RecipeServedCountText = null;
    public Text m_TimeRemainingText = null;
    public Text m_TimeText = null;

    public override void SetupScene()
    {
      base.SetupScene();
      SCUserPoolPartyInfo info = SCUserDetailsManager.Instance.GetPoolPartyInfo();
      int h_level = info.GetGuestHappinessLevel();
      SCPoolPartyRatingInfo rateing = info.GetRatingInfo();

      m_HeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PP_STS_HD", string.Empty));
      SCTextConfigManager.Instance().ApplyTextToTextComponent(m_OkText, "pp_sts_ok_btn");
      SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RatingText, "pp_sts_rating");
      SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HappinessText, "pp_sts_hpns");
      SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeServedText, "pp_sts_rcp_srvd");
      SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RecipeServedCountText, "pp_sts_rcp_srvd_cnt");
      // This overwrites the text that was just applied. n0 groups digits using the current
      // culture, so 1234 becomes "x1,234" in en-US.
      m_RecipeServedCountText.text = string.Format("x{0:n0}", info.GetServedSpecialRecipesCount());
      SCTextConfigManager.Instance().ApplyTextToTextComponent(m_TimeRemainingText, "pp_sts_tme_rem");
      SCTextConfigManager.Instance().ApplyTextToTextComponent(m_TimeText, "pp_sts_tme");
      // As with the count, the applied config text is replaced by the formatted remaining time.
      m_TimeText.text = SCUtilities.GetShortStringForTime(info.GetRemainingPartyTime());

      for (int i = 0; i < m_HappinessIcons.Length; i++)
      {
        // The first h_level icons are interactable, as the rating icons below. For example,
        // level 2 with 5 icons enables icons 0–1.
        if (i < h_level)
        {
          m_HappinessIcons[i].interactable = true;
        }
        else
        {
          m_HappinessIcons[i].interactable = false;
        }
      }

      // Without rating info, the rating icons keep whatever interactable state they already had.
      if (rateing != null)
      {
        for (int i = 0; i < m_RatingIcons.Length; i++)
        {
          // A rating of 3 with 5 icons makes icons 0 to 2 interactable.
          if (i < rateing.GetRating())
          {
            m_RatingIcons[i].interactable = true;
          }
          else
          {
            m_RatingIcons[i].interactable = false;
          }
        }
      }
    }

    public override void DialogShowComplete(object inObject)
    {
      base.DialogShowComplete(inObject);

      if (!SCTutorialManager.Instance().GetTutorialHandler().HasShownPoolPartyStatusDialogTutorial())
      {
        SCTutorialManager.Instance().GetTutorialHandler().ShowPoolPartyStatusDialogTutorial();
      }
    }

    public void OnOkButtonClick(GameObject inButton)
    {
      SCAudioManager.SC_PLAY_SFX("tap");

      // A true result means the tutorial consumed the tap, so the dialog stays open.
      bool done = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(12310u);

      if (!done)
      {
        CloseDialog();
      }
    }

    private void Update()
    {
      SCUserPoolPartyInfo info = SCUserDetailsManager.Instance.GetPoolPartyInfo();
      // Once the text is hidden below, later frames skip this block, so Update calls CloseDialog
      // only once.
      if (m_TimeText.gameObject.activeSelf)
      {
        if (info.IsActive())
        {
          m_TimeText.text = SCUtilities.GetShortStringForTime(info.GetRemainingPartyTime());
        }
        else
        {
          m_TimeText.gameObject.SetActive(false);
          CloseDialog();
        }
      }
    }
  }
}
