// Stand-in for the maker's Neuron framework: a touchable control over a render element (which carries its info).
namespace Neuron
{
	public class CControlElement
	{
		public CRenderElement renderElement = new CRenderElement();

		public bool mIsActive = true;

		public void SetIsActive(bool inIsActive)
		{
			mIsActive = inIsActive;
		}
	}
}
