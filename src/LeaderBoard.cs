/*
 * Signs in to Play Games on request, saving the result under the GooglePlay key and hiding the
 * intro's login button either way. It reports scores to the normal or hard board, and opens the
 * leaderboard UI, only while signed in.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LeaderBoard : MonoBehaviour {

	public bool login;

	void Awake () 
	{
		Kernel.leaderBoard = this;
	}

	void Start () 
	{

	
	}
	

	void Update ()
	{
	}
	
	public void Login()
	{
		// A repeated press after a successful sign-in does nothing.
		if(login)
			return;

		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate ();
		
		Social.localUser.Authenticate ((bool success) => {
			if (success)
			{
				login = true;
				PlayerPrefs.SetInt("GooglePlay", 1);
			}
			else
			{
				login = false;
				PlayerPrefs.SetInt("GooglePlay", 0);
			}

			Kernel.intro.googlePlayLoginButton.SetActive(false);
		});
	}
	
	public void ReportScore(long score, bool hardScore)
	{

		string leaderBoardID = "YOUR_NORMAL_LEADERBOARD_ID";
		if(hardScore)
			leaderBoardID = "YOUR_HARD_LEADERBOARD_ID";
		
		if(login == false)
			return;

		Social.ReportScore (score, leaderBoardID, (bool success) => {
		});
	}
	
	private void OnScoreReported(bool success)
	{
	}
	
	public void ShowLeaderBoard(bool hard)
	{
		if(login == false)
			return;
		
		(Social.Active as GooglePlayGames.PlayGamesPlatform).ShowLeaderboardUI();
	}
}
