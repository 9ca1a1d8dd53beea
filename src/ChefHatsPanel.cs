/*
 * Drives the panel that shows the player's standard and premium chef hat counts. Show grows or
 * shrinks the panel's vertical scale with LeanTween, between full size and the ratio of the chef
 * hats button's height to the panel's height. When not animating, Show calls the show or hide
 * hooks directly instead of from tween callbacks. Those hooks activate or deactivate the panel,
 * pop its labels and icon in or hide them, and notify the user interface scene. Counts are cached
 * by id in mChefHats, which SetDefaultChefHats creates, so it must run before SetChefHats or
 * GetChefHats.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace StarChef
{
    public class ChefHatsPanel : MonoBehaviour
    {
        // Variables
        public ChefHatsPanelTags    m_HatsPanel;
        /// <summary>
        /// Set by Init and at the very start of Show, before any tween finishes, so it reports the
        /// requested state rather than the finished animation.
        /// </summary>
        protected bool              mVisibilityState;
        /// <summary>
        /// Hat counts keyed by chef hat id; null until SetDefaultChefHats runs.
        /// </summary>
        protected Dictionary<int,int>   mChefHats;
        /// <summary>
        /// Seconds for the show tween; hiding uses 0.02 s less, and ShowElements derives its label
        /// delay from this value.
        /// </summary>
        public const float          SC_CH_PANEL_SHOW_DURATION  = 0.4f;

        public bool GetVisibilityState()
        {
            return mVisibilityState;
        }
        
        private void Init()
        {
            mVisibilityState            = true;
        }

        public void Load()
        {
            Init();
            m_HatsPanel.m_StandardText.text  = string.Empty;
            m_HatsPanel.m_PremiumText.text   = string.Empty;
        }

        public void ApplyTextConfig()
        {
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HatsPanel.m_StandardText,  "chf_hat_std", true, false, false);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HatsPanel.m_PremiumText,   "chf_hat_prm", true, false, false);
        }

        public void Show(bool inState, bool canAnimate)
        {
            mVisibilityState = inState;
            
            // Fallback collapsed scale when the button or panel is missing. Otherwise the ratio of
            // heights is used: a 60-unit button and a 300-unit panel give 0.2, so the collapsed
            // panel matches the button's height.
            float _HatsFromScale    = 0.2f;
            GameObject _HatsPanel   = m_HatsPanel.m_Button;
            GameObject _HatsBtnGO   = SceneHandler.Instance().mUserInterfaceScene.mSCChefHatsButton.gameObject;

            if (_HatsBtnGO != null && _HatsPanel != null)
            {
                float _HatsPanelHeight  = _HatsPanel.GetComponent<RectTransform>().rect.height;
                float _HatsBtnHeight    = _HatsBtnGO.GetComponent<RectTransform>().rect.height;
                _HatsFromScale          = _HatsBtnHeight / _HatsPanelHeight;
            }

            // A running tween is cancelled first so that a show and a hide started close together
            // don't both drive the scale and both fire their hooks.
            if (LeanTween.isTweening(_HatsPanel))
            {
                LeanTween.cancel(_HatsPanel);
            }

            if (inState)
            {
                if(canAnimate)
                {
                    _HatsPanel.transform.localScale = new Vector3(1.0f, _HatsFromScale, 1.0f);
                    LeanTween.scaleY(_HatsPanel, 1.0f, SC_CH_PANEL_SHOW_DURATION)
                            .setEase(LeanTweenType.easeOutExpo)
                            .setOnStart( ()=>   { ShowAnimationWillStart(_HatsPanel); } )
                            .setOnComplete( ()=>{ ShowAnimationDidEnd(_HatsPanel); } );
                }
                else
                {
                    // Without animation the hooks are called directly with null, so the panel
                    // still gets the same activation, element and scene notifications it would get
                    // after a tween.
                    _HatsPanel.transform.localScale = Vector3.one;
                    ShowAnimationWillStart(null);
                    ShowAnimationDidEnd(null);
                }
            }
            else
            {
                if(canAnimate)
                {
                    _HatsPanel.transform.localScale = Vector3.one;
                    LeanTween.scaleY(_HatsPanel, _HatsFromScale, SC_CH_PANEL_SHOW_DURATION-0.02f)
                            .setEase(LeanTweenType.easeInExpo)
                            .setOnStart( ()=>   { HideAnimationWillStart(_HatsPanel); } )
                            .setOnComplete( ()=>{ HideAnimationDidEnd(_HatsPanel); } );
                }
                else
                {
                    _HatsPanel.transform.localScale = new Vector3(1.0f, _HatsFromScale, 1.0f);
                    HideAnimationWillStart(null);
                    HideAnimationDidEnd(null);
                }
            }
        }

        public void SetDefaultChefHats()
        {
            List<SCChefHatsInfo> _HatsInfoList  = SCChefHatsConfigManager.Instance.GetChefHatsInfos();
            // Replaces any earlier cache, so ids that are no longer in the config list lose their
            // counts.
            mChefHats = new Dictionary<int, int>();
            foreach (SCChefHatsInfo _Info in _HatsInfoList)
            {
                SetChefHats(_Info.GetId(), SCUserDetailsManager.Instance.GetChefHats(_Info.GetId()));
            }
        }

        public void SetChefHats(int inId, int inCount)
        {
            // Only ids 1 and 2 have labels; any other id is stored without being displayed. Counts
            // are formatted with group separators for the current culture, so 12345 shows as
            // 12,345 in English.
            switch (inId)
            {
                case 1:
                    m_HatsPanel.m_StandardText.text = string.Format("{0:n0}", inCount);
                    break;

                case 2:
                    m_HatsPanel.m_PremiumText.text = string.Format("{0:n0}", inCount);
                    break;

                default:
                    break;
            }
            mChefHats[inId] = inCount;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an id not passed to SetChefHats since the last
        /// SetDefaultChefHats.
        /// </summary>
        public int GetChefHats(int inId)
        {
            return mChefHats[inId];
        }

        public void ShowAnimationWillStart(System.Object inObject)
        {
            // Activation has to happen here because the hide path deactivates the whole object
            // when it ends.
            gameObject.SetActive(true);
            ShowElements(true);
            SceneHandler.Instance().mUserInterfaceScene.ChefHatsPanelWillShow(inObject);
        }

        public void ShowAnimationDidEnd(System.Object inObject)
        {
        }

        public void HideAnimationWillStart(System.Object inObject)
        {
            ShowElements(false);
        }

        public void HideAnimationDidEnd(System.Object inObject)
        {
            // Deactivates the panel after the shrink tween, or at once when hiding without
            // animation.
            gameObject.SetActive(false);
            SceneHandler.Instance().mUserInterfaceScene.ChefHatsPanelDidHide(inObject);
        }

        public void ElementShowAnimationWillStart(System.Object inObject)
        {
            // Null is ignored; any other argument must be a GameObject or the cast throws.
            if (inObject != null)
            {
                GameObject _Obj = (GameObject)inObject;
                _Obj.SetActive(true);
            }
        }

        public void ShowElements(bool inState)
        {
            GameObject stdText  = m_HatsPanel.m_StandardText.gameObject;
            GameObject premText = m_HatsPanel.m_PremiumText.gameObject;
            GameObject stdIcon  = m_HatsPanel.m_StandardIcon;

            if(inState)
            {
                // The labels and icon wait 0.18 s (0.4 − 0.22), then scale from 0.1 to full size
                // over 0.25 s, ending about 0.43 s in, just after the 0.4 s panel tween. Each
                // element is activated only when its delayed tween starts, through
                // ElementShowAnimationWillStart.
                float _Delay    = (SC_CH_PANEL_SHOW_DURATION - 0.22f);
                // Standard
                {
                    stdText.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
                    LeanTween.scale(stdText, Vector3.one, 0.25f)
                        .setEase( LeanTweenType.easeOutCubic)
                        .setDelay(_Delay)
                        .setOnStart( ()=>{ ElementShowAnimationWillStart(stdText); } );
                }

                // Premium
                {
                    premText.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
                    LeanTween.scale(premText, Vector3.one, 0.25f)
                        .setEase( LeanTweenType.easeOutCubic)
                        .setDelay(_Delay)
                        .setOnStart( ()=>{ ElementShowAnimationWillStart(premText); } );
                }

                // Standard
                {
                    stdIcon.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
                    LeanTween.scale(stdIcon, Vector3.one, 0.25f)
                        .setEase( LeanTweenType.easeOutCubic)
                        .setDelay(_Delay)
                        .setOnStart( ()=>{ ElementShowAnimationWillStart(stdIcon); } );
                }
            }
            else
            {
                // Hiding deactivates the labels and icon at once, at the start of the panel's
                // shrink.
                stdText.SetActive(inState);
                premText.SetActive(inState);
                stdIcon.SetActive(inState);
            }
        }
    }
}
