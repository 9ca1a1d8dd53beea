/*
 * Positions a native-ad icon over its render element. On each update-begin of the element, the
 * icon's rotation and scale are set for three entity ids, chosen by the signs of the element's
 * scale and skew. The component also stores the native ad type and placement id. Changing either
 * of them clears the attached-to-view flag.
 */
using UnityEngine;
using AudienceNetwork;
using Prime31;
using GoogleMobileAds.Api;

namespace StarChef
{
    /// <summary>
    /// ExecuteInEditMode makes Awake and the update hook run in the editor too. RequireComponent
    /// ensures that GetComponent in Awake finds a render element.
    /// </summary>
    [ExecuteInEditMode, RequireComponent(typeof(Neuron.CRenderElement))]
    public class SCNativeAdIcon : MonoBehaviour
    {
        protected int mNativeAdType;
        protected string mPlacementId;
        /// <summary>
        /// Cleared whenever the type or placement changes; nothing here sets it to true.
        /// </summary>
        protected bool mHasAttachedToView;
        /// <summary>
        /// Chooses the layout in UpdateGameObejctComponentsBegin. It stays at its default until
        /// SetGameEntityId is called.
        /// </summary>
        protected SCGameEntityId mEntityId;

        internal Neuron.CRenderElement renderElement;


        void Awake()
        {
            renderElement = GetComponent<Neuron.CRenderElement>();

            mNativeAdType = (int)SCNativeAdType.SCNativeAdTypeUndefined;
            mPlacementId = string.Empty;
            mHasAttachedToView = false;
            // From here on, every update-begin of the render element re-applies the transform.
            renderElement.m_UpdateComponentBegin += UpdateGameObejctComponentsBegin;
        }

        public void SetGameEntityId(SCGameEntityId entityId)
        {
            mEntityId = entityId;
        }

        /// <summary>
        /// Entity ids other than these three leave the transform untouched. For example, with
        /// scale.x = -1 and skew.x = -0.5, a billboard gets Euler(342, 50, 339.4) and x scale -1.2,
        /// while a building with the same values takes the else branch and gets yaw 310 and x scale
        /// +1.2.
        /// </summary>
        protected internal void UpdateGameObejctComponentsBegin()
        {
            if (mEntityId == SCGameEntityId.eSCGameEntityIdFBNAdBuilding
                || mEntityId == SCGameEntityId.eSCGameEntityIdFBNAdBillboard)
            {
                // reverse case, making it simple because we have only two front cases
                if (renderElement.m_ScaleValue.x < 0)
                {
                    // Only a billboard that also has negative skew gets the mirrored yaw and
                    // negative x scale.
                    if (mEntityId == SCGameEntityId.eSCGameEntityIdFBNAdBillboard && renderElement.m_SkewValue.x < 0)
                    {
                        gameObject.transform.rotation = Quaternion.Euler(342, 50, 339.4f);
                        gameObject.transform.localScale = new Vector3(-1.2f, 1.1f, 1);
                    }
                    else
                    {
                        gameObject.transform.rotation = Quaternion.Euler(342, 310, 20.6f);
                        gameObject.transform.localScale = new Vector3(1.2f, 1.1f, 1);
                    }
                }
                else
                {
                    // Both entity ids use one unmirrored pose when the element's x scale is zero
                    // or positive.
                    gameObject.transform.rotation = Quaternion.Euler(18.4f, 310, 339);
                    gameObject.transform.localScale = new Vector3(1.3f, 1.13f, 1);
                }
            }
            else if (mEntityId == SCGameEntityId.eSCGameEntityIdFBNAdSmallBoard)
            {
                gameObject.transform.rotation = Quaternion.Euler(5, 310, 17);
                // Rotation is fixed for this board. The sign of the skew alone decides whether the
                // icon is mirrored.
                if (renderElement.m_SkewValue.x < 0)
                {
                    gameObject.transform.localScale = new Vector3(-1.35f, 1, 1);
                }
                else
                {
                    gameObject.transform.localScale = new Vector3(1.35f, 1, 1);
                }
            }
        }

        /// <summary>
        /// Resets the attachment flag, so a new ad type counts as not yet attached.
        /// </summary>
        public void SetNativeAdType(int inType)
        {
            mNativeAdType = inType;
            mHasAttachedToView = false;
        }

        public int GetNativeAdType()
        {
            return mNativeAdType;
        }

        /// <summary>
        /// Resets the attachment flag in the same way as SetNativeAdType.
        /// </summary>
        public void SetPlacementId(string inPlacementId)
        {
            mPlacementId = inPlacementId;
            mHasAttachedToView = false;
        }

        public string GetPlacementId()
        {
            return mPlacementId;
        }
    }
}
