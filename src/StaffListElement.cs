using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A cook in the staff shop's carousel: the cook and the appliance it works at.
	/// </summary>
	public class StaffListElement : MonoBehaviour
	{
		public Image mChef;
		public Image mAppliance;
	}
}
