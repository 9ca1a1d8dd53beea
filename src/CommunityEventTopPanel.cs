using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The top of the community event dialog; its main background is tall while the bottom panel
	/// (the contributors) shows and short otherwise.
	/// </summary>
	public class CommunityEventTopPanel : MonoBehaviour
	{
		public RectTransform m_MainBg;

		public float m_MaximizedHeight = 600f;

		public float m_MinimizedHeight = 400f;

		public void MaximizeMainBgSize()
		{
			m_MainBg.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_MaximizedHeight);
		}

		public void MinimizeMainBgSize()
		{
			m_MainBg.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, m_MinimizedHeight);
		}
	}
}
