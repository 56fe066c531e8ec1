/*
 * Snaps this object to a chosen screen side once at startup. Left and Right replace only x, Top
 * and Bottom replace only y, and Center keeps both of its own coordinates. The offsets are then
 * added, and z is kept.
 */
using UnityEngine;

public class ScreenPosition : MonoBehaviour {

	public float XoffSet;
	public float YoffSet;
	
	public enum Side
	{
		Left,
		Right,
		Top,
		Bottom,
		Center,
	}
	
	public Side side;
	
	void Start () 
	{
		float x = 0;
		float y = 0;
		
		if(side == Side.Left) 		x = 0;
		else if(side == Side.Right) x = Screen.width;
		else if(side == Side.Top) 	y = Screen.height;
		else if(side == Side.Bottom) y = 0;
		else if(side == Side.Center)
		{
			x = Screen.width/2f;
			y = Screen.height/2f;
		}
		
		// For example, Right on a 480-pixel-wide screen converts pixel (480, 0) to world space,
		// and only its x is used.
		Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0));

		if(side == Side.Left) 		
		{
			pos.y = transform.position.y;
		}
		else 		
		if(side == Side.Right) 
		{
			pos.y = transform.position.y;
		}
		else if(side == Side.Top) 	
		{
			pos.x = transform.position.x;
		}
		else if(side == Side.Bottom) 
		{
			pos.x = transform.position.x;
		}
		else if(side == Side.Center)
		{
			pos.x = transform.position.x;
			pos.y = transform.position.y;
		}
		
		pos.x += XoffSet;
		pos.y += YoffSet;
		pos.z = transform.position.z;
		transform.position = pos;
	}
	
	void Update () 
	{
	
	}
}
