/*
 * Grows a button while a finger moves on it and shrinks it back otherwise. It walks a position
 * along curve between 0 and 1 at speed per second and adds the curve value to the starting x and y
 * scale.
 */
using UnityEngine;

public class ButtonScaler : Button
{
    public AnimationCurve curve;

    enum State
    {
        None,
        Touching,
    }

    State state;
    Vector3 startScale;
    Vector3 endScale;
    float curvePos;

    public float speed = 2;
	public override void Init()
	{
		startScale = transform.localScale;
		state = State.None;
		float val = curve.Evaluate(1);
		endScale = startScale;
		endScale.x += val; 
		endScale.y += val; 
	}

	void Update () 
    {
		if(state == State.Touching)
		{
			if(1 > curvePos)
			{
				// With speed 2, a full grow or shrink takes half a second, and the clamp keeps the
				// curve input inside 0 to 1.
				curvePos += Time.deltaTime * speed;
				if(curvePos > 1)
					curvePos = 1;
			
				float val = curve.Evaluate(curvePos);
				Vector3 scale = new Vector3();
				scale.x = startScale.x + val;
				scale.y = startScale.y + val;
				scale.z = transform.localScale.z;
				transform.localScale = scale;
			}
		}
		else
		{
			if(0 < curvePos)
			{
				curvePos -= Time.deltaTime * speed;
				if(curvePos < 0)
					curvePos = 0;
				
				float val = curve.Evaluate(curvePos);
				Vector3 scale = new Vector3();
				scale.x = startScale.x + val;
				scale.y = startScale.y + val;
				scale.z = transform.localScale.z;
				transform.localScale = scale;
			}
		}
		
		// Cleared every frame, so growth continues only while OnTouchMove arrives each frame; once
		// those calls stop, the button shrinks.
		state = State.None;
	}
	
	public override void OnTouch()
	{
		state = State.None;
	}
	
	public override void OnTouchMove()
	{
		state = State.Touching;
	}
	
	public override void OnTouchEnd()
	{
		state = State.None;
	}
}
