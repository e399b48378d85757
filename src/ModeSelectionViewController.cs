using UnityEngine;

//The mode selection screen
public class ModeSelectionViewController : UIViewController {

	
	public GameObject backButton;
	
	/*modeButton stored the button collider instance 
	 * index 0 = jungle run button
	 * index 1 = maze escape button
	 * index 2 = aliens infestation button
	 * index 3 = pile up button
	 * index 4 = trace back button
	 * index 5 = word builder button
	 */
	public GameObject[] modeButton;
	
	/* lockButton stored the locked icons instance 
	 * index 0 = jungle run lock icon
	 * index 1 = maze escape lock icon
	 * index 2 = aliens infestation lock icon
	 * index 3 = pile up lock icon
	 * index 4 = trace back lock icon
	 * index 5 = word builder lock icon
	 */
	public GameObject[] lockButton;
	
	
	public GameObject preschoolButton;

	/// <summary>
	/// Index i of lockButton also indexes modeButton, so modeButton needs at least as many entries
	/// as lockButton.
	/// </summary>
	void Start () {
		
		//Play selection sound and Play the title bgm
		GlobalManager.Main.PlaySfx("Sfx/difficulty" + Random.Range (1, 4));
		GlobalManager.Main.PlayTitleBgm ();
		
		//Unlocked the level pass is unlocked in the current salected level (it is suppose to be = 0)
		for (int i = 0; i < lockButton.Length; i++)
		{
			if(GlobalManager.Main.IsLevelUnlock(i, 0))
			{
				//unlock the button and hide the lock icon if the level is unlock
				UIButton.enableButton(modeButton[i]);
				lockButton[i].active = false;
			}
			else
			{
				//lock the button and display the lock icon if the level is not unlock
				UIButton.disableButton(modeButton[i]);
				lockButton[i].active = true;
			}
		}
	}
	
	
	public override void Update () {
		base.Update();
	}
	
	/// <summary>
	/// Checks run in order back, preschool, then mode buttons, and only the first match acts.
	/// Preschool has no locked check, so it works even when every mode is locked.
	/// </summary>
	public override void OnTouchEnded (UITouch touch)
	{
		//Check the action for the back button
		if (UIKit.CheckPointInsideButton(touch.position, backButton))
		{
			SetInteractEnable(false);
			
			//Play button back sound and load the garage level
			GlobalManager.Main.PlaySfx("Sfx/button_back");
			GlobalManager.Main.LoadLevel(Scene.Garage, 0.5f);
		}
		//Check the action for the preschool mode (MUST BE BEFORE THE MAZE ESCAPE)
		else if (UIKit.CheckPointInsideButton(touch.position, preschoolButton))
		{
			//game mode parameter is [-1] for the preschool mode
			GlobalManager.Main.currentGameMode = -1;
			
			/* level index parameter is [0] for the preschool mode
			 * note: other mode level index are started by [1] instead of [0]
			 * the level parameter may be useless here since the preschool mode is automatic define the points
			*/ 
			GlobalManager.Main.currentLevel = 0;
			
			SetInteractEnable(false);
			
			//play button level and random start sound effect
			GlobalManager.Main.PlaySfx("Sfx/button_level");
			// Upper bound is excluded, so only goodluck1 or goodluck2 play.
			GlobalManager.Main.PlaySfx("Sfx/goodluck" + Random.Range (1, 3));
			
			//play the gameplay level (the main game)
			GlobalManager.Main.LoadLevel(Scene.Gameplay, 2.0f);
		}
		else
		{
			//loop though all the mode button, check if the button is pressed and it's unlocked
			for (int i = 0; i < modeButton.Length; i++ )
			{
				// Locked buttons ignore the touch. The break stops overlapping buttons from
				// starting a second load.
				if (UIKit.CheckPointInsideButton(touch.position, modeButton[i]) && UIButton.isEnableButton(modeButton[i]))
				{
					// The array position becomes the game mode, so reordering modeButton renumbers
					// the modes. -1 stays reserved for preschool.
					GlobalManager.Main.currentGameMode = i;
					SetInteractEnable(false);
					
					//Play button mode sound and load the level selection scene
					GlobalManager.Main.PlaySfx("Sfx/button_mode");
					GlobalManager.Main.LoadLevel(Scene.LevelSelection, 0.5f);
					break;
				}
			}
		}
	}
}
