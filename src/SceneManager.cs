/*
 * Switches between the intro, game, game-over and tutorial screens: it deactivates the current
 * one, looks up the next in Kernel's static fields, then activates it.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{	
	public Scene current;
	public IScene currentScene;
	
	public enum Scene
	{
		None,
		Intro,
		Game,
		GameOver,
		Tutorial
	}

	void Start ()
	{
		Kernel.sceneManager = this;
		ChangeScene(Scene.Intro);
	}
	
	public void ChangeScene(Scene nextScene)
	{
		// Asking for the screen that is already active logs an error and changes nothing.
		if(current == nextScene)
		{
			Debug.LogError("Scene Same : " + nextScene);
			return;
		}
		
		if(currentScene != null)
			currentScene.OnDeactive();
		
		
		current = nextScene;
		switch(nextScene)
		{
		case Scene.Intro :
			currentScene = Kernel.intro;
			break;
		case Scene.Game :
			currentScene = Kernel.mainGame;
			break;
		case Scene.GameOver :
			currentScene = Kernel.gameOver;
			break;
		case Scene.Tutorial :
			currentScene = Kernel.tutorial;
			break;
		}	
		currentScene.OnActive();
	}
	
	void Update () 
	{

	}
	
}
