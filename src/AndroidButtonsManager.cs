/*
 * Turns the Android Escape and Menu keys into scene navigation through GlobalManager.Main, and on
 * the title scene toggles a quit prompt instead of leaving the scene. The prompt's state lives in
 * _userState. ShowBackOptions sets RETURNCLICKED, shows _ShowWhenBack and hides _HideWhenBack.
 * HideBackOptions sets NORMAL and reverses that, with the re-show delayed half a second. Touch
 * handling follows one finger from press to release; on release it checks the confirm and return
 * buttons while the prompt is up, and the info button in any state.
 */
using UnityEngine;

public class AndroidButtonsManager : UIViewController {
	public enum USERSTATE{
		NORMAL,
		RETURNCLICKED,
		MENUCLICKED,
	}
	
	/// <summary>
	/// Each array holds objects that ShowHideGameObjects toggles as a group; it skips null slots,
	/// so the default single null slot is simply passed over.
	/// </summary>
	public GameObject []  		_ShowWhenBack = new GameObject[1];
	public GameObject []  		_HideWhenBack = new GameObject[1];
	public GameObject []  		_ShowWhenMenu = new GameObject[1];
	public GameObject []  		_HideWhenMenu = new GameObject[1];

	public GameObject	_infoBtn		; 
	public GameObject 	_ReturnFromBack	; 
	public GameObject	_ConfirmBack	; 
	
	
	
	
	private USERSTATE 		_userState 	;
	
	/// <summary>
	/// The touch being followed. Only its own end event is handled, and it is cleared afterwards so
	/// the next touch can be captured.
	/// </summary>
	private UITouch 	currentTouch	= null;
	
	private bool		_BackMenuOn;

	// Use this for initialization
	void Start () {
		// Every scene starts in the NORMAL state with the prompt hidden and the back-hidden
		// objects scheduled to reappear.
		HideBackOptions(); 
	}
	
	public override void Update()
	{
		base.Update () ;
		
		// For android
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			AndroidBack();
		}
		
		// For android
		if(Input.GetKeyDown(KeyCode.Menu))
		{
			AndroidMenu();
		}
	}
	
	
	public override void OnTouchBegan (UITouch touch)
	{
		// Other fingers that go down while one is already tracked are ignored.
		if (currentTouch == null)
		{
			currentTouch = touch;
		}
	}
	
	public override void OnTouchEnded (UITouch touch)
	{
		
		Debug.Log ( "OnTouchEnded");

		if (currentTouch != null && currentTouch.fingerId == touch.fingerId)
		{
			
			// Confirm quits the app and return closes the prompt; both are checked only while the
			// prompt is open.
			if(_ConfirmBack!= null && _userState == USERSTATE.RETURNCLICKED )
			{
				if (UIKit.CheckPointInsideButton(touch.position, _ConfirmBack)) 
				{
					Application.Quit() ;
				}
				else if (UIKit.CheckPointInsideButton(touch.position, _ReturnFromBack)) 
				{
					HideBackOptions() ;
				}
			}
			
			
			
			// for info button
			if (UIKit.CheckPointInsideButton(touch.position, _infoBtn)) {
				Debug.Log ( "_infoBtn");
				Application.OpenURL("http://support.example/inapps/android/support/index.php?i={%22deviceId%22:%22" +
				                    string.Concat(iPhoneSettings.uniqueIdentifier , "%22}"));
			}
			
			
			
			currentTouch = null;
		}		
	}
	
	
   
    
    private void HideGameObjectsWhenBack()
    {
		// A show still pending from a quick close and reopen would bring them back under the prompt.
		CancelInvoke("postponeShowHideObjs");
		ShowHideGameObjects (_HideWhenBack, false);
	}
	
	private void ShowGameObjectsWhenReturnFromBack()
    {
		Invoke ("postponeShowHideObjs", 0.5f);
	}

	private void postponeShowHideObjs()
	{
		ShowHideGameObjects(_HideWhenBack,true) ;
	}

    private void HideBackOptions()
    {
		_userState = USERSTATE.NORMAL;
		
		ShowHideGameObjects(_ShowWhenBack,false) ;
		ShowGameObjectsWhenReturnFromBack () ;
	}
    
    private void ShowBackOptions()
    {
		_userState = USERSTATE.RETURNCLICKED;

		ShowHideGameObjects(_ShowWhenBack,true) ;
		HideGameObjectsWhenBack () ;
    }
    
    private void ShowHideGameObjects(GameObject [] objArray, bool show)
    {
		for(int i = 0; i < objArray.Length; i++)
		{
			if(objArray[i] != null)
			{
				objArray[i].SetActiveRecursively(show);
			}
		}
	}
    
    /// <summary>
    /// Escape steps back one scene, first disabling interaction and playing the back sound. On
    /// Title it opens or closes the quit prompt instead, and scenes not listed do nothing.
    /// </summary>
    private void AndroidBack()
    {
		switch(GlobalManager.Main.currentScene.ToString())
		{
			case "Title":
				if(_userState == USERSTATE.NORMAL)
				{
					ShowBackOptions() ;
				}
				else if(_userState == USERSTATE.RETURNCLICKED)
				{
					HideBackOptions() ;
				}
				break;
			case "Parent":
				SetInteractEnable(false);
				GlobalManager.Main.PlaySfx("Sfx/button_back");
				GlobalManager.Main.LoadLevel(Scene.Title ,0f);
				break;
			case "Garage":
				SetInteractEnable(false);
				GlobalManager.Main.PlaySfx("Sfx/button_back");
				GlobalManager.Main.LoadLevel(Scene.Title ,0f);
				break;
				
			case "ModeSelection":
				SetInteractEnable(false);
				GlobalManager.Main.PlaySfx("Sfx/button_back");
				GlobalManager.Main.LoadLevel(Scene.Garage ,0f);
				break;
			case "LevelSelection":
				SetInteractEnable(false);
				GlobalManager.Main.PlaySfx("Sfx/button_back");
				GlobalManager.Main.LoadLevel(Scene.ModeSelection ,0f);
				break;
			case "Gameplay":
				SetInteractEnable(false);
				GlobalManager.Main.PlaySfx("Sfx/button_back");
				GlobalManager.Main.LoadLevel(Scene.LevelSelection ,0f);
				break;
			case "LevelComplete":
				SetInteractEnable(false);
				GlobalManager.Main.PlaySfx("Sfx/button_back");
				GlobalManager.Main.LoadLevel(Scene.Title ,0f);
				break;
			default:
				break;
		}
	}
    
    
    private void AndroidMenu()
    {
		Debug.Log( "=========>GlobalManager.currentScene: " + GlobalManager.Main.currentScene);

		switch(GlobalManager.Main.currentScene.ToString() )
		{
			case "Title":
				SetInteractEnable(false);
				GlobalManager.Main.PlaySfx("Sfx/button_parents");
				GlobalManager.Main.LoadLevel(Scene.Parent ,0f);
				break;
			case "Parent":
				SetInteractEnable(false);
				GlobalManager.Main.PlaySfx("Sfx/button_back");
				GlobalManager.Main.LoadLevel(Scene.Title ,0f);
				break;
			case "Gameplay":
				break;
			default:
				break;
		}
	}

}
