using UnityEngine;

//The Title Screen
public class TitleViewController : UIViewController
{

	public CarController carController;
	
	public GameObject frontLeftWheel;
	public GameObject frontRightWheel;
	public GameObject RearWheel;

	public Texture2D[] carSkin;

	public GameObject sceneObject;
	public GameObject startButton;
	public GameObject parentButton;
	
	public float generalSpeed = 3;
	public Vector3 rotateSceneSpeed = new Vector3(10.0f, 0.0f, 0.0f);
	
 
	void Start () {
		//Load the car skin texture
		GlobalManager.Main.LoadCarSkin();
	
		//play the bgm
		GlobalManager.Main.PlayTitleBgm();
		
		// Stops the device dimming the screen while the title animates.
		iPhoneSettings.screenCanDarken = false; 
	
		// The flag is set right after the first play, so later Start calls that see it set skip
		// the greeting.
		if (!GlobalManager.Main.bPlayedLaunchSfx) {
			GlobalManager.Main.PlaySfx("Sfx/time_to_learn");
			GlobalManager.Main.bPlayedLaunchSfx = true;
		}
	}
	
	public override void Update()
	{
		base.Update();
		
		//get the delta angle for the current frame
		var delta = Vector3.right*generalSpeed*Time.deltaTime*100;
		 
		//rotate the wheels of the car
	    this.frontLeftWheel.transform.Rotate(delta);
	    this.frontRightWheel.transform.Rotate(delta);
	    this.RearWheel.transform.Rotate(delta);
		
		//rotate the background texture
		sceneObject.transform.Rotate(rotateSceneSpeed * generalSpeed * Time.deltaTime);
		
	}
	
	public override void OnTouchEnded(UITouch touch)
	{
		//Check the action for the start button
		if (UIKit.CheckPointInsideButton(touch.position, startButton))
		{
			SetInteractEnable(false);
			
			//Play button play sound and load the garage screen
			GlobalManager.Main.PlaySfx("Sfx/button_play");
			GlobalManager.Main.LoadLevel(Scene.Garage, 0.5f);
		}
		
		//Check the action for the parent zone button
		else if (UIKit.CheckPointInsideButton(touch.position, parentButton))
		{
			SetInteractEnable(false);
			
			//Play button parent sound and load the parent viewer screen
			GlobalManager.Main.PlaySfx("Sfx/button_parents");
			GlobalManager.Main.LoadLevel(Scene.Parent, 0.5f);
		}
		else {
			//Play car jump animation and horn sound, the action will be initated if the user touch around the screen
			carController.PlayAnimation(CarAnimation.CAR_JUMP);
			GlobalManager.Main.PlaySfx("Sfx/horn");
		}
	}
}
