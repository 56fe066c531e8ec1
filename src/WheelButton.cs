using UnityEngine;

/// <summary>
/// When a touch begins on it, calls TouchRescue with target, then OnTouchEvent if set.
/// </summary>
public class WheelButton : Button
{
		public delegate void TouchEvent ();

		public TouchEvent OnTouchEvent;
		public Transform target;
		
		public override void Init ()
		{

		}

		public override void OnTouch ()
		{
				Kernel.mainGame.TouchRescue (target);
				if (OnTouchEvent != null)
						OnTouchEvent ();
		}
}
