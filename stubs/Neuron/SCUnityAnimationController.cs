// Stand-in for the maker's Neuron framework: the renderer's animation controller, which hands out render elements to draw into; nothing is drawn.
namespace Neuron
{
	public class SCUnityAnimationController
	{
		private static readonly SCUnityAnimationController sInstance = new SCUnityAnimationController();

		public static SCUnityAnimationController Instance()
		{
			return sInstance;
		}

		public CRenderElement GetClonedRenderElement(bool inIsAnimated)
		{
			return new CRenderElement();
		}
	}
}
