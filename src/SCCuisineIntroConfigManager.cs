using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The cuisine intro dialogs of the cuisine-intro config, in config order.
	/// </summary>
	public partial class SCCuisineIntroConfigManager
	{
		protected List<SCCuisineIntroInfo> mCuisineIntros = new List<SCCuisineIntroInfo>();

		private static readonly SCCuisineIntroConfigManager instance = new SCCuisineIntroConfigManager();

		public static SCCuisineIntroConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(List<object> inCuisineIntroList)
		{
			mCuisineIntros = SCJsonValue.GetRows(inCuisineIntroList, aRow => new SCCuisineIntroInfo(aRow));
		}
	}
}
