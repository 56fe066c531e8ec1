/*
 * Spawns Person objects on a timer. With autoRegen on and turm seconds past the last spawn, Update
 * checks every tracked person not bound for saftyZone and waits longer instead of spawning if any
 * is within 0.2 of this curvePos. Regen instantiates the prefab, sends it from bottom toward next,
 * and picks the next interval.
 */
using UnityEngine;
using System;

public class Respawn : MonoBehaviour
{
		public bool autoRegen = false;
		public bool playing = true;
	
		public float turm = 1.0f;
		public float curvePos = 0.3f;
		public float lastTime = 0;
		public float speedOffset = 1;
		public float regenMin = 0.9f;
		public float regenMax = 3;
		public float speedoffset = 1.2f;
		public GameObject person;
		float Height;
		public Transform next;
		public AnimationCurve curve;
		public Transform bottom;
		public Transform saftyZone;

		private int ASameCount = 0;
		private int BSameCount = 0;
		private int CSameCount = 0;

		void Awake ()
		{
				// Height makes the curve value at the start position times Height equal this
				// object's y; for example, y 3 and a curve value of 0.5 give 6, so a spawned
				// person starts where the spawner stands.
				Height = transform.position.y / curve.Evaluate (curvePos);
				lastTime = Time.time;
		}

		void Start ()
		{

		}
	
		void Update ()
		{
				if (!playing)
						return;
						
				if (autoRegen && lastTime + turm < Time.time) {
						float minDistance = 1e+10f;
						foreach (Person p in MainGame.ragdollList) {
								if (saftyZone == p.endT)
										continue;
								float distance = Mathf.Abs (p.curvePos - curvePos);
								if (distance < 0.2f) {
										// Each blocked check adds up to 0.3 s to turm, so the
										// spawn is retried later.
										turm += UnityEngine.Random.Range (0f, 0.3f);
										return;
								}
								if (minDistance > distance)
										minDistance = distance; 
						}
						
						Regen ();
				}
		}

		public Person Regen ()
		{
				GameObject obj = (GameObject)Instantiate (person);
				obj.transform.position = transform.position;

				Person per = obj.GetComponent<Person> ();
				per.maxHeight = Height;
				per.curvePos = curvePos;
				per.curveData = curve;
				per.startT = bottom;
				per.endT = next;
				per.speedOffset = speedOffset;

				lastTime = Time.time;
				
				// Picks the next wait at random; one within 0.2 s of the previous wait is
				// replaced by the previous wait moved 0.2 s away from the nearer end of the range,
				// and the result is clamped into [regenMin, regenMax].
				float randomSpawnTime = UnityEngine.Random.Range (regenMin, regenMax);
				float distance = Mathf.Abs (turm - randomSpawnTime);
				if (distance < 0.2f) {
						turm = Mathf.Abs (turm - regenMin) > Mathf.Abs (turm - regenMax) ? turm -0.2f : turm + 0.2f;
				} else {
						turm = randomSpawnTime;
				}
			
				if (regenMin > turm)
						turm = regenMin;
				else if (regenMax < turm)
						turm = regenMax;
			
				// Two waits in a row inside the 1.0 to 1.6 times speedoffset band force this wait
				// to regenMin, or to regenMax when regenMin is not below the band.
				if (turm > 1.0f * speedoffset && turm < 1.6f * speedoffset) {
						BSameCount++;
						if (BSameCount >= 2) {
								BSameCount = 0;
								if (regenMin < 1.0f * speedoffset) {
										turm = regenMin;
								} else {
										turm = regenMax;
								}
						}
				} else {
						BSameCount = 0;
				}
															
				return per;
		}




}
