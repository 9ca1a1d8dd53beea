/*
 * Shows a terrain item's name and description in a dialog that keeps the map rendering while open.
 * SetupScene applies the text configs; SetNameAndDescription then localizes the name as a key with
 * an empty fallback and sets the description as given.
 */
namespace StarChef
{
    using Neuron;
    using UnityEngine;
    using UnityEngine.UI;

    public class TerrainItemInfoBigScene : DialogScene
    {
        public Text mDescription;
        public Text mHeader;

        private void Start()
        {
            base.PauseRenderMapOnDialogDisplay = false;
        }

        public override void SetupScene()
        {
            base.SetupScene();
            SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mHeader, "terrain_info_header", false, false, false);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mDescription, "terrain_info_desc", false, false, false);
        }

        public void SetNameAndDescription(string inName, string inDesc)
        {
            this.mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey(inName, string.Empty);
            this.mDescription.text = inDesc;
        }
    }
}
