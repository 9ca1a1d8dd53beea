// Stand-in for Prime31's localization plugin: a label that draws the text of another Text again, for scripts the
// engine can't shape. Nothing is drawn here, so it shows that text as it is.
using UnityEngine.UI;

namespace P31.Localization
{
	public class AltText : Text
	{
		public Text mSourceText;

		/// <summary>Takes the source's text as it reads now.</summary>
		public void NeedsToUpdate()
		{
			text = mSourceText.text;
		}
	}
}
