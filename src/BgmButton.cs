/*
 * Music on/off button: each touch release flips AudioManager.useBGM, which also saves the setting,
 * and the ban overlay is shown while music is off.
 */
using UnityEngine;

public class BgmButton : Button 
{
	public GameObject ban;
	public override void Init()
	{
		ban.SetActive(!Kernel.audioManager.useBGM);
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
		Kernel.audioManager.useBGM = !Kernel.audioManager.useBGM;
		ban.SetActive(!Kernel.audioManager.useBGM);
	}

}
