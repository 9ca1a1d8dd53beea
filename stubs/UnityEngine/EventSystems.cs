// Stand-in for the Unity engine: UnityEngine.EventSystems (the base of the UI components).
namespace UnityEngine.EventSystems
{
	/// <summary>Base of the UI components: a MonoBehaviour that knows whether it is active.</summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}
}
