/*
 * Attaches an entity ID to a game object as a Unity component.
 */
using UnityEngine;

namespace StarChef
{
	public class RevealRewardInfo : MonoBehaviour
	{
		public int m_EntityID;
	}
}
