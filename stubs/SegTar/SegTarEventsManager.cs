// Stand-in for the SegTar segment-targeting SDK: the conversions and the game language reported to it.
using UnityEngine;

namespace SegTar
{
	public class SegTarEventsManager : STEAutoSingletonManager<SegTarEventsManager>
	{
		public void SegtarConverted(int inPseudoEventId)
		{
			Debug.Log("SegTar: pseudo event " + inPseudoEventId + " converted");
		}

		public void SetGameLanguage(string inLanguage)
		{
			Debug.Log("SegTar: game language " + inLanguage);
		}
	}
}
