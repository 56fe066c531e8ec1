/*
 * Quit dialog whose parent is hidden at start; while this object is enabled, time scale is 0,
 * which pauses time-based play.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{

		void Start ()
		{
				Kernel.quit = this;
				transform.parent.gameObject.SetActive (false);
		}
	
		void Update ()
		{
		
		}

		void OnEnable()
		{
				Time.timeScale = 0;
		}

		void OnDisable()
		{
				Time.timeScale = 1;
		}

}
