/*
 * Trigger that puts any entering Person on a new arc. It turns gravity off and replaces the
 * person's curve, height, speed and start and end points with this object's, restarting curvePos
 * at 0. When configured, it also plays a sound.
 */
using UnityEngine;

public class RescueTeam : MonoBehaviour
{
		
		public float Height;
		public Transform next;
		public AnimationCurve curve;
		public AudioClip sound;
		public AudioSource audioSource;
		public float speedOffset = 1;

		void Start ()
		{
		
		}
	
		void Update ()
		{
		
		}

		void OnTriggerEnter (Collider collider)
		{
				Rigidbody rigidbody = collider.GetComponent<Rigidbody> ();
				rigidbody.useGravity = false;

				Person person = collider.GetComponent<Person> ();
			
				person.maxHeight = Height;
				person.startT = transform;
				person.endT = next;
				person.curveData = curve;
				person.curvePos = 0;
				person.speedOffset = speedOffset;

				if (audioSource != null && sound != null) {
						audioSource.clip = sound;
						if (audioSource.enabled)
								audioSource.Play ();
				}
		}
}
