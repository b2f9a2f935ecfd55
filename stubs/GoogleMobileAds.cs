// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), the ad service: it calls no
// server and shows nothing. Ads load at once; the host reads back what is shown and closes a shown
// interstitial with Close, as the user would.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top }

	public class AdRequest {
		public class Builder {
			public AdRequest Build(){ return new AdRequest(); }
		}
	}

	public class BannerView {
		/// <summary>Every banner made, for the host to count and read.</summary>
		public static readonly List<BannerView> made = new List<BannerView>();
		public bool shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position){ made.Add(this); }
		public void LoadAd(AdRequest request){ }
		public void Show(){ shown = true; }
		public void Hide(){ shown = false; }
	}

	public class InterstitialAd {
		public event EventHandler<EventArgs> OnAdClosed;
		public bool loaded, shown;

		public InterstitialAd(string adUnitId){ }
		public void LoadAd(AdRequest request){ loaded = true; }
		public bool IsLoaded(){ return loaded; }
		public void Show(){ shown = true; }
		public void Destroy(){ loaded = false; }

		public void Close(){
			shown = false;
			if(OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
	}
}
