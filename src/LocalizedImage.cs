using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// An image whose picture is given by path, for pictures that differ by language.
	/// </summary>
	public class LocalizedImage : Image
	{
		public void SetGraphics(string inImagePath)
		{
			sprite = Resources.Load<Sprite>(inImagePath);
		}
	}
}
