/*
 * Play lifts the object 20 units up in local space and fires the Animator's Play trigger; Stop
 * puts it back at the local origin.
 */
using UnityEngine;

public class AnimationPlayer : MonoBehaviour {
	
	private Animator animator;
	
	void Start () 
	{
		animator = GetComponent<Animator>();
	}

	void Update () 
	{	
	}
	
	public void Play()
	{
		transform.localPosition = new Vector3(0, 20, 0);
		animator.SetTrigger("Play");

	}
	
	public void Stop()
	{
		transform.localPosition = new Vector3(0, 0, 0);
	}
}
