// Stand-in for the maker's Neuron framework: the timer, performing a selector for an object after a delay on the engine's clock.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Neuron
{
	public partial class CTimeManager : MonoBehaviour
	{
		private static CTimeManager sInstance;

		// The selectors still waiting (a ticket each), by their owner.
		private readonly Dictionary<object, object> mWaitingOwners = new Dictionary<object, object>();

		public static CTimeManager Instance()
		{
			if (sInstance == null)
			{
				GameObject aTimeManagerObject = new GameObject("CTimeManager");
				DontDestroyOnLoad(aTimeManagerObject);
				sInstance = aTimeManagerObject.AddComponent<CTimeManager>();
			}
			return sInstance;
		}

		/// <summary>
		/// Calls inSelector once, inDelay seconds from now, unless inObject (the selector's owner) has
		/// been destroyed by then or its selectors were removed.
		/// </summary>
		public void PerformSelectorOnObjectAfterDelay(CSelector inSelector, object inObject, float inDelay)
		{
			object aTicket = new object();
			mWaitingOwners[aTicket] = inObject;
			StartCoroutine(PerformSelectorAfterDelay(inSelector, inObject, inDelay, aTicket));
		}

		public void PerformSelectorOnObjectAfterDelayWithObject(CSelector inSelector, object inObject, float inDelay)
		{
			PerformSelectorOnObjectAfterDelay(inSelector, inObject, inDelay);
		}

		/// <summary>
		/// The selectors waiting for inObject are dropped.
		/// </summary>
		public void RemoveAllSelectorsForObject(object inObject)
		{
			foreach (object aTicket in mWaitingOwners.Where(aItem => aItem.Value == inObject).Select(aItem => aItem.Key).ToList())
			{
				mWaitingOwners.Remove(aTicket);
			}
		}

		private IEnumerator PerformSelectorAfterDelay(CSelector inSelector, object inObject, float inDelay, object inTicket)
		{
			yield return new WaitForSeconds(inDelay);
			if (mWaitingOwners.Remove(inTicket) && (!(inObject is Object) || (Object)inObject != null))
			{
				inSelector();
			}
		}
	}
}
