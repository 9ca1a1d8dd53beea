// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: ad requests, sizes, positions and event arguments.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		AdRequest()
		{
		}

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public int Width { get; private set; }
		public int Height { get; private set; }

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	// What a rewarded video grants; the game reads nothing from it.
	public class Reward : EventArgs
	{
	}
}
