/*
 * Holds the current score and the normal and hard high scores. Start registers it in Kernel and
 * loads both high scores from PlayerPrefs, and setting score notifies OnChangeScore. SaveScore
 * stores and reports a new record only for the mode given by Kernel.mainGame.hardMode.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
		public delegate void ChangeScoreEvent (int score);

		public delegate void ChangeHighScoreEvent (int score);

		public int hardHighScore;
		public int highScore;
		private int _score = 0;
		public ChangeScoreEvent OnChangeScore;
		public ChangeHighScoreEvent OnChangeHighScore;

		public int score {
				get {
						return _score;
				}
				set {
						_score = value;
						if (OnChangeScore != null)
								OnChangeScore (_score);
				}
		}

		// Use this for initialization
		void Start ()
		{
				Kernel.scoreManager = this;

				if (PlayerPrefs.HasKey ("HighScore")) {
						highScore = PlayerPrefs.GetInt ("HighScore");
				}
				if (PlayerPrefs.HasKey ("HardHighScore")) {
						hardHighScore = PlayerPrefs.GetInt ("HardHighScore");
				}
		}

		// Update is called once per frame
		void Update ()
		{
	
		}

		public void SaveScore ()
		{
				if (Kernel.mainGame.hardMode) {
						// Only a strictly higher score is saved and reported; a tie leaves both
						// unchanged.
						if (hardHighScore < score) {
								hardHighScore = score;
								PlayerPrefs.SetInt ("HardHighScore", hardHighScore);
								Kernel.leaderBoard.ReportScore (score, true);
						}
				} else {
						if (highScore < score) {
								highScore = score;
								PlayerPrefs.SetInt ("HighScore", highScore);
								Kernel.leaderBoard.ReportScore (score, false);	
						}
				}
		}
}
