/*
 * Keeps the timed-event config in one shared instance. LoadFromJson stores the caller's dictionary
 * reference itself, so later changes the caller makes to it show through here.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The timed-event config as read.
	/// </summary>
	public partial class SCEventConfigManager
	{
		protected Dictionary<string, object> mEventConfig = new Dictionary<string, object>();

		private static readonly SCEventConfigManager instance = new SCEventConfigManager();

		public static SCEventConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mEventConfig = inJsonValue;
		}
	}
}
