// Stand-in for the AdMob plug-in's ad classes (GoogleMobileAds.Api): no network; every ad loads at
// once, and each banner shown or hidden and each interstitial shown prints one line.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Bottom
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		// A banner is shown once loaded
		public void LoadAd(AdRequest request)
		{
			Show();
		}

		public void Show()
		{
			Console.WriteLine("ad: banner shown");
		}

		public void Hide()
		{
			Console.WriteLine("ad: banner hidden");
		}
	}

	public class InterstitialAd
	{
		private bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		// Shown only while loaded, and then no longer loaded
		public void Show()
		{
			if (loaded)
			{
				Console.WriteLine("ad: interstitial shown");
				loaded = false;
			}
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
