/*
 * Keeps the music and sound-effect switches and applies each at once: music by enabling the bgm
 * source, effects by enabling every source in the shared effectList. Each switch is saved to
 * PlayerPrefs as 1 or 0, and Start reloads the saved values, with both defaulting to on.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {

	public AudioSource bgm;
	public AudioSource audio;
	private bool _useBGM;
	public bool useBGM
	{
		set
		{
			_useBGM = value;
			SetBgmEnable(value);
			PlayerPrefs.SetInt("UseBGM", value ? 1 : 0);
		}
		get
		{
			return _useBGM;
		}
	}
	
	private bool _useAudio;
	public bool useAudio
	{
		set
		{
			_useAudio = value;
			SetAudioEnable(value);
			PlayerPrefs.SetInt("UseAudio", value ? 1 : 0);
		}
		get
		{
			return _useAudio;
		}
	}

	
	/// <summary>
	/// Static so AudioRegister objects can add their sources in Awake, before this Start applies
	/// the saved setting; sources added later follow the setting only after the next toggle.
	/// </summary>
	public static List<AudioSource> effectList = new List<AudioSource>();
	public AudioScript audioScript;
	
	void Start ()
	{
		Kernel.audioManager = this ;

		if(PlayerPrefs.HasKey("UseBGM"))
		{
			int val = PlayerPrefs.GetInt("UseBGM");
			if(val == 0)
			{
				useBGM = false;
			}
			else
			{
				useBGM = true;
			}
		}
		else
			useBGM = true;
		
		if(PlayerPrefs.HasKey("UseAudio"))
		{
			int val = PlayerPrefs.GetInt("UseAudio");
			if(val == 0)
			{
				useAudio = false;
			}
			else
			{
				useAudio = true;
			}
		}
		else
			useAudio = true;
	}
	
	private void SetAudioEnable(bool enable)
	{
		foreach(AudioSource source in effectList)
			source.enabled = enable;

	}
		
	private void SetBgmEnable(bool enable)
	{
		bgm.enabled = enable;
	}
	
	/// <summary>
	/// Only queues the clip, and AudioScript fades the current music out before it switches.
	/// </summary>
	public void ChangeBGM(AudioClip bgm)
	{
		if(audioScript != null)
			audioScript.nextAudio = bgm;
	}
	
	void Update ()
	{	
	}
}
