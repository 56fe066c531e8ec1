/*
 * Works as a global registry: managers assign themselves to these static fields, and other scripts
 * reach them through those fields. Start keeps the screen from dimming, and Escape opens the quit
 * dialog's parent when it is hidden.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class Kernel : MonoBehaviour {
	
	public static Intro intro;
	public static MainGame mainGame;
	public static Tutorial tutorial;
	public static GameOver gameOver;
	public static AudioManager audioManager;
	public static ScoreManager scoreManager;
	public static SkyControl skyControl;
	public static SceneManager sceneManager;
	public static LeaderBoard leaderBoard;
	public static Banner banner;
	public static Quit quit;

	void Start ()
	{
		iPhoneSettings.screenCanDarken = false;
	}
	
	void Update () 
	{
		if(Input.GetKey( KeyCode.Escape ))
			if(!quit.transform.parent.gameObject.activeSelf)
				quit.transform.parent.gameObject.SetActive(true);
	}
	
}
