/*
 * Holds the customer traffic config as one JSON object in a single shared instance; each
 * InitFromJSON call replaces the whole object.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The customer traffic config as read.
	/// </summary>
	public partial class SCTrafficDetailsConfigManager
	{
		protected Dictionary<string, object> mTrafficConfig = new Dictionary<string, object>();

		private static readonly SCTrafficDetailsConfigManager instance = new SCTrafficDetailsConfigManager();

		public static SCTrafficDetailsConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			// The caller's dictionary is stored by reference, so later changes to it show here.
			mTrafficConfig = inJsonValue;
		}
	}
}
