using UnityEngine;

/// <summary>
/// Starts a game through Kernel.intro when a touch ends on it, unless the quit dialog is open;
/// non-retry buttons first set hard mode from isHard.
/// </summary>
public class StartButton : Button
{
		public bool isRetryButton = false;
		public bool isHard = false;

		public override void Init ()
		{

		}

		private void Update()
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
				if (Kernel.quit.transform.parent.gameObject.activeSelf)
						return;
				if (!isRetryButton)
						Kernel.mainGame.hardMode = isHard;
				Kernel.intro.StartGame ();
		}
}
