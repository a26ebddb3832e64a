// Stand-in for the Google Mobile Ads service: an interstitial loads at once and the viewer closes it when shown.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest
	{
		public readonly List<string> testDevices;
		AdRequest (List<string> testDevices) { this.testDevices = testDevices; }

		public class Builder
		{
			readonly List<string> testDevices = new List<string> ();
			public Builder AddTestDevice (string deviceId) { testDevices.Add (deviceId); return this; }
			public AdRequest Build () { return new AdRequest (testDevices); }
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdFailedToLoad;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		/// <summary>
		/// The request is ignored and AdFailedToLoad is never raised here; with the real SDK
		/// loading is asynchronous and can fail.
		/// </summary>
		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			if (!loaded) return;
			UnityEngine.Debug.Log ("InterstitialAd.Show " + adUnitId);
			loaded = false;
			if (AdClosed != null) AdClosed (this, EventArgs.Empty);
		}

		public void Destroy () { loaded = false; }
	}
}
