/*
 * Marks any Person entering this trigger as dead, counting each death once in mainGame.die.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour
{
		public MainGame mainGame;

		void Start ()
		{
		}
	
		void Update ()
		{
				
		}

		void OnTriggerEnter (Collider collider)
		{

				Person person = collider.gameObject.GetComponent<Person> ();
				if (person.isAlive) {
						person.isAlive = false;
						mainGame.die++;
				}
		}
}
