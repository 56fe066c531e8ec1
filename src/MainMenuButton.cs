/*
 * Returns to the intro scene when a touch ends on it, unless the quit dialog, the parent of
 * Kernel.quit, is open.
 */
using UnityEngine;

public class MainMenuButton : Button
{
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
				Kernel.sceneManager.ChangeScene (SceneManager.Scene.Intro);
		}
}
