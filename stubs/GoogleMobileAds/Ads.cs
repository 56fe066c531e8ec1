// Stand-in for the Google Mobile Ads plug-in: ads load at once when they get a request, and showing
// one is printed. No ad service is reached.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>What the banner and the interstitial share: loading and the ad events.</summary>
	public class AdClient
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;
		protected bool loaded;

		public void LoadAd(AdRequest request)
		{
			if (request == null) {
				if (AdFailedToLoad != null)
					AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No ad request" });
				return;
			}
			loaded = true;
			if (AdLoaded != null)
				AdLoaded(this, EventArgs.Empty);
		}

		/// <summary>A viewer opens the ad and then closes it.</summary>
		protected void OpenAndClose()
		{
			foreach (var handler in new[] { AdOpened, AdClosing, AdClosed })
				if (handler != null)
					handler(this, EventArgs.Empty);
		}
	}
}

namespace GoogleMobileAds.Api
{
	using GoogleMobileAds.Common;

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

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition
	{
		Top
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView : AdClient
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.position = position;
		}

		public void Show()
		{
			Console.WriteLine("banner shown at " + position);
		}

		public void Hide()
		{
			Console.WriteLine("banner hidden");
		}
	}

	public class InterstitialAd : AdClient
	{
		public InterstitialAd(string adUnitId)
		{
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Console.WriteLine("interstitial shown");
			OpenAndClose();
		}
	}
}
