/*
 * Slides an object from one screen side to another. Start places it at the start side and works
 * out the end point; Update then lerps between the two each frame. Once past the end, it pins the
 * object there, disables itself and raises OnMoveEnd once.
 */
using UnityEngine;
using System;

public class ScreenPositionMover : MonoBehaviour {
	
	public enum Side
	{
		Left,
		Right,
		Top,
		Bottom
	}
			
	public float startXoffSet;
	public float startYoffSet;
	public Side startSide;
	
	public float endXoffSet;
	public float endYoffSet;
	public Side endSide;
	
	public float speed = 5;

	private Vector3 startPosition;
	private Vector3 endPosition;
	
    /// <summary>
    /// Starts with an empty handler so it can be raised without a null check.
    /// </summary>
    public event EventHandler<System.EventArgs> OnMoveEnd = delegate { };

	
	void Start () 
	{
		transform.position = GetPosition(startSide, startXoffSet, startYoffSet);
		startPosition = transform.position;
		// Computed after the move, so the end point keeps the start point's coordinate on the
		// other axis.
		endPosition = GetPosition(endSide, endXoffSet, endYoffSet);
	}
	
	Vector3 GetPosition(Side side, float xOffset, float yOffset)
	{
		float x = 0;
		float y = 0;
		
		if(side == Side.Left) 		x = 0;
		else if(side == Side.Right) x = Screen.width;
		else if(side == Side.Top) 	y = Screen.height;
		else if(side == Side.Bottom) y = 0;
		
		Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0));
		
		if(side == Side.Left) 		
			pos.y = transform.position.y;
		else 		
		if(side == Side.Right) 
			pos.y = transform.position.y;
		else if(side == Side.Top) 	
			pos.x = transform.position.x;
		else if(side == Side.Bottom) 
			pos.x = transform.position.x;
		
		pos.x += xOffset;
		pos.y += yOffset;
		pos.z = transform.position.z;
		
		return pos;
	}
	
	float progress = 0;
	void Update () 
	{
		// With speed 5 the trip takes a fifth of a second, and it ends once progress passes 1.
		progress += Time.deltaTime * speed;
		transform.position = Vector3.Lerp(startPosition, endPosition, progress);
		
		if(progress > 1)
		{
			transform.position = endPosition;
			this.enabled = false;
			OnMoveEnd(this, EventArgs.Empty);		
		}
	}
}
