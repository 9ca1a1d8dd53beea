// Stand-in for the maker's Neuron framework: the scene stack; the newest scene is the current one.
using System.Collections.Generic;

namespace Neuron
{
	public partial class CSceneManager
	{
		private static CSceneManager sInstance;

		private List<CScene> mSceneStack;

		private CSceneManager()
		{
			mSceneStack = new List<CScene>();
		}

		public static CSceneManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new CSceneManager();
			}
			return sInstance;
		}

		public void PushScene(CScene inScene)
		{
			if (inScene != null && !mSceneStack.Contains(inScene))
			{
				mSceneStack.Add(inScene);
			}
		}

		public void RemoveScene(CScene inScene)
		{
			mSceneStack.Remove(inScene);
		}

		/// <summary>
		/// The newest scene still on the stack, or null when no scene is up.
		/// </summary>
		public CScene CurrentScene()
		{
			if (mSceneStack.Count == 0)
			{
				return null;
			}
			return mSceneStack[mSceneStack.Count - 1];
		}
	}
}
