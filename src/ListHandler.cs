using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A list on a scroll view: Reload takes the old items off the view's content and puts the
	/// delegate's items on it, row by row.
	/// </summary>
	public class ListHandler : MonoBehaviour
	{
		public ListDelegate ListDelegate { get; set; }

		// Whether the list fills itself when it starts; the screen calls Reload otherwise.
		public bool autoload;

		public void Reload()
		{
			Transform aContent = GetComponent<ScrollRect>().content;
			foreach(Transform aItem in aContent.gameObject.GetComponentsInChildren<Transform>())
			{
				if(aItem.parent == aContent)
				{
					aItem.SetParent(null, false);
					Destroy(aItem.gameObject);
				}
			}
			Vector2 aOrder = ListDelegate.ListItemOrder(gameObject);
			for(int x = 0; x < (int)aOrder.x; x++)
			{
				for(int y = 0; y < (int)aOrder.y; y++)
				{
					GameObject aItem = ListDelegate.ListItemAtIndex(gameObject, x, y);
					if(aItem != null)
					{
						aContent.gameObject.AddChild(aItem);
					}
				}
			}
		}
	}
}
