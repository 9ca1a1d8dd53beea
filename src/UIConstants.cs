//UIConstants.cs

using UnityEngine;


namespace StarChef
{
    public class UIConstants : MonoBehaviour
    {
		/// <summary>
		/// White RGB with alpha 0, so it draws fully transparent.
		/// </summary>
		public static Color kWhiteColorWithAlpha0 = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

}
