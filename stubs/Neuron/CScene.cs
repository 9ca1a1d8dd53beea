// Stand-in for the maker's Neuron framework: a scene, the component that makes its object a screen of the scene stack.
using UnityEngine;

namespace Neuron
{
	public partial class CScene : MonoBehaviour
	{
		// A scene joins the stack when its object wakes and leaves it when destroyed, so the newest
		// live scene is the current one.
		protected virtual void Awake()
		{
			CSceneManager.Instance().PushScene(this);
		}

		protected virtual void OnDestroy()
		{
			CSceneManager.Instance().RemoveScene(this);
		}
	}
}
