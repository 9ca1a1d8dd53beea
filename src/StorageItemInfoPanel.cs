/*
 * Shows a small tooltip panel describing a storage item: its localized name, where it comes from,
 * its build time and an icon of its source. Callers position it with one of the ShowItemPanel
 * overloads, fill it with SetupItemInfoDetail and hide it with HideItemPanel. Icon loads for farm
 * items and ingredients report each loaded texture's name to mDelegate, when one is set.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
    public class StorageItemInfoPanel : MonoBehaviour
    {
        public GameObject mBg;
        public GameObject mClockIcon;

        public Text mItemName;
        public Text mItemSourceName;
        public Text mItemTime;
        public Image mItemSourceImage;

        public ItemInfoToolTipDelegate mDelegate;

        /// <summary>
        /// Moves the panel to a world position, then raises it in local space by a quarter of the
        /// background height plus inDisp: with a 200-unit background and inDisp 10, local y grows
        /// by 60.
        /// </summary>
        public void ShowItemPanel(Vector3 inPosition, float inDisp)
        {
            gameObject.SetActive(true);
            gameObject.transform.position = inPosition;

            // The local position is read after the world position is set, so the offset is added
            // to the new spot rather than the old one.
            Vector3 vec3 = gameObject.transform.localPosition;
            RectTransform rectTrans = mBg.GetComponent<RectTransform>();
            vec3.y = vec3.y + rectTrans.rect.height / 4 + inDisp;
            gameObject.transform.localPosition = vec3;
        }

        /// <summary>
        /// Places the panel at a local position directly, with no offset.
        /// </summary>
        public void ShowItemPanel(Vector3 inLocalPosition){
            gameObject.SetActive(true);

            RectTransform rectTrans = gameObject.GetComponent<RectTransform>();
            rectTrans.localPosition = inLocalPosition;
        }

        public void HideItemPanel()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// An unknown id leaves every field as it was, and optional text and image fields are
        /// skipped when unassigned.
        /// </summary>
        public void SetupItemInfoDetail(int inEntityId, string inPrefixName){
            SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(((uint)inEntityId));

            if(entity != null){
                string strKey = SCGameEntityManager.Instance.GetIngredientGenerationPlaceForEntity(entity);
                if(mItemSourceName != null)
                {
                    mItemSourceName.text = CLocalizationManager.Instance().GetLocalizedStringForKey(strKey, string.Empty);
                }

                if(mItemName != null){
                    mItemName.text = CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetEntityName(), string.Empty);
                }

                // The time and clock icon are shown only for a build time above zero, and the
                // clock icon is only touched when mItemTime is assigned.
                if(mItemTime != null){
                    mItemTime.gameObject.SetActive(true);
                    mClockIcon.SetActive(true);
                    if(entity.GetBuildTime() > 0){
                        mItemTime.text = SCUtilities.GetShortStringForTime(entity.GetBuildTime());
                    }else{
                        mItemTime.gameObject.SetActive(false);
                        mClockIcon.SetActive(false);
                    }
                }

                if(mItemSourceImage != null)
                {
                    SCGameEntityTypes eEntityType = entity.GetEntityType();
                    uint entitySubType = entity.GetEntitySubType();
                    switch(eEntityType){
                        case SCGameEntityTypes.eSCGameEntityTypeRecipe:
                        {
                            SCGameEntity appEntity = null;
                            // A recipe's icon is the appliance of its first listed station, or the
                            // recipe's associated appliance when it lists none; when no appliance
                            // is found, the icon stays unchanged.
                            if(entity.GetStations().Count > 0){
                                appEntity = SCGameEntityManager.Instance.GetGameEntity(entity.GetStations()[0]);
                            }else{
                                appEntity = SCGameEntityManager.Instance.GetRecipeAssociatedApplianceEntity(entity);
                            }

                            if(appEntity != null){
                                UIUtilities.FillApplianceImage(mItemSourceImage.GetComponent<Image>(), appEntity);
                            }
                        }break;

                        case SCGameEntityTypes.eSCGameEntityTypeFarmItems:
                        {
                            string strPath = "assets/images/ui_graphics/common/backyard_icon.png";
                            // inPrefixName is passed as the texture prefix, and the callback
                            // records the loaded texture name only when both the texture and
                            // mDelegate exist.
                            UIUtilities.FillImage(mItemSourceImage.GetComponent<Image>(), strPath, (Texture2D texObj) => {

                                if(texObj != null && mDelegate != null){
                                    mDelegate.AddToLoadedTextureName(texObj.name);
                                }
                            }, inPrefixName);
                        }break;

                        case SCGameEntityTypes.eSCGameEntityTypeIngredients:{
                            // Dairy, meat, spices and grocery subtypes each map to a store icon,
                            // with spices and grocery sharing the supermarket icon; any other
                            // subtype or entity type leaves the image unchanged.
                            switch((SCIngredientSubTypes)entitySubType)
                            {
                                case SCIngredientSubTypes.eSCIngredientTypeMilkProducts:{
                                    string strPath = "assets/images/ui_graphics/common/dairy_store_icon.png";
                                    UIUtilities.FillImage(mItemSourceImage.GetComponent<Image>(), strPath, (Texture2D texObj) => {
                                        if(texObj != null && mDelegate != null){
                                            mDelegate.AddToLoadedTextureName(texObj.name);
                                        }
                                    }, inPrefixName);

                                }break;

                                case SCIngredientSubTypes.eSCIngredientTypeMeats:{
                                    string strPath = "assets/images/ui_graphics/common/meat_store_icon.png";
                                    UIUtilities.FillImage(mItemSourceImage.GetComponent<Image>(), strPath, (Texture2D texObj) => {
                                        if(texObj != null && mDelegate != null){
                                            mDelegate.AddToLoadedTextureName(texObj.name);
                                        }
                                    }, inPrefixName);
                                }break;

                                case SCIngredientSubTypes.eSCIngredientTypeSpices:
                                case SCIngredientSubTypes.eSCIngredientTypeGrocery:{
                                    string strPath = "assets/images/ui_graphics/common/super_market_icon.png";
                                    UIUtilities.FillImage(mItemSourceImage.GetComponent<Image>(), strPath, (Texture2D texObj) => {
                                        if(texObj != null && mDelegate != null){
                                            mDelegate.AddToLoadedTextureName(texObj.name);
                                        }
                                    }, inPrefixName);
                                }break;
                            }
                        }break;
                    }
                }
            }
        }
    }
}
