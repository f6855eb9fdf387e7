// Stand-ins for the four ad networks' SDKs (Unity Ads, Heyzap, StartApp and AdMob), offline: an ad
// is ready once it is requested, and showing one writes "ad: <network>" to standard output. No id
// is checked.
using System;

namespace UnityEngine.Advertisements
{
	/// <summary>
	/// Stays ready once initialized.
	/// </summary>
	public static class Advertisement
	{
		static bool ready;

		public static void Initialize(string gameId)
		{
			ready = true;
		}

		public static bool IsReady()
		{
			return ready;
		}

		public static void Show()
		{
			if (ready)
			{
				Console.WriteLine("ad: Unity Ads");
			}
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int flags)
		{
		}
	}

	/// <summary>
	/// Show uses the fetched ad up until the next Fetch.
	/// </summary>
	public static class HZInterstitialAd
	{
		static bool available;

		public static void Fetch()
		{
			available = true;
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			if (available)
			{
				Console.WriteLine("ad: Heyzap");
				available = false;
			}
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool loaded;

		public static void init()
		{
		}

		public static void loadAd()
		{
			loaded = true;
		}

		public static void showAd()
		{
			if (loaded)
			{
				Console.WriteLine("ad: StartApp");
				loaded = false;
			}
		}
	}
}

namespace GoogleMobileAds.Api
{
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

	/// <summary>
	/// Closes as soon as it has shown, raising OnAdClosed.
	/// </summary>
	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler OnAdClosed;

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

		public void Show()
		{
			if (loaded)
			{
				Console.WriteLine("ad: AdMob");
				loaded = false;
				if (OnAdClosed != null)
				{
					OnAdClosed(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Releases the ad; it can't be shown again.
		/// </summary>
		public void Destroy()
		{
			loaded = false;
		}
	}
}
