using UnityEngine;

/// <summary>
/// Marker type that overrides none of Button's touch handlers.
/// </summary>
public class TutotialTouch3Button : Button
{

		public TutotialTouch3Button ()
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
