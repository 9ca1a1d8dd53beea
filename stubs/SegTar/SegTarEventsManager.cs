// Stand-in for the SegTar segment-targeting SDK: the conversions reported to it.
using UnityEngine;

namespace SegTar
{
	public class SegTarEventsManager : STEAutoSingletonManager<SegTarEventsManager>
	{
		public void SegtarConverted(int inPseudoEventId)
		{
			Debug.Log("SegTar: pseudo event " + inPseudoEventId + " converted");
		}
	}
}
