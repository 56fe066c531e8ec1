/*
 * Slides this object along x each frame toward the first active transform in targets, at speed
 * units per second and without overshooting; with no active target it stays put.
 */
using UnityEngine;

public class WheelMover : MonoBehaviour
{

		public Transform[] targets;
		public float speed = 10;

		private Transform target;
		private Vector3 pos;

		// Use this for initialization
		void Start ()
		{
				pos = transform.position;
		}
	
		// Update is called once per frame
		void Update ()
		{
				target = null;
				foreach (Transform _target in targets) {
						if (_target.gameObject.activeSelf) {
								target = _target;				
								break;
						}
				}
		
				if (target != null) {
						pos = transform.position;
						if (target.position.x < transform.position.x) {
								pos.x -= Time.deltaTime * speed;
								// This clamp stops exactly on the target; for example, 0.3 away
								// with a 0.5 step lands on it.
								if (target.position.x > pos.x)
										pos.x = target.position.x;
						} else if (target.position.x > transform.position.x) {
								pos.x += Time.deltaTime * speed;
								if (target.position.x < pos.x)
										pos.x = target.position.x;
						}
								
						transform.position = pos;
				}
		}
}
