/*
 * Toggles Kernel.audioManager.useAudio when a touch ends on it, and shows the ban object whenever
 * audio is off, matching it in Init.
 */
using UnityEngine;

public class SoundButton : Button
{

		public GameObject ban;

		public override void Init ()
		{
				ban.SetActive (!Kernel.audioManager.useAudio);
		}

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
				Kernel.audioManager.useAudio = !Kernel.audioManager.useAudio;
				ban.SetActive (!Kernel.audioManager.useAudio);
		}
}
