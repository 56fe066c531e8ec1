/*
 * Runs the title scene. Start registers it in Kernel, hides the title and buttons and starts a
 * leaderboard login. While isAlive is set, Update shows the title and the start, hard start and
 * tutorial buttons once carMover has been disabled. StartGame and StartTutorial switch scenes
 * through Kernel.sceneManager.
 */
using UnityEngine;

public class Intro : MonoBehaviour, IScene
{
		public GameObject title;
		public GameObject startButton;
		public GameObject hardStartButton;
		public GameObject turotilButton;
		public ScreenPositionMover carMover;
		public bool isAlive;
		public GameObject googlePlayLoginButton;
		public GameObject googlePlayLogoutButton;
		public GameObject hardText;
		public AudioClip bgm;

		public Intro ()
		{
		}

		// Use this for initialization
		void Start ()
		{
				Kernel.intro = this;
				title.SetActive (false);

				hardStartButton.SetActive (false);
				startButton.SetActive (false);
				turotilButton.SetActive (false);
				hardText.SetActive (false);
				googlePlayLoginButton.SetActive (false);
				googlePlayLogoutButton.SetActive (false);
				
				Kernel.leaderBoard.Login ();
		}

		// Update is called once per frame
		void Update ()
		{
				if (!isAlive)
						return;
				// A disabled carMover is the only signal used to reveal the menu; checking
				// startButton keeps the three buttons from being reactivated every frame.
				if (carMover.enabled == false) {
						if (title.activeSelf == false)
								title.SetActive (true);
						if (startButton.activeSelf == false) {
								hardStartButton.SetActive (true);
								startButton.SetActive (true);
								turotilButton.SetActive (true);
						}
				}
		}

		public void OnActive ()
		{
				Kernel.skyControl.ChangeColor (SkyControl.SkyType.Intro);
				isAlive = true;
				hardStartButton.SetActive (false);
				startButton.SetActive (false);
				turotilButton.SetActive (false);
				hardText.SetActive (false);

				// Login is retried on every return to this scene while the platform user is not
				// authenticated.
				if (!Social.localUser.authenticated)
						Kernel.leaderBoard.Login ();
		}

		public void OnDeactive ()
		{
				isAlive = false;
				title.SetActive (false);
				hardStartButton.SetActive (false);
				startButton.SetActive (false);
				turotilButton.SetActive (false);
				googlePlayLoginButton.SetActive (false);
		}

		public void StartGame ()
		{
				Kernel.sceneManager.ChangeScene (SceneManager.Scene.Game);
				if (Kernel.mainGame.hardMode)
						hardText.SetActive (Kernel.mainGame.hardMode);
		}

		public void StartTutorial ()
		{	
				Kernel.sceneManager.ChangeScene (SceneManager.Scene.Tutorial);
		}
}
