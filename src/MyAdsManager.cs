/*
 * Runs one shared banner and interstitial through Google Mobile Ads, kept in static fields. The
 * first Awake creates and loads both ads, and Start hides the banner. Other code calls the static
 * Show and Hide methods, which do nothing in the editor. When an interstitial closes, its handler
 * swaps in a freshly loaded one so that the next call has an ad ready.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour {

	//ad id 
	private static BannerView bannerView;
	private static AdRequest request;
	static string BANNERID="YOUR_BANNER_AD_UNIT_ID";
	public static string myURL="market://search?q=pub:Example+Studio";
		
	public static InterstitialAd interstitial;
	static string INTERSTITITALID="YOUR_INTERSTITIAL_AD_UNIT_ID";
	
	
	private  static int numAdsShow=0;
	public static bool firstPlay=false;
	private static bool created=false;
	
	public static int GetNumAdsShow(){
		return numAdsShow;
	}	
	
	//show more game
	public static void ShowMoreGame(){
		// Hands the store search link to the operating system.
		Application.OpenURL(myURL);
	}	
	
	
	void Awake(){
	
		//proc only once
		if(bannerView!=null){
			return;
		}
		
		//banner
        bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
        // Create an empty ad request.
        request = new AdRequest.Builder().Build();
        // Load the bannerView with the request.
        bannerView.LoadAd(request);
		
		//inter 
		interstitial = new InterstitialAd(INTERSTITITALID);
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleInterstitialClosed;
		
        // Use the AdRequest object to load the interstitial.
		AdRequest interstitialRequest = new AdRequest.Builder().Build();
        interstitial.LoadAd(interstitialRequest);
	}
	
	void Start(){
		HideBanner();
	}
	
	private void NextScreen(){
		
		Application.LoadLevel("Home");
	}
	
	void Update () {
	}
	
	
	public static void ShowBanner(){
		if(Application.isEditor){
			return;
		}
		bannerView.Show();
	}
	
	public static void HideBanner(){
		
		if(Application.isEditor){
			return;
		}
				
		bannerView.Hide();
	}
	
	
	public static void ShowInterStitial(){
		if(Application.isEditor){
			return;
		}
		
		
		// Only ads that were actually shown are counted, and the count is static: after four
		// shows, later calls do nothing for the rest of the run, and an ad that isn't loaded yet
		// is simply skipped.
		if(numAdsShow<4){
			
			if(interstitial.IsLoaded()){
				interstitial.Show();	
				numAdsShow++;
			}
			return;
		}
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
    {
		interstitial.Destroy();
		interstitial = new InterstitialAd(INTERSTITITALID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
		
		// The new interstitial needs its own subscription; without it, the reload would happen
		// only after the first close.
		interstitial.OnAdClosed += HandleInterstitialClosed;
		Debug.Log("close called");
    }
	
	
	void OnDestroy(){
	
		if(Application.isEditor){
			return;
		}
	}
}
