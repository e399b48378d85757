using UnityEngine;

//The Parent Zone Menu
public class ParentViewController : UIViewController
{
	
	
	public GameObject backButton;
	public GameObject bpButton;
	public GameObject bfcButton1;
	public GameObject otherButton1;
	public GameObject otherButton2;
	public GameObject bfcButton2;
	public GameObject bfc2Button;
	public GameObject bfc2HDButton;
	
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	public override void Update ()
	{
		base.Update();
	}
	
	/// <summary>
	/// Buttons are tested in order and the first hit wins. Only the back button turns interaction
	/// off; the store buttons leave this screen active, so they can be tapped again.
	/// </summary>
	public override void OnTouchEnded(UITouch touch)
	{
		
		//Check the back button action
		if (UIKit.CheckPointInsideButton(touch.position, backButton))
		{
			SetInteractEnable(false);
			
			//Play the back sound and load the title screen
			GlobalManager.Main.PlaySfx("Sfx/button_back");
			GlobalManager.Main.LoadLevel(Scene.Title, 0.5f);
		}
		
		//Check the action for the bp button, if true, open the bp application link at app store
		else if (UIKit.CheckPointInsideButton(touch.position, bpButton))
		{
			Application.OpenURL("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=335136279&amp;mt=8");
		}
		
		//Check the action for the bfc button, if true, open the bfc application link at app store
		else if (UIKit.CheckPointInsideButton(touch.position, bfcButton1) || UIKit.CheckPointInsideButton(touch.position, bfcButton2))
		{
			Application.OpenURL("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=310152448&amp;mt=8");
		}
		
		//Check the action for the our app button, if true, open the our app link at app store
		else if (UIKit.CheckPointInsideButton(touch.position, otherButton1) || UIKit.CheckPointInsideButton(touch.position, otherButton2))
		{
			Application.OpenURL("http://search.itunes.apple.com/WebObjects/MZContentLink.woa/wa/link?path=dratero");
		}
		
		//Check the action for the bfc 2 for kids button, , if true, open the bfc application link at app store
		else if (UIKit.CheckPointInsideButton(touch.position, bfc2Button))
		{
			// bfc2Button and bfc2HDButton below open different pages.
			Application.OpenURL("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=343285680&amp;mt=8");
		}
		//Check the action for the bfc 2 hd for kids button, , if true, open the bfc application link at app store
		else if (UIKit.CheckPointInsideButton(touch.position, bfc2HDButton))
		{
			Application.OpenURL("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=364188006&amp;mt=8");
		}
	}
}
