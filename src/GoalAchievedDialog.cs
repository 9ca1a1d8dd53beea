/*
 * Fills and runs the dialog shown when a goal is achieved. SetupScene sets the star graphics, goal
 * icon, description, star-rating label and header, and gets the description key from
 * GetDescriptionKeyForGoalType using the goal type and count. The goal image is kept in mGoalImage
 * so it can be handed on when the dialog closes. Every close goes through CloseDialog to
 * ShowSceneFade, which starts the interface scene's goal animation, hides the ribbon, fades the
 * backdrop and only then runs the base close. The ribbon blast animation loads when the show
 * animation completes, and MoveAnimationComplete loads the same animation again.
 */
using Neuron;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    /// <summary>
    /// Scene for dialog which handles the star animation in the game scene flow.
    /// </summary>
    public class GoalAchievedDialog : DialogScene
    {
        /// <summary>
        /// Game object containing the explosion fx.
        /// </summary>
        public GameObject mRibbonAnim;
        /// <summary>
        /// Game object containing the star glow animation.
        /// </summary>
        public GameObject mGlowAnim;
        /// <summary>
        /// Label containing goal description.
        /// </summary>
        public Text mDesc;
        /// <summary>
        /// Graphic component containing the goal picture.
        /// </summary>
        public LocalizedImage mIcon;
        /// <summary>
        /// Game object containing the star.
        /// </summary>
        public GameObject mStar;
        /// <summary>
        /// Label containing goal achieved header.
        /// </summary>
        public Text mGoalText;
        /// <summary>
        /// Label containing the star rating.
        /// </summary>
        public Text mStarText;

        /// <summary>
        /// Image for persisting use.
        /// </summary>
        private string mGoalImage;

        /// <summary>
        /// Awake this instance.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            CanCloseDialogForOutsideTap = true;
        }

        /// <summary>
        /// Setups the scene.
        /// </summary>
        public void SetupScene(string inGoalImage, string inType,  int inCount, string inUtilityName)
        {
            // Kept in a field because ShowSceneFade passes this same image to the interface
            // scene's goal achievement animation long after setup returns, so SetupScene must run
            // before the dialog is closed.
            mGoalImage = inGoalImage;
            // A null list and an empty list both count as having no graphics, so a star already
            // configured in the scene keeps its own. The new list puts the star icon at index 0
            // and the initial icon at index 1, and the chefstore branch at the end of this method
            // selects index 1.
            if (mStar.GetGraphics() == null || mStar.GetGraphics().Count == 0)
            {
                List<string> newImages = new List<string>{
                    "assets/images/ui_graphics/gameplay_scene/star_icon.png",
                    "assets/images/ui_graphics/gameplay_scene/star_initial_icon.png"
                };
                mStar.SetGraphics(newImages);
            }

            // Shows the same image that is stored above for the closing animation.
            mIcon.SetGraphics(mGoalImage);
            // Load glow animation.
            AnimationManager.Instance().LoadAnimationForElement(mGlowAnim, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);

            // The text config styling is applied first, and SetText below then replaces the
            // content with the formatted description.
            Text tempText = mDesc;
            SCTextConfigManager.Instance().ApplyTextToTextComponent(tempText, "goal_achieved_desc", false, false, false);
            // The key depends on the goal type and, for friend goals, on the count. An
            // unrecognised type gives an empty key, which is passed to the lookup as it stands.
            string localizedStr = CLocalizationManager.Instance().GetLocalizedStringForKey(GetDescriptionKeyForGoalType(inType, inCount), string.Empty);
            string displayStr = "";

            // There are three ways to fill the placeholder. A utility goal with a non-empty
            // utility name gets that name localized through the same manager. A utility goal with
            // an empty name gets the count as a string, so inCount 3 gives the argument "3". Every
            // other type gets the count as a boxed int. The check uses Contains, so any type
            // string that includes the utility marker takes this path, matching the branch in
            // GetDescriptionKeyForGoalType.
            if(inType.Contains("utility_type"))
            {
                if(inUtilityName.Length > 0)
                {
                    displayStr = CUtilities.CStringWithFormat(localizedStr, new object[] { CLocalizationManager.Instance ().GetLocalizedStringForKey (inUtilityName, string.Empty) });
                }
                else
                {
                    displayStr = CUtilities.CStringWithFormat (localizedStr, new object[] { inCount.ToString () });
                }
            }
            else
            {
                displayStr = CUtilities.CStringWithFormat (localizedStr, new object[] { inCount });
            }

            tempText.SetText(displayStr);

            // The label is styled from the text config and then set to the current rating read
            // from the user details, so it reflects the rating at the time of setup.
            Text starText = mStarText;
            SCTextConfigManager.Instance().ApplyTextToTextComponent(starText, "star_up_desc", false, false, false);
            starText.SetText(SCUserDetailsManager.Instance.GetStarRating().ToString());

            Text goalText = mGoalText;
            SCTextConfigManager.Instance().ApplyTextToTextComponent(goalText, "goal_achieved_hdr", false, false, false);

            // On iPad the header font is reduced by 38 from its current size, so a configured size
            // of 100 becomes 62. The subtraction reads the current fontSize, which means each call
            // to SetupScene on the same instance reduces it again. The null check only guards this
            // step.
            if (SCUtilities.IsDeviceIPad() && goalText != null)
            {
                goalText.fontSize = goalText.fontSize - 38;
            }

            // For chefstore goals the star switches to its second graphic, the initial icon, and
            // its game object is hidden.
            if (inType == "chefstore_type")
            {
                mStar.SetCurrentGraphicsIndex(1);
                mStar.gameObject.SetIsVisible(false);
            }
        }
        /// <summary>
        /// Method called when the move animation is completed.
        /// </summary>
        public void MoveAnimationComplete()
        {
            //Load ribbon blast animation.
            AnimationManager.Instance().LoadAnimationForElement(mRibbonAnim, "ui/ribbon_blast_anim", string.Empty, string.Empty, false, 0, null);
        }

        /// <summary>
        /// Method called when dialog is completed.
        /// </summary>
        public override void DialogShowComplete(object inObject)
        {
            // The base completion runs first, then the ribbon blast animation starts without
            // looping and with a zero count argument.
            base.DialogShowComplete(inObject);
            //Load ribbon blast animation.
            AnimationManager.Instance().LoadAnimationForElement(mRibbonAnim, "ui/ribbon_blast_anim", string.Empty, string.Empty, false, 0, null);
        }

        /// <summary>
        /// Shows the scene fade.
        /// </summary>
        public void ShowSceneFade()
        {
            // The interface scene gets the stored goal image to play its own goal achievement
            // animation while this dialog fades out.
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGoalAchievementAnimation(mGoalImage);
            // The ribbon is hidden at once, so it does not remain on screen during the one-second
            // fade.
            mRibbonAnim.SetIsVisible(false);
            // The alpha of the background's RectTransform is tweened to 0 over 1 second.
            // base.CloseDialog runs only in the completion callback, so the dialog stays open
            // until the fade ends. The base method is called directly because this class's
            // CloseDialog would re-enter ShowSceneFade.
            LeanTween.alpha(mBackBGGO.GetComponent<RectTransform>(), 0f, 1f).setOnComplete (() =>
            {
                base.CloseDialog ();
            });
        }

        /// <Summary>
        /// Closes the dialog with star awarded animation.
        /// </Summary>
        public override void CloseDialog()
        {
            // Every close request, including one made through the outside tap enabled in Awake, is
            // redirected into the fade sequence. The actual close happens later, in the tween
            // callback.
            ShowSceneFade ();
        }

        /// <summary>
        /// Maps a goal type to a localization key. Types are matched by exact equality, in order,
        /// except the utility branch, which uses Contains and sits after all the exact checks.
        /// Within each branch that switches on the star level, levels 1 to 5 and the default give
        /// the same key, so the result does not depend on the rating. For example, "farm_type"
        /// gives the farm decor key at any level. A type that matches no branch returns the empty
        /// string.
        /// </summary>
        public string GetDescriptionKeyForGoalType (string inType, int inCount)
        {
            string descriptionKey = string.Empty;

            int starLevel = 0;
            // The explicit cast to int drops any fractional part of the rating. Since every level
            // maps to the same key within a type, the value does not affect the result.
            starLevel = (int)SCUserDetailsManager.Instance.GetStarRating();

            if (inType == "table_type")
            {
                switch (starLevel)
                {
                    case 1:
                        descriptionKey = "SC_STAR_GOAL_TABLE_PLACE";
                        break;
                    case 2:
                        descriptionKey = "SC_STAR_GOAL_TABLE_PLACE";
                        break;
                    case 3:
                        descriptionKey = "SC_STAR_GOAL_TABLE_PLACE";
                        break;
                    case 4:
                        descriptionKey = "SC_STAR_GOAL_TABLE_PLACE";
                        break;
                    case 5:
                        descriptionKey = "SC_STAR_GOAL_TABLE_PLACE";
                        break;
                    default:
                        descriptionKey = "SC_STAR_GOAL_TABLE_PLACE";
                        break;
                }
            }
            else if (inType == "restaurant_type")
            {
                switch (starLevel)
                {
                    case 1:
                        descriptionKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                        break;
                    case 2:
                        descriptionKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                        break;
                    case 3:
                        descriptionKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                        break;
                    case 4:
                        descriptionKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                        break;
                    case 5:
                        descriptionKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                        break;
                    default:
                        descriptionKey = "SC_STAR_GOAL_REST_DECOR_PLACE_VAL";
                        break;
                }
            }
            else if (inType == "kitchen_type")
            {
                switch (starLevel)
                {
                    case 1:
                        descriptionKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                        break;
                    case 2:
                        descriptionKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                        break;
                    case 3:
                        descriptionKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                        break;
                    case 4:
                        descriptionKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                        break;
                    case 5:
                        descriptionKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                        break;
                    default:
                        descriptionKey = "SC_STAR_GOAL_KITCHEN_DECOR_PLACE_VAL";
                        break;
                }
            }
            else if (inType == "farm_type")
            {
                switch (starLevel)
                {
                    case 1:
                        descriptionKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                        break;
                    case 2:
                        descriptionKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                        break;
                    case 3:
                        descriptionKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                        break;
                    case 4:
                        descriptionKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                        break;
                    case 5:
                        descriptionKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                        break;
                    default:
                        descriptionKey = "SC_STAR_GOAL_FARM_DECOR_PLACE_VAL";
                        break;
                }
            }
            else if (inType == "garden_type")
            {
                switch (starLevel)
                {
                    case 1:
                        descriptionKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                        break;
                    case 2:
                        descriptionKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                        break;
                    case 3:
                        descriptionKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                        break;
                    case 4:
                        descriptionKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                        break;
                    case 5:
                        descriptionKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                        break;
                    default:
                        descriptionKey = "SC_STAR_GOAL_GARDEN_DECOR_PLACE_VAL";
                        break;
                }
            }
            else if (inType == "staff_type")
            {
                switch (starLevel)
                {
                    case 1:
                        descriptionKey = "SC_STAR_GOAL_STAFF_HIRE";
                        break;
                    case 2:
                        descriptionKey = "SC_STAR_GOAL_STAFF_HIRE";
                        break;
                    case 3:
                        descriptionKey = "SC_STAR_GOAL_STAFF_HIRE";
                        break;
                    case 4:
                        descriptionKey = "SC_STAR_GOAL_STAFF_HIRE";
                        break;
                    case 5:
                        descriptionKey = "SC_STAR_GOAL_STAFF_HIRE";
                        break;
                    default:
                        descriptionKey = "SC_STAR_GOAL_STAFF_HIRE";
                        break;
                }
            }
            else if (inType == "plot_type")
            {
                switch (starLevel)
                {
                    case 1:
                        descriptionKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                        break;
                    case 2:
                        descriptionKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                        break;
                    case 3:
                        descriptionKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                        break;
                    case 4:
                        descriptionKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                        break;
                    case 5:
                        descriptionKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                        break;
                    default:
                        descriptionKey = "SC_STAR_GOAL_PLOT_CONSTRUCT";
                        break;
                }
            }
            else if (inType.Contains("utility_type"))
            {
                switch (starLevel)
                {
                    case 1:
                        descriptionKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                        break;
                    case 2:
                        descriptionKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                        break;
                    case 3:
                        descriptionKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                        break;
                    case 4:
                        descriptionKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                        break;
                    case 5:
                        descriptionKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                        break;
                    default:
                        descriptionKey = "SC_STAR_GOAL_UTILITY_CONSTRUCT";
                        break;
                }
            }
            else if (inType == "friend_type")
            {
                // Only a count of exactly 1 selects the single-friend key. A count of 0, 2 or any
                // other value selects the plural key.
                descriptionKey = inCount == 1 ? "SC_STAR_GOAL_FRIEND_ADD_SNGL" : "SC_STAR_GOAL_FRIEND_ADD";
            }
            else if (inType == "appliance_type")
            {
                descriptionKey = "SC_STAR_GOAL_APPLIANCE_ADDITION";
            }
            else if (inType == "chefstore_type")
            {
                descriptionKey = "SC_STAR_GOAL_CHEF_STORE";
            }

            // Returns the empty string when no branch matched, and SetupScene passes it to the
            // localization lookup as it stands.
            return descriptionKey;
        }
    }
}
