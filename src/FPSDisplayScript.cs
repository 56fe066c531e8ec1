using UnityEngine;

public class FPSDisplayScript : MonoBehaviour
{
	private float timeA;
	public int fps;
	public int lastFPS;
	public GUIStyle textStyle;

	private void Start()
	{
		timeA = Time.time;
		// Survives scene loads, so the counter keeps running across levels.
		DontDestroyOnLoad(this);
	}

	private void Update()
	{
		// Counts frames within each second of game time, which goes on across level loads;
		// lastFPS holds the count of the previous second, plus one for the frame that closes it.
		if (Time.time - timeA <= 1f)
		{
			this.fps++;
		}
		else
		{
			this.lastFPS = this.fps + 1;
			this.timeA = Time.time;
			this.fps = 0;
		}
	}

	private void OnGUI()
	{
	}

}
