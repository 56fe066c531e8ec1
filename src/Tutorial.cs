/*
 * Walks the player through one rescue with a single spawned Person. OnActive clears ragdolls,
 * turns off auto spawning and spawns the target. Update pauses time and shows a touch prompt the
 * first time the target heads to a rescue team past curvePos 0.7. OnTouch hides the prompts and
 * resumes time. A positive score shows the complete text, and two seconds later the scene returns
 * to Intro.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tutorial : MonoBehaviour, IScene
{
	public Respawn respawn;
	public GameObject[] touchButton;
	public GameObject[] button;
	public Person target;
	public Transform[] rescueTeam;
	public GameObject wheel;
	private bool isStarted;
	public GameObject completeText;
	/// <summary>
	/// One flag per rescue team index, so each prompt appears at most once per activation.
	/// </summary>
	bool[] buttonUse = new bool[3];
	float completeTime;

	void Awake()
	{
		Kernel.tutorial = this;
		foreach(var g in touchButton)
		{
			g.SetActive(false);
		}
	}

	void Start()
	{

	}

	public void OnActive()
	{
		rescueTeam[0].gameObject.SetActive(true);
		rescueTeam[1].gameObject.SetActive(false);
		rescueTeam[2].gameObject.SetActive(false);
		wheel.SetActive(true);

		for(int i = 0; i < buttonUse.Length; i++)
		{
			buttonUse[i] = false;
		}

		for(int i = 0; i < button.Length; i++)
		{
			button[i].SetActive(true);
		}

		var removeList = new List<Person>();
		removeList.AddRange(MainGame.ragdollList.ToArray());
		foreach(Person p in removeList)
		{
			Destroy(p.gameObject);
		}

		respawn.enabled = true;
		// With auto spawning off, the Regen call below is the only spawn.
		respawn.autoRegen = false;
		MainGame.ragdollList.Clear();
		target = respawn.Regen();
		isStarted = true;
		Kernel.scoreManager.score = 0;

		completeText.SetActive(false);
	}

	public void OnDeactive()
	{
		respawn.enabled = false;
		isStarted = false;
		completeText.SetActive(false);
		for(int i = 0; i < button.Length; i++)
		{
			touchButton[i].SetActive(false);
		}		
	}

	void Update()
	{
		if(target == null && !isStarted)
		{
			return;
		}

		// The target's endT picks which team's prompt and button are used.
		if(target.endT == rescueTeam[2])
		{
			if(!buttonUse[2])
			{
				if(target.curvePos > 0.7f)
				{
					buttonUse[2] = true;
					// At timeScale 0 the target stops moving until OnTouch restores it.
					Time.timeScale = 0f;
					touchButton[2].SetActive(true);
					var b = button[2].GetComponent<WheelButton>();
					b.OnTouchEvent = OnTouch;
				}
			}
		}
		else if(target.endT == rescueTeam[1])
		{
			if(!buttonUse[1])
			{
				if(target.curvePos > 0.7f)
				{
					buttonUse[1] = true;
					Time.timeScale = 0f;
					touchButton[1].SetActive(true);
					var b = button[1].GetComponent<WheelButton>();
					b.OnTouchEvent = OnTouch;
				}
			}
		}
		else if(target.endT == rescueTeam[0])
		{
			if(!buttonUse[0])
			{
				if(target.curvePos > 0.7f)
				{
					buttonUse[0] = true;
					Time.timeScale = 0f;
					touchButton[0].SetActive(true);
					var b = button[0].GetComponent<WheelButton>();
					b.OnTouchEvent = OnTouch;
				}
			}
		}

		// The first scoring frame records completeTime. Later frames wait until 2 seconds have
		// passed before changing scene.
		if(Kernel.scoreManager.score > 0)
		{
			if(!completeText.activeSelf)
			{
				CompleteTutorial();
			}
			else if(Time.time - completeTime > 2f)
			{
				Kernel.sceneManager.ChangeScene(SceneManager.Scene.Intro);
			}
		}
	}

	void OnTouch()
	{
		for(int i = 0; i < button.Length; i++)
		{
			touchButton[i].SetActive(false);
			var b = button[i].GetComponent<WheelButton>();
			// Clearing the handler stops later touches from calling OnTouch again.
			b.OnTouchEvent = null;
			Time.timeScale = 1;
		}
	}

	void CompleteTutorial()
	{
		completeText.SetActive(true);
		completeTime = Time.time;
	}
}
