// Stand-in for the maker's Neuron framework: the description of a downloadable asset, its content name and the app file it replaces.
namespace Neuron
{
	public partial class CAssetInfo
	{
		public string mContentName;

		public string mPath;

		public CAssetInfo(string inContentName, string inPath)
		{
			mContentName = inContentName;
			mPath = inPath;
		}
	}
}
