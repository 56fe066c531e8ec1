/*
 * Button that starts the Play Games sign-in through LeaderBoard.Login when a touch ends.
 */
using UnityEngine;

public class GooglePlayLoginButton : Button 
{
	public override void Init()
	{
	}
	
	void Update () 
	{
	}
	
	public override void OnTouch()
	{
	}
	
	public override void OnTouchMove()
	{
		
	}
	
	public override void OnTouchEnd()
	{
		Kernel.leaderBoard.Login();
	}
}
