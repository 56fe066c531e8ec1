/*
 * Runs one play round from a countdown to game over. OnActive resets the score, the die count, the
 * buttons and any leftover ragdolls, and picks a spawn range by hardMode; Update then ticks a
 * 3-step countdown once per second and calls StartGame at zero. Score changes from the score
 * manager update the text and, every few points, narrow the respawn range through LevelUp. Setting
 * die above zero while isPlaying runs GameOver, which stops play and switches scene. The static
 * ragdollList is shared with Tutorial.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainGame : MonoBehaviour, IScene
{
	public Respawn respawn;
	public Transform[] rescueTeam;
	public GameObject wheel;
	public tk2dTextMesh counterText;
	public tk2dTextMesh scoreText;
	/// <summary>
	/// Backing field for die; writes go through the property so the game-over check runs.
	/// </summary>
	private int _die;
	public GameObject[] touchText;
	public AudioClip gameBgm;
	public int playCount;

	public delegate void AnimationBuildingStartEvent();

	public delegate void AnimationBuildingStopEvent();

	public AnimationBuildingStartEvent OnAnimationBuildingStart;
	public AnimationBuildingStopEvent OnAnimationBuildingStop;
	public GameObject[] Button;

	public bool hardMode;

	public bool isPlaying;
	public bool startPlay;
	private float counterStartTime;

	/// <summary>
	/// Seconds left in the countdown; Start sets it to 0 so Update does not count before OnActive.
	/// </summary>
	private int counter = 3;
	public Rect scoreRect = new Rect();
	public Rect dieRect = new Rect();

	public static List<Person> ragdollList = new List<Person>();

	public int die
	{
		get
		{
			return _die;
		}
		set
		{
			_die = value;
			// Every write runs the check, including the reset to 0 in OnActive, which cannot end
			// the game because 0 is not above 0.
			CheckGameOver();
		}
	}

	void Awake()
	{
		Kernel.mainGame = this;
		respawn.enabled = false;
		isPlaying = false;
	}

	void Start()
	{
		rescueTeam[0].gameObject.SetActive(false);
		rescueTeam[1].gameObject.SetActive(false);
		rescueTeam[2].gameObject.SetActive(false);
		// Rect is a struct, so dieRect is a copy of scoreRect with only y moved.
		dieRect = scoreRect;
		dieRect.y = 50;
		StopGame();
		wheel.SetActive(false);
		scoreText.gameObject.SetActive(false);
		counterText.gameObject.SetActive(false);
		counter = 0;
		Kernel.scoreManager.OnChangeScore += OnChangeScore;
	}

	public void OnActive()
	{
		playCount++;
		counter = 3;
		counterStartTime = Time.time;
		counterText.text = counter.ToString();
		counterText.ForceBuild();
		counterText.gameObject.SetActive(true);
		isPlaying = true;
		Kernel.scoreManager.score = 0;

		die = 0;
		wheel.SetActive(true);
		for(int i = 0; i < Button.Length; i++)
		{
			Button[i].SetActive(true);
		}

		foreach(GameObject t in touchText)
		{
			var auto = t.GetComponent<AutoHide>();
			auto.StartTimer();
		}

		var removeList = new List<Person>();
		// The loop runs over a copy rather than over ragdollList itself while its members are
		// destroyed.
		removeList.AddRange(ragdollList.ToArray());
		foreach(Person p in removeList)
		{
			Destroy(p.gameObject);
		}

		if(hardMode)
		{
			respawn.regenMin = 0.3f;
			respawn.regenMax = 2f;
			Kernel.skyControl.ChangeColor(SkyControl.SkyType.Hard);
		}
		else
		{
			respawn.regenMin = 2f;
			respawn.regenMax = 3.5f;
			Kernel.skyControl.ChangeColor(SkyControl.SkyType.Normal);
		}

		if(OnAnimationBuildingStop != null)
			OnAnimationBuildingStop();
	}

	public void OnDeactive()
	{
		if(OnAnimationBuildingStart != null)
			OnAnimationBuildingStart();
			
		counterText.gameObject.SetActive(false);
	}

	//메인게임이 시작되었음.
	void StartGame()
	{
		startPlay = true;

		respawn.autoRegen = true;
		ragdollList.Clear();

		respawn.turm = 1;
		respawn.enabled = true;

		scoreText.gameObject.SetActive(true);
		Kernel.audioManager.ChangeBGM(gameBgm);
	}

	//메인게임이 조금 있다가 시작될 것이고, 먼저 막아놓는다.
	public void StopGame()
	{
		respawn.enabled = false;
		isPlaying = false;

		for(int i = 0; i < Button.Length; i++)
		{
			Button[i].SetActive(false);
		}

		scoreText.gameObject.SetActive(false);
	}

	void Update()
	{
		// The countdown starts at 3 and drops once each time more than a second has passed, going
		// 3, 2, 1, 0; at 0 the text is hidden and play starts.
		if(counter > 0)
		{
			if(counterText.gameObject.activeSelf)
			{
				if(Time.time - counterStartTime > 1f)
				{
					counterStartTime = Time.time;
					counter--;
					counterText.text = counter.ToString();
					counterText.ForceBuild();
				}
				if(counter == 0)
				{
					counterText.gameObject.SetActive(false);
					StartGame();
				}
			}
			else
			{
				counterText.gameObject.SetActive(false);
			}
		}
		else
		{
			// In normal mode, once the score passes 5, the range is reset once per round to
			// 1.4–2.5. This overrides any earlier LevelUp decreases.
			if(!hardMode && Kernel.scoreManager.score > 5)
			{
				if(startPlay)
				{
					respawn.regenMin = 1.4f;
					respawn.regenMax = 2.5f;
					startPlay = false;
				}
			}
		}
	}

	void CheckGameOver()
	{
		if(isPlaying && die > 0)
		{
			GameOver();
		}
	}

	void GameOver()
	{
		StopGame();
		Kernel.sceneManager.ChangeScene(SceneManager.Scene.GameOver);

		// Play 1 loads a fresh InterstitialAD prefab and replaces any existing Interstitial; play
		// 2 calls Show, and so on alternately.
		if(playCount % 2 == 1)
		{
			var p = (GameObject) Resources.Load("Prefab/InterstitialAD");
			var obj = FindObjectOfType<Interstitial>();
			if(obj != null)
				Destroy(obj.gameObject);
			Instantiate(p);
		}
		else
		{
			Interstitial.Show();
		}
	}

	public void TouchRescue(Transform target)
	{
		foreach(var rescue in rescueTeam)
		{
			// Only the touched team stays active; the others are hidden.
			if(rescue == target)
			{
				rescue.gameObject.SetActive(true);
			}
			else
			{
				rescue.gameObject.SetActive(false);
			}
		}
	}

	void OnChangeScore(int changedScore)
	{
		scoreText.text = changedScore.ToString();
		scoreText.ForceBuild();

		if(hardMode)
		{
			// Hard mode levels up every 50 points and normal mode every 3.
			if(changedScore % 50 == 0)
			{
				LevelUp();
			}
		}
		else
		{
			if(changedScore % 3 == 0)
			{
				LevelUp();
			}
		}
	}

	void LevelUp()
	{
		// Each call lowers both bounds by 0.1 down to floors of 0.25 and 2. For example, normal
		// 2/3.5 becomes 1.9/3.4. Hard min 0.3 drops to 0.2 and is clamped to 0.25; hard max is
		// already 2, so it stays.
		if(respawn.regenMin > 0.25f)
		{
			respawn.regenMin -= 0.1f;
			if(respawn.regenMin < 0.25f)
			{
				respawn.regenMin = 0.25f;
			}
		}
		if(respawn.regenMax > 2f)
		{
			respawn.regenMax -= 0.1f;
			if(respawn.regenMax < 2f)
			{
				respawn.regenMax = 2f;
			}
		}
	}
}
