using UnityEngine;

/// <summary>
/// One touch of the frame as the view controllers see it: pixels, origin bottom left.
/// </summary>
public class UITouch
{
	public int fingerId;
	public Vector2 position;
	public Vector2 deltaPosition;
}
