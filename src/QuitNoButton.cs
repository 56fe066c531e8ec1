using UnityEngine;

/// <summary>
/// Closes the quit dialog by deactivating Kernel.quit's parent when a touch ends on it, which
/// restores time scale.
/// </summary>
public class QuitNoButton : Button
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
				Kernel.quit.transform.parent.gameObject.SetActive (false);

		}
}
