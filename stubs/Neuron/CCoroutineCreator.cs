// Stand-in for the maker's Neuron framework: a lasting object that runs coroutines for code that is not a component.
using UnityEngine;

namespace Neuron
{
	public class CCoroutineCreator : MonoBehaviour
	{
		static CCoroutineCreator sInstance;

		public static CCoroutineCreator Instance()
		{
			if(sInstance == null)
			{
				GameObject aObject = new GameObject("CCoroutineCreator");
				DontDestroyOnLoad(aObject);
				sInstance = aObject.AddComponent<CCoroutineCreator>();
			}
			return sInstance;
		}
	}
}
