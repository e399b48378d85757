using UnityEngine;

/// <summary>
/// Base of the screens: Update hands each touch of the frame to OnTouchBegan, OnTouchMoved or
/// OnTouchEnded while interaction is on.
/// </summary>
public class UIViewController : MonoBehaviour
{
	private bool bInteractEnable = true;
	
	public virtual void Update()
	{
		if(!bInteractEnable)
		{
			return;
		}
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			UITouch uiTouch = new UITouch();
			uiTouch.fingerId = touch.fingerId;
			uiTouch.position = touch.position;
			uiTouch.deltaPosition = touch.deltaPosition;
			switch(touch.phase)
			{
				case TouchPhase.Began:
					OnTouchBegan(uiTouch);
					break;
				case TouchPhase.Moved:
					OnTouchMoved(uiTouch);
					break;
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					OnTouchEnded(uiTouch);
					break;
			}
		}
	}
	
	public void SetInteractEnable(bool enable)
	{
		bInteractEnable = enable;
	}
	
	public virtual void OnTouchBegan(UITouch touch)
	{
	}
	
	public virtual void OnTouchMoved(UITouch touch)
	{
	}
	
	public virtual void OnTouchEnded(UITouch touch)
	{
	}
}
