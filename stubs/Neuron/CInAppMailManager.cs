// Stand-in for the maker's framework (Neuron): the in-app mail composer. No mail is sent; the window is only logged.
namespace Neuron
{
	public class CInAppMailManager
	{
		private static readonly CInAppMailManager sInstance = new CInAppMailManager();

		public static CInAppMailManager Instance
		{
			get { return sInstance; }
		}

		public bool mIsTalkToUsWindowShown;

		public void DisplayTalkToUsMailWindow()
		{
			mIsTalkToUsWindowShown = true;
			UnityEngine.Debug.Log("Talk to us mail window");
		}
	}
}
