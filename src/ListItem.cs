using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Base of a list's rows.
	/// </summary>
	public class ListItem : MonoBehaviour
	{
	}
}
