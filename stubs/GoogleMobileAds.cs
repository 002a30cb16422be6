// Stand-in for Google Mobile Ads: a banner prints when it is loaded, an interstitial is loaded by
// LoadAd and prints when shown; a request keeps what it is given. No ad is fetched.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds { }

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }
	public enum Gender { Unknown, Male, Female }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		public List<string> TestDevices { get; } = new List<string>();
		public List<string> Keywords { get; } = new List<string>();
		public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();
		public Gender? Gender { get; private set; }
		public DateTime? Birthday { get; private set; }
		public bool? TagForChildDirectedTreatment { get; private set; }

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddTestDevice(string deviceId) { request.TestDevices.Add(deviceId); return this; }
			public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
			public Builder SetGender(Gender gender) { request.Gender = gender; return this; }
			public Builder SetBirthday(DateTime birthday) { request.Birthday = birthday; return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { request.TagForChildDirectedTreatment = tag; return this; }
			public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
			public AdRequest Build() => request;
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) => Console.WriteLine($"ad: banner {adUnitId} shown");
	}

	public class InterstitialAd
	{
		bool loaded;
		public InterstitialAd(string adUnitId) { }
		/// <summary>
		/// IsLoaded is true at once after LoadAd here, while the real SDK loads asynchronously and
		/// reports false until the ad has arrived.
		/// </summary>
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void Show() => Console.WriteLine("ad: interstitial shown");
	}
}
