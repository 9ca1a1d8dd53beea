// Stand-in for the SegTar segment-targeting SDK: records the conversions reported to it.
using System.Collections.Generic;
using UnityEngine;

namespace SegTar
{
	public class SegTarEventsManager : STEAutoSingletonManager<SegTarEventsManager>
	{
		// Ids of the pseudo events whose offers converted, in order.
		public static List<int> ConvertedEvents = new List<int>();

		public void SegtarConverted(int inPseudoEventId)
		{
			ConvertedEvents.Add(inPseudoEventId);
			Debug.Log("SegTar: pseudo event " + inPseudoEventId + " converted");
		}
	}
}
