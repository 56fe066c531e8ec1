using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds in code the objects and links that the game's scene holds, then runs the
/// engine stand-in frame by frame from typed commands (wait, tap, hold, key, show, # comments).
/// </summary>
public static class GameStart
{
	/// <summary>
	/// X of the three rescue spots, left to right. The wheel, its buttons and the touch hints reuse
	/// these values, so index i always lines up with spot i + 1.
	/// </summary>
	static readonly float[] spotX = { -3.5f, 0f, 3.5f };

	public static void Main()
	{
		Build();
		// Run needs the objects that Build registers, so Build must come first.
		Run(Console.In);
	}

	public static void Build()
	{
		var camera = Make("Main Camera", 0, 2.5f, null);
		// This replaces the position that Make set. It puts the camera 10 units in front of the z
		// = 0 plane, where Make places every other object.
		camera.transform.localPosition = new Vector3(0, 2.5f, -10);
		camera.AddComponent<Camera>();

		var sky = Make("Sky", 0, 2.5f, null);
		var skyControl = sky.AddComponent<SkyControl>();
		// The sky's renderer and SkyControl hold one shared material. Colour changes made through
		// SkyControl are therefore what Show prints as "Sky colour".
		skyControl.skyMaterial = Draw(sky).material = new Material();
		skyControl.intro = new Color(0.2f, 0.3f, 0.6f);
		skyControl.normal = new Color(0.5f, 0.7f, 1f);
		skyControl.hard = new Color(0.8f, 0.3f, 0.2f);
		skyControl.gameover = new Color(0.1f, 0.1f, 0.1f);
		skyControl.speed = 1;

		var kernel = Make("Kernel", 0, 0, null);
		kernel.AddComponent<Kernel>();
		kernel.AddComponent<InputSystem>();
		kernel.AddComponent<ScoreManager>();
		var audioManager = kernel.AddComponent<AudioManager>();
		kernel.AddComponent<LeaderBoard>();
		kernel.AddComponent<Banner>();
		kernel.AddComponent<FPSDisplayScript>();

		var bgm = Make("BGM", 0, 0, null);
		// Intro reads this clip later in Build, so bgm must be assigned before that point.
		audioManager.bgm = Sound(bgm, "intro");
		audioManager.audioScript = bgm.AddComponent<AudioScript>();

		var building = Make("Building", -7, 3, null);
		Draw(building);
		building.AddComponent<Animator>();
		building.AddComponent<AnimationGenController>();

		var stage = Make("Stage", 0, 0, null);
		var mainGame = stage.AddComponent<MainGame>();
		stage.AddComponent<Stage>().mainGame = mainGame;

		// The arc every person follows: up from the ground, a peak at the middle, and down a
		// little below the ground, so that a person meets a trigger at ground level first.
		var arc = new AnimationCurve(new Keyframe(0, 0, 4, 4), new Keyframe(0.5f, 1, 0, 0), new Keyframe(1, -0.25f, -4, -4));

		var ambulance = Make("Ambulance", 7, 0, null);
		Draw(ambulance);
		var mover = ambulance.AddComponent<ScreenPositionMover>();
		mover.startSide = mover.endSide = ScreenPositionMover.Side.Right;
		mover.startXoffSet = 3;
		mover.endXoffSet = -1.33f;
		mover.speed = 1;
		var saftyZone = ambulance.AddComponent<SaftyZone>();
		saftyZone.mainGame = mainGame;
		saftyZone.mover = mover;
		saftyZone.ani = ambulance.AddComponent<Animator>();
		Box(ambulance, 2, 1).isTrigger = true;
		saftyZone.carBreak = Sound(ambulance, "brake");
		ambulance.AddComponent<AudioRegister>();

		var spots = new Transform[3];
		var wheelButtons = new GameObject[3];
		var bounce = new AudioClip { name = "bounce" };
		// This loop runs from right to left because each spot hands on to the spot on its right,
		// which must already be stored in spots. Spot 3 hands on to the ambulance instead.
		for(int i = 2; i >= 0; i--)
		{
			var spot = Make("RescueSpot" + (i + 1), spotX[i], 0, null);
			Draw(spot);
			Box(spot, 2, 1).isTrigger = true;
			var team = spot.AddComponent<RescueTeam>();
			team.Height = 5;
			// The three spots and the respawn share one curve object. With these keys it gives
			// 0.75 at time 0.25 (three quarters of the peak) and -0.25 at time 1.
			team.curve = arc;
			team.next = i == 2 ? ambulance.transform : spots[i + 1];
			team.sound = bounce;
			// No clip is set here; the bounce clip is kept in team.sound.
			team.audioSource = Sound(spot, null);
			spot.AddComponent<AudioRegister>();
			spots[i] = spot.transform;
		}

		// The wheel starts under spot 1, just below the spots.
		var wheel = Make("Wheel", spotX[0], -0.7f, null);
		Draw(wheel);
		wheel.AddComponent<WheelMover>().targets = spots;
		for(int i = 0; i < 3; i++)
		{
			wheelButtons[i] = Make("WheelButton" + (i + 1), spotX[i], -1.8f, null);
			Draw(wheelButtons[i]);
			Box(wheelButtons[i], 2.5f, 1.2f);
			wheelButtons[i].AddComponent<WheelButton>().target = spots[i];
		}

		var person = Make("Person", 0, 0, null);
		Draw(person);
		var personScript = person.AddComponent<Person>();
		personScript.model = Make("Model", 0, 0, person.transform).transform;
		person.AddComponent<Rigidbody>();
		Box(person, 0.6f, 0.6f);
		// The person built here serves as the template for "Prefab/Person". Spawned copies appear
		// as "Person(Clone)".
		Resources.Add("Prefab/Person", person);

		// The respawn point is 30% of the way from the building at x = -7 to spot 1: -7 + 0.3 ×
		// (-3.5 + 7) = -5.95.
		var respawn = Make("Respawn", -7 + 0.3f * (spotX[0] + 7), 4, null).AddComponent<Respawn>();
		respawn.person = person;
		respawn.curve = arc;
		respawn.bottom = Make("BuildingFoot", -7, 0, null).transform;
		respawn.next = spots[0];
		respawn.saftyZone = ambulance.transform;

		var ground = Make("Ground", 0, -1.5f, null);
		ground.AddComponent<DeadZone>().mainGame = mainGame;
		// This trigger is 40 wide and spans y = -2 to -1, so a person who misses every spot meets
		// it on the way down.
		Box(ground, 40, 1).isTrigger = true;

		mainGame.respawn = respawn;
		mainGame.rescueTeam = spots;
		mainGame.wheel = wheel;
		mainGame.Button = wheelButtons;
		mainGame.gameBgm = new AudioClip { name = "game" };
		mainGame.counterText = Text("CounterText", 0, 4, null, "");
		mainGame.scoreText = Text("ScoreText", 0, 6.5f, null, "0");
		mainGame.touchText = new GameObject[3];
		for(int i = 0; i < 3; i++)
		{
			mainGame.touchText[i] = Make("TouchHint" + (i + 1), spotX[i], 1.5f, null);
			Draw(mainGame.touchText[i]);
			mainGame.touchText[i].AddComponent<AutoHide>().hideSecond = 3;
			// The hints are built hidden, so Show leaves them out until the game turns them on.
			mainGame.touchText[i].SetActive(false);
		}

		var introObject = Make("Intro", 0, 0, null);
		var intro = introObject.AddComponent<Intro>();
		intro.carMover = mover;
		// This reads the clip that Sound gave to bgm above. Moving this line before that
		// assignment would fail.
		intro.bgm = audioManager.bgm.clip;
		intro.title = Draw(Make("Title", 0, 5.5f, introObject.transform)).gameObject;
		intro.startButton = Scaled(Make("StartButton", -3, 3, introObject.transform)).AddComponent<StartButton>().gameObject;
		var hardStart = Scaled(Make("HardStartButton", 0, 3, introObject.transform)).AddComponent<StartButton>();
		hardStart.isHard = true;
		intro.hardStartButton = hardStart.gameObject;
		intro.turotilButton = Scaled(Make("TutorialButton", 3, 3, introObject.transform)).AddComponent<TutorialButton>().gameObject;
		var login = Make("GooglePlayLoginButton", -6.5f, 6.8f, introObject.transform);
		Box(Draw(login).gameObject, 1.2f, 0.8f);
		intro.googlePlayLoginButton = login.AddComponent<GooglePlayLoginButton>().gameObject;
		intro.googlePlayLogoutButton = Draw(Make("GooglePlayLogoutButton", -5, 6.8f, introObject.transform)).gameObject;
		intro.hardText = Text("HardText", 0, 5, introObject.transform, "HARD").gameObject;
		var bgmButton = Scaled(Make("BgmButton", 5.5f, 0, introObject.transform)).AddComponent<BgmButton>();
		bgmButton.ban = Draw(Make("BgmBan", 0, 0, bgmButton.transform)).gameObject;
		bgmButton.gameObject.AddComponent<ScreenPosition>().YoffSet = -0.7f;
		var soundButton = Scaled(Make("SoundButton", 7.2f, 0, introObject.transform)).AddComponent<SoundButton>();
		soundButton.ban = Draw(Make("SoundBan", 0, 0, soundButton.transform)).gameObject;
		soundButton.gameObject.AddComponent<ScreenPosition>().YoffSet = -0.7f;
		// This line runs after both ScreenPosition components exist, so both get Top.
		bgmButton.GetComponent<ScreenPosition>().side = soundButton.GetComponent<ScreenPosition>().side = ScreenPosition.Side.Top;

		var gameOverObject = Make("GameOver", 0, 0, null);
		var gameOver = gameOverObject.AddComponent<GameOver>();
		gameOver.title = Draw(Make("GameOverTitle", 0, 5.5f, gameOverObject.transform)).gameObject;
		gameOver.score = Text("GameOverScore", 0, 4.5f, gameOverObject.transform, "");
		gameOver.highScore = Text("BestScore", 0, 3.8f, gameOverObject.transform, "");
		gameOver.newIcon = Draw(Make("NewBestIcon", 2, 4.5f, gameOverObject.transform)).gameObject;
		gameOver.menuButton = Scaled(Make("MainMenuButton", -3, 1.8f, gameOverObject.transform)).AddComponent<MainMenuButton>().gameObject;
		var retry = Scaled(Make("RetryButton", 0, 1.8f, gameOverObject.transform)).AddComponent<StartButton>();
		retry.isRetryButton = true;
		gameOver.retryButton = retry.gameObject;
		gameOver.rankingButton = Scaled(Make("RankingButton", 3, 1.8f, gameOverObject.transform)).AddComponent<RankingButton>().gameObject;
		var animation = Make("GameOverAnimation", 0, 0, gameOverObject.transform);
		animation.AddComponent<Animator>();
		gameOver.gameOverAni = animation.AddComponent<AnimationPlayer>();

		var tutorialObject = Make("Tutorial", 0, 0, null);
		var tutorial = tutorialObject.AddComponent<Tutorial>();
		tutorial.respawn = respawn;
		tutorial.rescueTeam = spots;
		tutorial.wheel = wheel;
		tutorial.button = wheelButtons;
		tutorial.touchButton = new GameObject[3];
		for(int i = 0; i < 3; i++)
			tutorial.touchButton[i] = Draw(Make("TutorialHint" + (i + 1), spotX[i], 2, tutorialObject.transform)).gameObject;
		tutorial.touchButton[0].AddComponent<TutotialTouch1Button>();
		tutorial.touchButton[1].AddComponent<TutotialTouch2Button>();
		tutorial.touchButton[2].AddComponent<TutotialTouch3Button>();
		tutorial.completeText = Text("TutorialComplete", 0, 4, tutorialObject.transform, "COMPLETE").gameObject;
		// The text stays hidden until the tutorial is finished.
		tutorial.completeText.SetActive(false);

		var dialog = Make("QuitDialog", 0, 0.5f, null);
		Draw(dialog);
		Text("Quit", 0, 0.8f, dialog.transform, "QUIT?").gameObject.AddComponent<Quit>();
		Box(Draw(Make("QuitYesButton", -1.5f, 0, dialog.transform)).gameObject, 2, 0.8f).gameObject.AddComponent<QuitYesButton>();
		Box(Draw(Make("QuitNoButton", 1.5f, 0, dialog.transform)).gameObject, 2, 0.8f).gameObject.AddComponent<QuitNoButton>();

		// Built without Make, so it keeps the default position. It serves only as a template.
		var interstitial = new GameObject("InterstitialAD");
		interstitial.AddComponent<Interstitial>();
		Resources.Add("Prefab/InterstitialAD", interstitial);

		// Made last: its Start enters the first scene, which needs the scenes registered.
		kernel.AddComponent<SceneManager>();
	}

