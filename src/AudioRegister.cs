/*
 * Adds this object's AudioSource to AudioManager.effectList so the sound-effect switch covers it.
 */
using UnityEngine;

public class AudioRegister : MonoBehaviour {
	
	void Awake () 
	{
		AudioManager.effectList.Add(audio);
	}

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
}
