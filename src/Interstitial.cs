/*
 * Creates a full-screen ad at startup, loads it with Banner's shared request, and logs each ad
 * event. Show displays the ad only if loading has finished, so earlier calls do nothing. Closing
 * the ad destroys this game object.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class Interstitial : MonoBehaviour 
{
    public static Interstitial instance ;
    public static InterstitialAd interstitial ;
    // Use this for initialization
    void Start ()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        
        instance = this;
        
        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);
        // Register for ad events.
        interstitial.AdFailedToLoad   += this.AdFailedToLoad;
        interstitial.AdLeftApplication+= this.AdLeftApplication;
        interstitial.AdClosed         += this.AdClosed;
        interstitial.AdClosing        += this.AdClosing;
        interstitial.AdLoaded         += this.AdLoaded;
        interstitial.AdOpened         += this.AdOpened;
        // Relies on Banner's Awake having already built the request.
        interstitial.LoadAd(Banner.request);
    }

    
    /// <summary>
    /// Matches the signature of Unity's log callback and appends each message to Banner.str on its
    /// own line.
    /// </summary>
    public void LogCallback (string condition, string stackTrace, LogType type)
    {
        Banner.str = Banner.str + condition + "\n";
    }
    
    // Update is called once per frame
    void Update () {
        
    }
    
    void AdFailedToLoad(object sender, AdFailedToLoadEventArgs args) 
    {
		Debug.Log("AdFailedToLoad : " + args.Message);
    }
        
    void AdLeftApplication(object sender, System.EventArgs args) {
    Debug.Log("AdLeftApplication");
    }
    void AdClosed(object sender, System.EventArgs args) {
		Debug.Log("AdClosed");
        Destroy(gameObject);
    }
    void AdClosing(object sender, System.EventArgs args) {
		Debug.Log("AdClosing");
    }
    void AdLoaded(object sender, System.EventArgs args) {
		Debug.Log("AdLoaded");
    }
    void AdOpened(object sender, System.EventArgs args) {
		Debug.Log("AdOpened");
    }   
    
    /// <summary>
    /// Static so callers need no reference, but Start must have created the ad first.
    /// </summary>
    public static void Show()
    {
			if(interstitial.IsLoaded())
			{
        Debug.Log("Show");
				interstitial.Show();
			}
    }
} 
