/*
 * Runs the game-over screen. Start registers it in Kernel and hides its parts. OnActive shows the
 * new-record icon if the score beats the current mode's high score, then saves, fills and shows
 * the texts and plays the animation. Update reveals the menu and retry buttons one second later,
 * plus the ranking button when logged in, and OnDeactive hides everything again.
 */
using UnityEngine;

public class GameOver : MonoBehaviour, IScene
{
		
		public GameObject title;
		public tk2dTextMesh highScore;
		public tk2dTextMesh score;
		public GameObject menuButton;
		public GameObject retryButton;
		public GameObject rankingButton;
		public AnimationPlayer gameOverAni;
		public GameObject newIcon;

		private bool active = false;
		private float activeTime = 0;
	
		void Start ()
		{
				Kernel.gameOver = this;
				title.SetActive (false);
				highScore.gameObject.SetActive (false);
				score.gameObject.SetActive (false);
				retryButton.SetActive (false);
				menuButton.SetActive (false);
				rankingButton.SetActive (false);
				newIcon.SetActive (false);
		}

		public void OnActive ()
		{
				Kernel.skyControl.ChangeColor (SkyControl.SkyType.GameOver);

				// The new-record check must run before SaveScore, which raises the stored high
				// score to the current score and would make this comparison false.
				if (Kernel.mainGame.hardMode) {
						if (Kernel.scoreManager.hardHighScore < Kernel.scoreManager.score) {
								newIcon.SetActive (true);
						} else {
								newIcon.SetActive (false);
						}
				} else {
						if (Kernel.scoreManager.highScore < Kernel.scoreManager.score) {
								newIcon.SetActive (true);
						} else {
								newIcon.SetActive (false);
						}
				}
				Kernel.scoreManager.SaveScore ();
				if (Kernel.mainGame.hardMode)
						highScore.text = Kernel.scoreManager.hardHighScore.ToString ();
				else
						highScore.text = Kernel.scoreManager.highScore.ToString ();
				score.text = Kernel.scoreManager.score.ToString ();
				// ForceBuild rebuilds the text meshes immediately so the new numbers show as soon
				// as the objects are activated.
				highScore.ForceBuild ();
				score.ForceBuild ();

				highScore.gameObject.SetActive (true);
				score.gameObject.SetActive (true);

				gameOverAni.Play ();
				title.SetActive (true);
				title.renderer.enabled = true;

				activeTime = Time.time;
				active = true;

		}
	
		public void OnDeactive ()
		{
				title.renderer.enabled = false;
				title.SetActive (false);
				highScore.gameObject.SetActive (false);
				score.gameObject.SetActive (false);
				menuButton.SetActive (false);
				retryButton.SetActive (false);
				rankingButton.SetActive (false);
				newIcon.SetActive (false);

				active = false;
		}


		void Update ()
		{
				// retryButton being inactive acts as the flag that shows the buttons only once per
				// activation; for example, activated at 10.0, they appear on the first frame after
				// 11.0.
				if (active && retryButton.activeSelf == false && Time.time - activeTime > 1) {
						menuButton.SetActive (true);
						retryButton.SetActive (true);
						if(Kernel.leaderBoard.login)
							rankingButton.SetActive (true);
				}
		}
}
