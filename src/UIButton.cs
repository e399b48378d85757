/*
 * Keeps button state on a GameObject in a component that the static helpers fetch, or add on first
 * use, and colours the object's GUITexture from that state. Update scans the frame's touches and
 * recolours only when the held state flips. The colours are grey from GlobalManager when disabled,
 * white while a finger is held on the button, and the enabled colour otherwise. The border insets
 * are read by the hit test in UIKit.CheckPointInsideButton. isEnableButton never adds the
 * component, so an object without one counts as enabled.
 */
using UnityEngine;

/// <summary>
/// Button state on a GUITexture object, added when first needed: enabled or not, the border insets
/// for hit tests, the grey look of a disabled button and the white of a held one.
/// </summary>
public class UIButton : MonoBehaviour
{
	private bool bEnable = true;
	private bool bDisableEffect = true;
	private bool bHighlightEffect = true;
	private bool bHighlighted;
	
	public float borderLeft;
	public float borderRight;
	public float borderTop;
	public float borderBottom;
	
	private static UIButton GetButton(GameObject button)
	{
		UIButton uiButton = (UIButton)button.GetComponent("UIButton");
		if(uiButton == null)
		{
			uiButton = (UIButton)button.AddComponent("UIButton");
		}
		return uiButton;
	}
	
	public static void enableButton(GameObject button)
	{
		UIButton uiButton = GetButton(button);
		uiButton.bEnable = true;
		uiButton.UpdateColor();
	}
	
	public static void disableButton(GameObject button)
	{
		UIButton uiButton = GetButton(button);
		uiButton.bEnable = false;
		// Clearing the highlight here makes a later enableButton show the enabled colour rather
		// than a leftover white.
		uiButton.bHighlighted = false;
		uiButton.UpdateColor();
	}
	
	public static bool isEnableButton(GameObject button)
	{
		UIButton uiButton = (UIButton)button.GetComponent("UIButton");
		return uiButton == null || uiButton.bEnable;
	}
	
	public static void setButtonBorder(GameObject button, float left, float right, float top, float bottom)
	{
		UIButton uiButton = GetButton(button);
		uiButton.borderLeft = left;
		uiButton.borderRight = right;
		uiButton.borderTop = top;
		uiButton.borderBottom = bottom;
	}
	
	public static void setButtonDisableEffect(GameObject button, bool effect)
	{
		GetButton(button).bDisableEffect = effect;
	}
	
	public static void setButtonHighlightEffect(GameObject button, bool effect)
	{
		UIButton uiButton = GetButton(button);
		uiButton.bHighlightEffect = effect;
		if(!effect && uiButton.bHighlighted)
		{
			uiButton.bHighlighted = false;
			uiButton.UpdateColor();
		}
	}
	
	void Update()
	{
		bool bHeld = false;
		// The loop runs only while the button is enabled and the highlight effect is on; otherwise
		// bHeld stays false and any highlight is cleared below.
		for(int i = 0; i < Input.touchCount && bEnable && bHighlightEffect; i++)
		{
			Touch touch = Input.GetTouch(i);
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled
				&& UIKit.CheckPointInsideButton(touch.position, gameObject))
			{
				bHeld = true;
			}
		}
		if(bHeld != bHighlighted)
		{
			bHighlighted = bHeld;
			UpdateColor();
		}
	}
	
	private void UpdateColor()
	{
		if(guiTexture == null)
		{
			return;
		}
		if(!bEnable)
		{
			// With the disable effect off, a disabled button keeps whatever colour it last had.
			if(bDisableEffect)
			{
				guiTexture.color = GlobalManager.Main.disableColor;
			}
		}
		else
		{
			guiTexture.color = bHighlighted ? Color.white : GlobalManager.Main.enableColor;
		}
	}
}
