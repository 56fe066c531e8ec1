/*
 * Moves a person along an arc toward endT. curvePos advances with time, x moves across the
 * startT-to-endT span in proportion to it, and y is curveData scaled by maxHeight. Setting isAlive
 * to false records deadTime, and the object destroys itself two seconds later. Each instance stays
 * in MainGame.ragdollList from Start to OnDestroy.
 */
using UnityEngine;

public class Person : MonoBehaviour
{
		public float deadTime;
		public float maxHeight;
		public Transform startT;
		public Transform endT;
		public AnimationCurve curveData;
		public float curvePos;
		public Transform model;
		public float speedOffset = 1;

		private Vector3 localPos;
		private bool _isAlive = true;

		public bool isAlive
		{
				get{

						return _isAlive;
				}
				set{
						// Only the change from alive to dead stamps deadTime, so setting false
						// again does not extend the two seconds.
						if (_isAlive && !value)
								deadTime = Time.time;

						_isAlive = value;
				}
		}

		void Start ()
		{
				localPos = model.localPosition;
				model.Rotate (new Vector3 (Random.Range (0, 360), Random.Range (0, 360), Random.Range (0, 360)));
				MainGame.ragdollList.Add (this);
		}
	
		void Update ()
		{
				if (!_isAlive)
				{
						if (deadTime + 2 < Time.time)
								Destroy(gameObject);
						return;
				}
				model.localPosition = localPos;
			
				// set position
				if (startT != null && endT != null && curveData != null && isAlive) {
						Vector3 newPos = transform.position;
			
						float posOffset = endT.position.x - startT.position.x;
						
						curvePos += Time.deltaTime * speedOffset;
			
						newPos.y = curveData.Evaluate (curvePos) * maxHeight;
						newPos.x = startT.position.x + posOffset * curvePos;
			
						transform.position = newPos;
				} 
		}

		void OnDestroy ()
		{
				MainGame.ragdollList.Remove (this);
		}
}
