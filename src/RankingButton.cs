using UnityEngine;

/// <summary>
/// Opens the leaderboard for the current mode, hard or normal, when a touch ends on it, unless the
/// quit dialog is open.
/// </summary>
public class RankingButton : Button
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
				Kernel.leaderBoard.ShowLeaderBoard(Kernel.mainGame.hardMode);
		}
}