	static GameObject Make(string name, float x, float y, Transform parent)
	{
		var obj = new GameObject(name);
		// The parent is set before the position, so x and y are relative to the parent. z is
		// always 0.
		obj.transform.parent = parent;
		obj.transform.localPosition = new Vector3(x, y, 0);
		return obj;
	}

	static Renderer Draw(GameObject obj)
	{
		return obj.AddComponent<Renderer>();
	}

	static BoxCollider Box(GameObject obj, float width, float height)
	{
		var box = obj.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		return box;
	}

	static AudioSource Sound(GameObject obj, string clip)
	{
		var source = obj.AddComponent<AudioSource>();
		// Nothing plays on its own. With a null clip, the source is left without one.
		source.playOnAwake = false;
		if(clip != null)
			source.clip = new AudioClip { name = clip };
		return source;
	}

	static tk2dTextMesh Text(string name, float x, float y, Transform parent, string text)
	{
		var mesh = Make(name, x, y, parent).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}

	// A menu button: drawn, hit by touches, and growing while it is held.
	static GameObject Scaled(GameObject obj)
	{
		Box(Draw(obj).gameObject, 2.4f, 1);
		// The growth goes from 0 to 0.2 with flat ends. It is 0.1 at time 0.5, and the full 0.2
		// gives the 1.2 scale of a held button.
		obj.AddComponent<ButtonScaler>().curve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 0.2f, 0, 0));
		return obj;
	}

	public static void Run(TextReader input)
	{
		string line;
		// Stops when a quit is requested or the input ends, whichever comes first.
		while(!Application.quitRequested && (line = input.ReadLine()) != null)
		{
			// Only spaces separate words, so repeated spaces are harmless but tabs are not split.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0 || words[0].StartsWith("#"))
				continue;
			switch(words[0])
			{
			case "wait":
				// A command missing its number throws rather than being skipped.
				Frames(Seconds(words[1]));
				break;
			case "tap":
				Touch(words[1], 0);
				break;
			case "hold":
				Touch(words[1], Seconds(words[2]));
				break;
			case "key":
				// The name must match a KeyCode exactly, or Enum.Parse throws. The key is down for
				// exactly one frame.
				Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
				Frames(1);
				Input.keys.Clear();
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
			}
		}
	}

	static int Seconds(string text)
	{
		// The invariant culture makes "0.5" parse the same in every locale. The result is rounded
		// to whole frames, so anything under half a frame waits no frames at all.
		return (int)Math.Round(float.Parse(text, CultureInfo.InvariantCulture) / Engine.FrameTime);
	}

	static void Frames(int count)
	{
		for(int i = 0; i < count && !Application.quitRequested; i++)
			Engine.Step();
	}

	// Finger 0 goes down on the middle of the object, rests there for the given frames, and lifts.
	static void Touch(string name, int frames)
	{
		// Names are matched exactly, and the first match in engine order wins when names repeat.
		var target = Engine.Objects.FirstOrDefault(obj => obj.name == name);
		if(target == null)
		{
			Console.WriteLine("no object named " + name);
			return;
		}
		// Aims at the object's own position, not at the centre of its collider.
		var point = Camera.main.WorldToScreenPoint(target.transform.position);
		Finger(point, TouchPhase.Began);
		// A tap takes two frames (Began, Ended). A hold adds one Stationary frame per counted
		// frame.
		for(int i = 0; i < frames; i++)
			Finger(point, TouchPhase.Stationary);
		Finger(point, TouchPhase.Ended);
	}

	static void Finger(Vector3 point, TouchPhase phase)
	{
		// Each phase gets one frame in which it is the only touch. The touch list is emptied
		// afterwards.
		Input.touches.Add(new Touch { fingerId = 0, position = new Vector2(point.x, point.y), phase = phase });
		Frames(1);
		Input.touches.Clear();
	}

	// Prints each shown object that draws: its text, its colour and its scale where these are set.
	static void Show()
	{
		foreach(var obj in Engine.Objects)
		{
			var text = obj.GetComponent<tk2dTextMesh>();
			var renderer = obj.renderer;
			// Text objects are listed even without a renderer. Inactive objects never are.
			if(!obj.activeInHierarchy || (text == null && (renderer == null || !renderer.enabled)))
				continue;
			var line = obj.name;
			if(text != null)
				line += " \"" + text.text + "\"";
			if(renderer != null && renderer.material != null)
				line += " colour " + renderer.material.color;
			var scale = obj.transform.localScale;
			// Scale is printed only when it differs from exactly 1 on some axis.
			if(scale.x != 1 || scale.y != 1 || scale.z != 1)
				line += " scale " + scale;
			Console.WriteLine(line);
		}
	}
}
