using UnityEngine;

/// <summary>
/// Marker type that overrides none of Button's touch handlers.
/// </summary>
public class TutotialTouch1Button : Button
{

		public TutotialTouch1Button ()
		{
		}

		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
}
