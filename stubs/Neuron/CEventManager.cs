// Stand-in for the maker's framework (Neuron): the touch event manager; the touch is the engine's mouse position.
using UnityEngine;

namespace Neuron
{
	public class CEventManager
	{
		private static readonly CEventManager sInstance = new CEventManager();

		public static CEventManager Instance()
		{
			return sInstance;
		}

		public CPoint GetTouchPoint()
		{
			return CGeometry.CPointMake(Input.mousePosition.x, Input.mousePosition.y);
		}
	}
}
