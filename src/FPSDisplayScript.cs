using UnityEngine;

public class FPSDisplayScript : MonoBehaviour
{
	private float timeA;
	public int fps;
	public int lastFPS;
	public GUIStyle textStyle;

	private void Start()
	{
		timeA = Time.timeSinceLevelLoad;
		// Survives scene loads, so the counter keeps running across levels.
		DontDestroyOnLoad(this);
	}

	private void Update()
	{
		// Counts frames within each second of level time; lastFPS holds the count of the previous
		// second, plus one for the frame that closes it.
		if (Time.timeSinceLevelLoad - timeA <= 1f)
		{
			this.fps++;
		}
		else
		{
			this.lastFPS = this.fps + 1;
			this.timeA = Time.timeSinceLevelLoad;
			this.fps = 0;
		}
	}

	private void OnGUI()
	{
	}

}
