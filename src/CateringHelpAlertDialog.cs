/*
 * Shows how many of one recipe the player has cooked against how many a truck's container needs,
 * with glow and sparkle animations and the recipe's image. Callers set the truck and the recipe
 * through SetRecipeId before SetupScene, which reads both. The OK button closes the dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
    public class CateringHelpAlertDialog : DialogScene
    {
        #region private member variables

        public Text mDescriptionText;
        public Text mOkText;
        public Text mHaveText;
        public Text mNeedText;
        public GameObject mGlowAnim;
        public GameObject mSparkleAnim;
        public Image mRecipeImage;

        public Button mOkButton;

        /// <summary>
        /// Recipe entity id; 0 means no image is loaded.
        /// </summary>
        int mRecipeId;
        int mTruckId;

        #endregion

        #region Monobehaviour methods

        public override void Awake()
        {
            base.Awake();
        }

        // Use this for initialization
        void Start()
        {
            mOkButton.onClick.AddListener(CloseDialog);
        }

        void OnDisable()
        {
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Stores both the truck index and the recipe id, and must be called before SetupScene.
        /// </summary>
        public void SetRecipeId(int inTruckId, int inRecipeId)
        {
            mTruckId = inTruckId;
            mRecipeId = inRecipeId;
        }

        public override void SetupScene()
        {
            base.SetupScene();

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescriptionText, "cat_hlp_alt_desc");
            mDescriptionText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_HLP_ALT_DESC");

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mOkText, "cat_hlp_alt_ok");
            mOkText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_HLP_ALT_OK");

            int haveCount = 0;
            // A recipe that was never cooked is absent from the map and counts as 0 held.
            if (SCGameStateManager.Instance.GetCookedRecipes().ContainsKey((uint)mRecipeId))
            {
                haveCount = (int)SCGameStateManager.Instance.GetCookedRecipes()[((uint)mRecipeId)];
            }
            int needCount = 0;
            // Need count comes from the truck's per-container requirement for this recipe.
            needCount = SCCateringOrderManager.Instance.GetRecipePerContainerCountForTruckIdAndRecipeId(mTruckId, mRecipeId);

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mHaveText, "cat_hlp_alt_hav", true);
            mHaveText.text = haveCount.ToString();

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mNeedText, "cat_hlp_alt_ned", true);
            // Shown beside the have count, so have 2 and need 5 read as 2 and /5.
            mNeedText.text = System.String.Format("/{0}", needCount);

            //loading animation
            AnimationManager.Instance().LoadAnimationForElement(mGlowAnim, "ui/star_glow_anim",
                    String.Empty,
                    "assets/images/ui_graphics/level_up",
                    true, 1);
            ShowSparkleAnimation(null);


            //Loading recipe image
            SCGameEntity gameEntity = null;
            if (mRecipeId != 0)
            {
                gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mRecipeId);
            }

            if (gameEntity != null)
            {
                // Recipes are filled in their completed cook state, and each loaded texture name
                // is added once to mLoadedTextureNames for later disposal. Farm items use the
                // generic entity image loader. Any other entity type leaves the image as it was.
                if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
                {	//for recipes the image need to be loaded from localfile
                    SCGameObjectManager.Instance.FillRecipeForElement(mRecipeImage, (int)gameEntity.GetEntityID(),
                                                                      SCCookStates.eSCCookStateComplete, true, (Texture2D texObj) =>
                    {

                        //added it to be disposed in Outscene method..
                        if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                        {
                            mLoadedTextureNames.Add(texObj.name);
                        }
                    });
                }
                else if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
                {
                    LoadEntityImageToElement(gameEntity, mRecipeImage);
                }
            }
        }

        /// <summary>
        /// The object parameter is not read; SetupScene passes null.
        /// </summary>
        public void ShowSparkleAnimation(object inObj)
        {
            AnimationManager.Instance().LoadAnimationForElement(mSparkleAnim, "ui/sparkle_anim",
                    String.Empty,
                    "assets/images/ui_graphics/level_up",
                    true, 1);
        }

        #endregion

    }
}
