using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The cuisine-intro config as read: one row a cuisine intro dialog, in config order.
	/// </summary>
	public partial class SCCuisineIntroConfigManager
	{
		protected List<object> mCuisineIntroList = new List<object>();

		private static readonly SCCuisineIntroConfigManager instance = new SCCuisineIntroConfigManager();

		public static SCCuisineIntroConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(List<object> inCuisineIntroList)
		{
			mCuisineIntroList = inCuisineIntroList;
		}
	}
}
