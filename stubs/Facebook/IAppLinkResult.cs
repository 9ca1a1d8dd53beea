// Stand-in for the Facebook Unity SDK: the result of asking for the link the app was opened with.
namespace Facebook.Unity
{
	public interface IAppLinkResult
	{
		string Url { get; }
		string TargetUrl { get; }
	}

	class AppLinkResult : IAppLinkResult
	{
		readonly string mUrl;

		public AppLinkResult(string inUrl)
		{
			mUrl = inUrl;
		}

		public string Url
		{
			get { return mUrl; }
		}

		// The opened link is the target itself when no app link host wrapped it.
		public string TargetUrl
		{
			get { return mUrl; }
		}
	}
}
