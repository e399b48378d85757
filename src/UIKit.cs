using UnityEngine;

/// <summary>
/// Hit tests against GUITexture buttons and the makers of GUITexture objects.
/// </summary>
public class UIKit
{
	public static bool CheckPointInsideButton(Vector2 point, GameObject button)
	{
		return CheckPointInsideButton(point, button, 0f, 0f);
	}
	
	/// <summary>
	/// The button's screen rect, shrunk by its UIButton border and grown by the margins; borders and
	/// margins are fractions of the screen.
	/// </summary>
	public static bool CheckPointInsideButton(Vector2 point, GameObject button, float marginX, float marginY)
	{
		if(button == null || button.guiTexture == null)
		{
			return false;
		}
		Rect rect = button.guiTexture.GetScreenRect();
		float left = -marginX, right = -marginX, top = -marginY, bottom = -marginY;
		UIButton uiButton = (UIButton)button.GetComponent("UIButton");
		if(uiButton != null)
		{
			left += uiButton.borderLeft;
			right += uiButton.borderRight;
			top += uiButton.borderTop;
			bottom += uiButton.borderBottom;
		}
		return point.x >= rect.x + left * Screen.width && point.x <= rect.x + rect.width - right * Screen.width
			&& point.y >= rect.y + bottom * Screen.height && point.y <= rect.y + rect.height - top * Screen.height;
	}
	
	public static GameObject CreateUIButton(string texturePath)
	{
		GameObject button = CreateGUITextureObject(texturePath);
		button.AddComponent("UIButton");
		return button;
	}
	
	public static GameObject CreateGUITextureObject(string texturePath)
	{
		GameObject textureObject = new GameObject(texturePath);
		GUITexture guiTexture = (GUITexture)textureObject.AddComponent("GUITexture");
		guiTexture.texture = (Texture2D)Resources.Load(texturePath);
		return textureObject;
	}
}
