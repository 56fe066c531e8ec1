/*
 * Creates a top banner ad at startup and shows it once it loads, unless HideBanner was called
 * first; ShowBanner and HideBanner toggle it afterwards. The request built in Awake is shared with
 * Interstitial, and a failed load stores its message in str.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class Banner : MonoBehaviour 
{

	void Awake()
	{
		bannerbHide = false;
		Kernel.banner = this;
		// Built in Awake rather than Start so it is ready when Interstitial's Start loads an ad
		// with it.
		request = new AdRequest.Builder().Build();
	}
	// Use this for initialization
	void Start () 
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		
		// Register for ad events.
		bannerView.AdLoaded 			+= this.bannerView_AdLoaded;
		bannerView.AdClosed				+= this.bannerView_AdClosed;
		bannerView.AdClosing			+= this.bannerView_AdClosing;
		bannerView.AdFailedToLoad 		+= this.bannerView_AdFailedToLoad;
		bannerView.AdLeftApplication	+= this.bannerView_AdLeftApplication;
		bannerView.AdOpened 			+= this.bannerView_AdOpened;
		
		bannerView.LoadAd(request);
	}
	public static string str = "22";
	public static BannerView bannerView;

	public static AdRequest request;
	
	
	public void ShowBanner()
	{
		bannerbHide = false;
		// A call made before Start has created the view only records the flag.
		if(bannerView == null)
			return;
		
		bannerView.Show();
	}
	
	/// <summary>
	/// Remembers a hide request so that a banner which finishes loading afterwards stays hidden.
	/// </summary>
	bool bannerbHide;
	public void HideBanner()
	{
		bannerbHide = true;
		if(bannerView == null)
			return;
		
		bannerView.Hide();
	}

	
	#region banner callback handlers
	
	private void bannerView_AdLoaded(object sender, System.EventArgs args)
	{
		if(bannerbHide)
			return;
		bannerView.Show();
	}
	
	private void bannerView_AdClosed(object sender, System.EventArgs args)
	{
	}
	
	private void bannerView_AdClosing(object sender, System.EventArgs args)
	{
	}
	
	private void bannerView_AdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		str = args.Message;
	}
	
	private void bannerView_AdLeftApplication(object sender, System.EventArgs args)
	{
	}
	
	private void bannerView_AdOpened(object sender, System.EventArgs args)
	{
	}

	#endregion

	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnGUI()
	{
	}
}
