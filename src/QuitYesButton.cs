using UnityEngine;

/// <summary>
/// Exits the application when a touch ends on it, then logs the quit.
/// </summary>
public class QuitYesButton : Button
{
	
		private void Update ()
		{
		
		}
		
		public override void OnTouch ()
		{
				
		}
		
		public override void OnTouchMove ()
		{
				
		}
		
		public override void OnTouchEnd ()
		{
				Application.Quit ();
				Debug.Log ("Quit");
		}
}
