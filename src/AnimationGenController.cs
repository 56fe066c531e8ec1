/*
 * Plays the BuildingShake state on this object's Animator at the configured speed, then follows
 * the main game's building-animation events with Start and Stop triggers.
 */
using UnityEngine;

public class AnimationGenController : MonoBehaviour {

	private Animator animator;
	public float speed = 1;
	public float delay = 2;
	private float startTime;
	
	void Start () {
		startTime = Time.time;
		animator = GetComponent<Animator>();		
		animator.speed = speed;
		animator.Play("BuildingShake");
		
		Kernel.mainGame.OnAnimationBuildingStart += StartAnimation;
		Kernel.mainGame.OnAnimationBuildingStop	+= StopAnimation;
	}
	
	void Update () {
		if(Time.time - startTime > delay)
		{
			startTime = Time.time;
		}
	}

	void StartAnimation()
	{
		animator.SetTrigger("Start");
	}
	
	void StopAnimation()
	{
		animator.SetTrigger("Stop");
		// Stopping also restores the local rotation and scale the shake may have left behind.
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
	}
}
