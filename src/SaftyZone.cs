/*
 * Destroys anything entering its trigger and adds a point to the score, firing SavePerson on the
 * animator if set. When mover reports its move ended, it fires the same trigger and plays the
 * brake sound.
 */
using UnityEngine;

public class SaftyZone : MonoBehaviour
{
		public MainGame mainGame;
		public Animator ani;
		public ScreenPositionMover mover;
		public AudioSource carBreak;

		// Use this for initialization
		void Start ()
		{
				mover.OnMoveEnd += OnMoveEnd;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnMoveEnd (object sender, System.EventArgs args)
		{
				if (ani != null)
						ani.SetTrigger ("SavePerson");
				carBreak.Play ();
		}

		void OnTriggerEnter (Collider collider)
		{
				if(ani != null)
						ani.SetTrigger("SavePerson");

				Destroy(collider.gameObject);

				Kernel.scoreManager.score++;
		}
}
