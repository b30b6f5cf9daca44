using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// Loads a bottom banner and an interstitial on start and survives scene loads, so other scripts
/// reach it through GameObject.Find("AdMob").
/// </summary>
public class AdMobScript : MonoBehaviour 
{
	// Define AdMob objects
	private BannerView bannerView;
	private InterstitialAd interstitial;


	// Use this for initialization
	void Start () 
	{
		
		// Request banner and interstitial ads
		RequestBanner();
		// The interstitial must be loaded before ShowInterstitial has any effect, and each one is
		// shown once, so callers destroy it and request a new one after showing.
		RequestInterstitial();
	
		// This script will not be destroyed between scene loads
		DontDestroyOnLoad(this);	
	}
	

	// Update is called once per frame
	void Update () 
	{
	
	}
	

	// Method for requesting a banner
	public void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

		// Create a 320x50 banner at the bottom of the screen
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

		// Create an empty ad request
		AdRequest request = new AdRequest.Builder().Build();

		// Load the banner with the request
		bannerView.LoadAd(request);
	}


	// Method for initializing an interstitial
	public void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
			
		// Initialize an Interstitial.
		interstitial = new InterstitialAd(adUnitId);
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial.
		interstitial.LoadAd(request);
	}


	public void ShowAdMobBanner()
	{
		// Throws if called before Start has created the banner.
		bannerView.Show();
	}

	public void HideAdMobBanner()
	{
		bannerView.Hide();
	}


	// Show the interstitial
	public void ShowInterstitial()
	{
		// Show the interstitial when it's loaded
		if (interstitial.IsLoaded())
		{
			// When the ad is not loaded yet, nothing is shown and the call is dropped, not queued.
			interstitial.Show();
		}
	}

	// Destroy interstitial content
	public void DestroyInterstitial()
	{
		// Leaves the field pointing at a destroyed ad until RequestInterstitial replaces it, so
		// the two calls are always made as a pair.
		interstitial.Destroy();
	}
}
