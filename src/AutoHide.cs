using UnityEngine;

public class AutoHide : MonoBehaviour
{

		public float hideSecond;

		float startTime;

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Time.time - startTime > hideSecond)
						gameObject.SetActive (false);
		}

		/// <summary>
		/// Restarts the countdown and shows the object; it hides again hideSecond seconds later.
		/// </summary>
		public void StartTimer()
		{
				startTime = Time.time;
				gameObject.SetActive(true);
		}
}
