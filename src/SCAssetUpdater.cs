using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The art that can be downloaded after install ("assets" list of the misc config: content
	/// name and the app file it replaces). A downloaded copy lives under the caches folder, where
	/// CPathUtilities finds it first. No asset host stands in, so a download of an asset not yet
	/// on the device fails, as from an unreachable host.
	/// </summary>
	public partial class SCAssetUpdater
	{
		protected List<CAssetInfo> mAssetInfos = new List<CAssetInfo>();

		protected List<CSelector> mDidStartSelectors = new List<CSelector>();

		protected List<CSelector> mDidCompleteSelectors = new List<CSelector>();

		protected List<CSelector> mDidFailSelectors = new List<CSelector>();

		private static SCAssetUpdater sInstance = null;

		public static SCAssetUpdater Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCAssetUpdater();
			}
			return sInstance;
		}

		public void InitFromConfig(Dictionary<string, object> inJsonValue)
		{
			mAssetInfos = SCJsonValue.GetRows(inJsonValue, "assets", aRow =>
				new CAssetInfo(SCJsonValue.GetString(aRow, "name", string.Empty), SCJsonValue.GetString(aRow, "path", string.Empty)));
		}

		/// <summary>
		/// The asset inContentName when it is already downloaded, or null.
		/// </summary>
		public CAssetInfo GetAvailableAssetInfoWithContentName(string inContentName)
		{
			return mAssetInfos.Find(aInfo => aInfo.mContentName == inContentName && IsDownloaded(aInfo));
		}

		/// <summary>
		/// The asset inContentName when it is still to be downloaded, or null.
		/// </summary>
		public CAssetInfo GetDownloadableAssetInfoWithContentName(string inContentName)
		{
			return mAssetInfos.Find(aInfo => aInfo.mContentName == inContentName && !IsDownloaded(aInfo));
		}

		/// <summary>
		/// Registers the callbacks and tells every registered start callback, then every complete
		/// callback when the asset is on the device, else every fail callback.
		/// </summary>
		public void DownloadAsset(CAssetInfo inAssetInfo, CSelector inDidStart, CSelector inDidComplete, CSelector inDidFail)
		{
			mDidStartSelectors.Add(inDidStart);
			mDidCompleteSelectors.Add(inDidComplete);
			mDidFailSelectors.Add(inDidFail);
			DebugLog.Log("Asset download " + inAssetInfo.mContentName);
			Perform(mDidStartSelectors);
			Perform(IsDownloaded(inAssetInfo) ? mDidCompleteSelectors : mDidFailSelectors);
		}

		public void RemoveDownloadSelectors(CSelector inDidStart, CSelector inDidComplete, CSelector inDidFail)
		{
			mDidStartSelectors.RemoveAll(aSelector => aSelector.Equals(inDidStart));
			mDidCompleteSelectors.RemoveAll(aSelector => aSelector.Equals(inDidComplete));
			mDidFailSelectors.RemoveAll(aSelector => aSelector.Equals(inDidFail));
		}

		private bool IsDownloaded(CAssetInfo inAssetInfo)
		{
			return System.IO.File.Exists(CPathUtilities.GetApplicationLibraryCachesDirectory() + "/" + inAssetInfo.mPath.TrimStart('/'));
		}

		private void Perform(List<CSelector> inSelectors)
		{
			foreach (CSelector aSelector in inSelectors.ToArray())
			{
				aSelector();
			}
		}
	}
}
