using UnityEngine;

/// <summary>
/// Turns Unity's touches into events in screen pixels: begin0 and begin1 when finger 0 or 1 goes
/// down, move0 on each later frame that finger 0 stays down, and end0 when it lifts.
/// </summary>
public class InputSystem : MonoBehaviour
{
	public delegate void BeginListener(string type, int id, float x, float y);

	public delegate void Listener(string type, int id, float x, float y, float dx, float dy);

	public static InputSystem instance;

	public event BeginListener begin0;
	public event BeginListener begin1;
	public event Listener move0;
	public event Listener end0;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			float x = touch.position.x;
			float y = touch.position.y;
			if(touch.phase == TouchPhase.Began)
			{
				if(touch.fingerId == 0 && begin0 != null)
					begin0("begin", 0, x, y);
				else if(touch.fingerId == 1 && begin1 != null)
					begin1("begin", 1, x, y);
			}
			else if(touch.fingerId == 0)
			{
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					if(end0 != null)
						end0("end", 0, x, y, touch.deltaPosition.x, touch.deltaPosition.y);
				}
				else if(move0 != null)
					move0("move", 0, x, y, touch.deltaPosition.x, touch.deltaPosition.y);
			}
		}
	}
}
