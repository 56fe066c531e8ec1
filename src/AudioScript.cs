/*
 * Switches music with a fade: while nextAudio is set, volume falls by five units per second until
 * it reaches zero, then the new clip starts. Otherwise volume snaps back to maxVolume.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour 
{
	public AudioClip nextAudio;
	public float maxVolume = 1;
	
	void Start () 
	{
		maxVolume = audio.volume;

		if(Kernel.audioManager.useBGM)
		 	audio.Play();
		audio.playOnAwake = true;
	}

	void Update () 
	{
		// Queuing the clip that is already playing is ignored.
		if(audio.clip != null && nextAudio == audio.clip) //next Audio Update
			nextAudio = null;
		
		if(nextAudio != null) //Change mode
		{
			if(audio.volume != 0)	
				audio.volume -= Time.deltaTime * 5;
			
			if(audio.volume <= 0) 
			{
				audio.volume = 0;
				audio.clip = nextAudio;
				nextAudio = null;
				audio.Play();
			}
		}
		else //Play Mode
		{
			if(audio.volume < maxVolume)
				audio.volume = maxVolume;
			if(audio.volume > maxVolume)
				audio.volume = maxVolume;
		}			
	}
}
