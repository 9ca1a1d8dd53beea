// Stand-in for the maker's Neuron framework: the timer, performing a selector for an object after a delay on the engine's clock.
using System.Collections;
using UnityEngine;

namespace Neuron
{
	public partial class CTimeManager : MonoBehaviour
	{
		private static CTimeManager sInstance;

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
		/// been destroyed by then.
		/// </summary>
		public void PerformSelectorOnObjectAfterDelay(CSelector inSelector, object inObject, float inDelay)
		{
			mCancelledObjects.Remove(inObject);
			StartCoroutine(PerformSelectorAfterDelay(inSelector, inObject, inDelay));
		}

		private readonly System.Collections.Generic.HashSet<object> mCancelledObjects = new System.Collections.Generic.HashSet<object>();

		/// <summary>
		/// The selectors waiting for inObject are not called.
		/// </summary>
		public void RemoveAllSelectorsForObject(object inObject)
		{
			mCancelledObjects.Add(inObject);
		}

		private IEnumerator PerformSelectorAfterDelay(CSelector inSelector, object inObject, float inDelay)
		{
			yield return new WaitForSeconds(inDelay);
			if ((!(inObject is Object) || (Object)inObject != null) && !mCancelledObjects.Contains(inObject))
			{
				inSelector();
			}
		}
	}
}
