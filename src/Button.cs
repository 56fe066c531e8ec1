/*
 * Turns InputSystem touches into per-object callbacks. Start subscribes to the begin, move and end
 * events. Each handler maps the touch point into world space and calls its virtual hook only when
 * that point falls inside this object's collider bounds. Subclasses override Init, OnTouch,
 * OnTouchMove and OnTouchEnd, and OnDestroy removes the same subscriptions.
 */
using System;
using UnityEngine;

public class Button : MonoBehaviour
{

		private void Start ()
		{
				// Begin events from both begin0 and begin1 go to one handler, while move and end
				// come only from move0 and end0.
				InputSystem.instance.begin0 += new InputSystem.BeginListener (OnTouchEvent);
				InputSystem.instance.begin1 += new InputSystem.BeginListener (OnTouchEvent);
				InputSystem.instance.move0 += new InputSystem.Listener (OnTouchMoveEvent);
				InputSystem.instance.end0 += new InputSystem.Listener (OnTouchEndEvent);
				Init ();
		}
	
		public virtual void Init ()
		{


		}

		private void OnTouchEvent (string type, int id, float x, float y)
		{
				Vector3 vec = new Vector3 (x, y, 0);
				vec = Camera.main.ScreenToWorldPoint (vec);
				// The depth is replaced with the object's own z so the z range checked by Contains
				// matches the object's plane.
				vec.z = transform.position.z;
				if (gameObject.collider.bounds.Contains (vec))
						OnTouch ();
				
		}

		private void OnTouchMoveEvent (string type, int id, float x, float y, float dx, float dy)
		{
				Vector3 vec = new Vector3 (x, y, 0);
				vec = Camera.main.ScreenToWorldPoint (vec);
				vec.z = transform.position.z;
				if (gameObject.collider.bounds.Contains (vec))
						OnTouchMove ();				
		}


		private void OnTouchEndEvent (string type, int id, float x, float y, float dx, float dy)
		{
				Vector3 vec = new Vector3 (x, y, 0);
				vec = Camera.main.ScreenToWorldPoint (vec);
				vec.z = transform.position.z;
				if (gameObject.collider.bounds.Contains (vec))
						OnTouchEnd ();
			
		}

		public virtual void OnTouch ()
		{
				
		}

		public virtual void OnTouchMove ()
		{
				
		}

		public virtual void OnTouchEnd ()
		{
				
		}

		private void OnDestroy ()
		{
				// Removing new delegates built from the same method and target detaches those
				// added in Start, since delegate equality compares method and target.
				InputSystem.instance.begin0 -= new InputSystem.BeginListener (OnTouchEvent);
				InputSystem.instance.begin1 -= new InputSystem.BeginListener (OnTouchEvent);
				InputSystem.instance.move0 -= new InputSystem.Listener (OnTouchMoveEvent);
				InputSystem.instance.end0 -= new InputSystem.Listener (OnTouchEndEvent);
		}
	
}
