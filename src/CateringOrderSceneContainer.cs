/*
 * Holds references to one order container's widgets, set in the inspector, with no behavior of its
 * own; other code fills them and turns them on and off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class CateringOrderSceneContainer : MonoBehaviour
    {
        public Button mPackage;
        public Text mHaveText;
        public Text mNeedText;
        public GameObject mXpIcon;
        public Text mXpText;
        public GameObject mCoinIcon;
        public Text mCoinText;
        public GameObject mContainerCallout;
        public GameObject mCalloutBg;
        public Image mCalloutImage;
        public Text mPlayerNameText;
        public GameObject mHelpRequestBg;
        public GameObject mHelpRequestIcon;
        public Button mContainerArrow;
        public GameObject mContainerTick;
        public GameObject mConsumeAttributePanel;
        public Text mConsumeAttributeText;
        public Image mConsumeAttributeIcon;
    }
}
