/*
 * Holds references to a help panel's button, icons, tick and count, with no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class CateringOrderSceneHelpPanel : MonoBehaviour
    {
        public Button mHelpButton;
        public GameObject mFbIcon;
        public GameObject mHelpIcon;
        public GameObject mTick;
        public Text mHelpCount;
    }
}
