/*
 * Drives the game from start to end through GameStart. Each test builds a fresh scene and feeds it
 * a script of commands (wait, tap, hold, key, show), then checks three things: the console output,
 * the contents of PlayerPrefs.txt, and the state reached through Kernel. All console output goes
 * into one StringWriter, and Printed hands it back and empties it, so each check sees only what
 * was printed since the previous check. The prefs file is deleted when each test begins but kept
 * across Start calls within one test, so a second Start acts like a relaunch that reads back the
 * saved settings. The tests share static engine state and that one file, which is why the assembly
 * turns parallel running off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, each driving the start with typed commands as a player would, then the rules
/// those jobs rest on.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Collects everything written to the console for the whole test, Debug.Log lines included,
	/// since the Debug class prints through Console.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// xUnit makes a new instance for every test, so each test starts with no saved settings.
		PlayerPrefs.DeleteAll();
		// Console.SetOut is process-wide, so each new instance takes the output over from the one
		// before.
		Console.SetOut(output);
	}

	// Starts the game anew (PlayerPrefs.txt is kept, as on a restart) and runs the commands.
	void Start(string commands)
	{
		Engine.Clear();
		// Drops output left by an earlier Start in the same test, so Printed returns only what
		// this build and its commands print.
		output.GetStringBuilder().Clear();
		GameStart.Build();
		Run(commands);
	}

	void Run(string commands)
	{
		// Scripts are written with ';' between commands and turned into one command per line for
		// the reader; for example, "wait 2.5;tap StartButton" becomes two lines.
		GameStart.Run(new StringReader(commands.Replace(';', '\n')));
	}

	string Printed()
	{
		// Reading empties the buffer, so a later call returns only newer output; a test that needs
		// both parts joins them, as the title test does.
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	// Plays as a person would: taps the wheel button of the spot that the next person to land is
	// heading for, until the score reaches the goal.
	void Steer(int goal)
	{
		// Gives up after 3600 passes, about one minute at 0.0167 s a wait, so a round that never
		// reaches the goal fails the assertion below instead of looping forever.
		for(int frame = 0; frame < 60 * 60 && Kernel.scoreManager.score < goal; frame++)
		{
			// Among the living people, takes the one with the highest curvePos whose endT is one
			// of the rescue team's spots.
			var next = MainGame.ragdollList.Where(p => p.isAlive).OrderByDescending(p => p.curvePos)
				.FirstOrDefault(p => Array.IndexOf(Kernel.mainGame.rescueTeam, p.endT) >= 0);
			// Taps only while that spot is inactive, pressing WheelButtonN for the spot at index
			// N-1; when the spot is already shown, or no one is headed for a spot, one frame
			// passes instead.
			if(next != null && !next.endT.gameObject.activeSelf)
				Run("tap WheelButton" + (Array.IndexOf(Kernel.mainGame.rescueTeam, next.endT) + 1));
			else
				Run("wait 0.0167");
		}
		// The loop stops as soon as the score reaches the goal, so a score above the goal means
		// more than one point arrived in a single pass.
		Assert.Equal(goal, Kernel.scoreManager.score);
	}

	// A round that ends on its first person, after the title has come up.
	const string LostRound = "wait 2.5;tap StartButton;wait 5.5";

	/// <summary>
	/// Records the order of its callbacks as text, so one assertion can check the whole sequence.
	/// </summary>
	class Probe : Button
	{
		public string calls = "";
		public override void OnTouch() { calls += "touch "; }
		public override void OnTouchMove() { calls += "move "; }
		public override void OnTouchEnd() { calls += "end"; }
	}

	[Fact]
	public void InputSystemTouchesReachTheButtonUnderTheFinger()
	{
		Start("");
		var probe = new GameObject("Probe");
		probe.transform.localPosition = new Vector3(-6, -1, 0);
		probe.AddComponent<BoxCollider>();
		var button = probe.AddComponent<Probe>();
		Run("hold Probe 0.05");
		// At 1/60 s a frame, a 0.05 s hold lasts three frames, which show up as three move calls
		// between touch and end.
		Assert.Equal("touch move move move end", button.calls);
		button.calls = "";
		// A hold on another object sends nothing to the probe.
		Run("hold Ground 0.05");
		Assert.Equal("", button.calls);
	}

	[Fact]
	public void TitleScreenComesUpWhenTheAmbulanceArrives()
	{
		Start("wait 0.5;show");
		var text = Printed();
		Assert.DoesNotContain("StartButton", text);
		Run("wait 3.5;show");
		text += Printed();
		// IndexOf gives -1 for missing text; the Contains checks below make sure both texts are
		// present, so this comparison really orders them.
		Assert.True(text.IndexOf("play brake") < text.IndexOf("Title"));
		foreach(var expected in new[] { "banner shown at Top", "play intro", "Play Games: signed in", "Sky colour (0.20, 0.30, 0.60)", "\nTitle", "\nStartButton", "\nHardStartButton", "\nTutorialButton" })
			Assert.Contains(expected, text);
	}

	[Fact]
	public void NormalRoundCountsDownThenSpawnsPeople()
	{
		Start("wait 2.5;tap StartButton;show");
		var text = Printed();
		Assert.Contains("CounterText \"3\"", text);
		Assert.Contains("TouchHint1", text);
		Assert.DoesNotContain("\nTitle", text);
		Run("wait 2.1;show");
		Assert.Contains("CounterText \"1\"", Printed());
		Run("wait 1.4;show");
		text = Printed();
		Assert.Contains("play game", text);
		Assert.Contains("ScoreText \"0\"", text);
		Assert.Contains("Person(Clone)", text);
		Assert.Contains("Sky colour (0.50, 0.70, 1.00)", text);
		Assert.DoesNotContain("TouchHint1", text);
		// 2 s is the normal-mode value; the hard-mode test expects 0.3 s.
		Assert.Equal(2f, Kernel.mainGame.respawn.regenMin);
	}

	[Fact]
	public void SteeringCatchesPeopleAndTheAmbulanceScores()
	{
		Start("wait 2.5;tap StartButton;tap WheelButton2;wait 0.5");
		Assert.True(Kernel.mainGame.rescueTeam[1].gameObject.activeSelf);
		Assert.Equal(0f, Kernel.mainGame.wheel.transform.position.x);
		Steer(2);
		Run("show");
		var text = Printed();
		Assert.Contains("play bounce", text);
		Assert.Contains("ScoreText \"2\"", text);
	}

	[Fact]
	public void GameOverShowsScoresAndSavesTheBest()
	{
		Start("wait 2.5;tap StartButton;wait 3");
		Steer(1);
		// With no more steering, the game-over screen is up by the end of these 8 s.
		Run("wait 8;show");
		var text = Printed();
		foreach(var expected in new[] { "GameOverTitle", "GameOverScore \"1\"", "BestScore \"1\"", "NewBestIcon", "Sky colour (0.10, 0.10, 0.10)", "MainMenuButton", "RetryButton", "RankingButton", "AdLoaded" })
			Assert.Contains(expected, text);
		// Normal mode saves its best under HighScore; the hard-mode test checks that hard mode
		// writes HardHighScore instead.
		Assert.Contains("HighScore=1", File.ReadAllText("PlayerPrefs.txt"));
		Run("tap RetryButton;wait 5.5;show");
		text = Printed();
		Assert.Contains("BestScore \"1\"", text);
		// After a retry the saved best is shown again without the new-best icon.
		Assert.DoesNotContain("NewBestIcon", text);
		Assert.Contains("interstitial shown", text);
	}

	[Fact]
	public void HardModeKeepsItsOwnBest()
	{
		Start("wait 2.5;tap HardStartButton;wait 3.2;show");
		var text = Printed();
		Assert.Contains("HardText \"HARD\"", text);
		Assert.Equal(0.3f, Kernel.mainGame.respawn.regenMin);
		Assert.Equal(2f, Kernel.mainGame.respawn.regenMax);
		Steer(1);
		Run("wait 8;show");
		Assert.Contains("Sky colour (0.10, 0.10, 0.10)", Printed());
		var prefs = File.ReadAllText("PlayerPrefs.txt");
		Assert.Contains("HardHighScore=", prefs);
		// The leading newline means only a line starting with HighScore= can match, so
		// HardHighScore= does not count.
		Assert.DoesNotContain("\nHighScore=", "\n" + prefs);
		Run("tap RankingButton");
		Assert.Contains("YOUR_HARD_LEADERBOARD_ID", Printed());
	}

	[Fact]
	public void RetryPlaysAgainInTheSameMode()
	{
		Start("wait 2.5;tap HardStartButton;wait 5.5;tap RetryButton;show");
		Assert.Contains("CounterText \"3\"", Printed());
		Assert.True(Kernel.mainGame.hardMode);
		// The first round and the retry each count once.
		Assert.Equal(2, Kernel.mainGame.playCount);
	}

	[Fact]
	public void MenuButtonReturnsToTheTitle()
	{
		Start(LostRound + ";tap MainMenuButton;wait 0.1;show");
		var text = Printed();
		Assert.Contains("\nTitle", text);
		Assert.Contains("\nStartButton", text);
		Assert.DoesNotContain("GameOverTitle", text);
	}

	[Fact]
	public void RankingButtonOpensTheLeaderboard()
	{
		Start("wait 2.5;tap StartButton;wait 3");
		Steer(1);
		Run("wait 8;tap RankingButton");
		Assert.Contains("YOUR_NORMAL_LEADERBOARD_ID: 1", Printed());
	}

	[Fact]
	public void SignInRunsOnceAtStart()
	{
		Start("wait 0.1");
		Assert.Contains("Play Games: signed in", Printed());
		Assert.True(Kernel.leaderBoard.login);
		// Calling the login button's handler directly after the start-up sign-in prints no second
		// sign-in.
		Kernel.intro.googlePlayLoginButton.GetComponent<GooglePlayLoginButton>().OnTouchEnd();
		Assert.DoesNotContain("signed in", Printed());
	}

	[Fact]
	public void TutorialFreezesAtEachSpotUntilItsButtonIsTapped()
	{
		Start("wait 2.5;tap TutorialButton;wait 1;show");
		Assert.Contains("TutorialHint1", Printed());
		// Time stands still while a hint waits for its tap.
		Assert.Equal(0f, Time.timeScale);
		for(int spot = 1; spot <= 3; spot++)
		{
			Run("tap WheelButton" + spot + ";wait 1.5;show");
			var text = Printed();
			Assert.DoesNotContain("TutorialHint" + spot, text);
			// Only two further hints exist, so after the third tap none is looked for.
			if(spot < 3)
				Assert.Contains("TutorialHint" + (spot + 1), text);
		}
		Run("wait 1;show");
		Assert.Contains("TutorialComplete", Printed());
		Run("wait 2.5;show");
		var title = Printed();
		Assert.Contains("\nStartButton", title);
		Assert.DoesNotContain("TutorialComplete", title);
		Run("tap StartButton;wait 3.2;show");
		Assert.Contains("ScoreText \"0\"", Printed());
	}

	[Fact]
	public void MusicToggleIsSavedAndPlaysAgain()
	{
		Start("wait 2.5;tap BgmButton;show");
		Assert.Contains("BgmBan", Printed());
		Assert.Contains("UseBGM=0", File.ReadAllText("PlayerPrefs.txt"));
		// This second Start reads back UseBGM=0, so the intro music stays off until the button is
		// tapped again.
		Start("wait 2.5;show");
		var text = Printed();
		Assert.Contains("BgmBan", text);
		Assert.DoesNotContain("play intro", text);
		Run("tap BgmButton;show");
		text = Printed();
		Assert.Contains("play intro", text);
		Assert.DoesNotContain("BgmBan", text);
	}

	[Fact]
	public void SoundToggleSilencesTheEffects()
	{
		Start("wait 2.5;tap SoundButton;show");
		Assert.Contains("SoundBan", Printed());
		Assert.Contains("UseAudio=0", File.ReadAllText("PlayerPrefs.txt"));
		Start("wait 2.5;show");
		var text = Printed();
		Assert.Contains("SoundBan", text);
		Assert.DoesNotContain("play brake", text);
	}

	[Fact]
	public void QuitDialogFreezesAndBlocksTheMenu()
	{
		// The Escape key opens the dialog first, so the StartButton tap in the same script starts
		// no countdown.
		Start("wait 2.5;key Escape;tap StartButton;show");
		var text = Printed();
		Assert.Contains("QuitDialog", text);
		Assert.DoesNotContain("CounterText", text);
		Assert.Equal(0f, Time.timeScale);
		Run("tap QuitNoButton;show");
		Assert.DoesNotContain("QuitDialog", Printed());
		Assert.Equal(1f, Time.timeScale);
		Run("key Escape;tap QuitYesButton;show");
		// A quit prints only "Quit" and sets the flag that ends the run after this frame.
		Assert.Equal("Quit", Printed().Trim());
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void HeldButtonGrowsAndShrinksBack()
	{
		Start("wait 2.5;hold SoundButton 0.6;show");
		// A 0.6 s hold grows the button to 1.2 times its size in x and y.
		Assert.Contains("SoundButton scale (1.20, 1.20, 1.00)", Printed());
		Run("wait 0.6;show");
		// The name alone on its line, with no scale after it, shows the button has shrunk back.
		Assert.Matches("\nSoundButton\r?\n", Printed());
	}

	[Fact]
	public void BannerShowsUnlessHidden()
	{
		Start("wait 0.1");
		Assert.Contains("banner shown at Top", Printed());
		Kernel.banner.HideBanner();
		// While the banner is hidden, loading an ad again prints only the hidden message.
		Banner.bannerView.LoadAd(Banner.request);
		Assert.Equal("banner hidden", Printed().Trim());
		Kernel.banner.ShowBanner();
		Assert.Contains("banner shown", Printed());
	}

	[Fact]
	public void FrameCounterCountsEachSecond()
	{
		Start("wait 2.5");
		// 2.5 s of frames at 60 a second leaves the counter's last reading near 60.
		Assert.InRange(UnityEngine.Object.FindObjectOfType<FPSDisplayScript>().lastFPS, 59, 62);
	}

	[Fact]
	public void LevelUpSpeedsSpawnsAndResetsAfterFivePoints()
	{
		Start("wait 2.5;tap StartButton;wait 3.2");
		Kernel.scoreManager.score = 3;
		// No frame runs between setting the score and these checks, so the 1.9 s and 3.4 s bounds
		// must hold as soon as score is assigned.
		Assert.Equal(1.9f, Kernel.mainGame.respawn.regenMin, 3);
		Assert.Equal(3.4f, Kernel.mainGame.respawn.regenMax, 3);
		Kernel.scoreManager.score = 6;
		// Here one frame runs after the score is set to 6, before 1.4 s and 2.5 s are read.
		Run("wait 0.1");
		Assert.Equal(1.4f, Kernel.mainGame.respawn.regenMin);
		Assert.Equal(2.5f, Kernel.mainGame.respawn.regenMax);
		// A wait drawn within 0.2 s of the last one (2.3 s) is moved 0.2 s from it, toward the middle.
		var respawn = Kernel.mainGame.respawn;
		// Each of the 50 draws starts from a last wait of 2.3 s, so at least one draw should land
		// on 2.1 s, that is 2.3 - 0.2.
		var waits = Enumerable.Range(0, 50).Select(i => { respawn.turm = 2.3f; respawn.Regen(); return respawn.turm; }).ToList();
		Assert.Contains(waits, wait => Math.Abs(wait - 2.1f) < 1e-5f);
	}
}
