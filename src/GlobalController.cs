/*
 * Runs on the persistent object that GlobalManager creates. It survives scene loads, keeps the
 * screen following the device between the two landscape orientations, and performs the scene loads
 * that GlobalManager requests. Flurry sessions end when the app quits or pauses.
 */
using UnityEngine;

public class GlobalController : MonoBehaviour {
	public Scene  nextScene ;

	void Awake()
	{
		DontDestroyOnLoad(this);
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = true;
		iPhoneKeyboard.autorotateToLandscapeRight = true;
	}
	
	// Use this for initialization
	void Start () {
		UpdateOrientation();
		// Reactive is scheduled before the object is switched off, so the object comes back on
		// once the invoke fires after Start.
		Invoke("Reactive",0f) ;
		gameObject.active = false;
	}

	void Reactive()
	{
		gameObject.active = true;
	}
	
	// Update is called once per frame
	void Update () {
		UpdateOrientation();
	}
	
	private void UpdateOrientation()
	{
		if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
		if(Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
		{
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
	}
	
	public void LoadLevel(Scene scene, float delay)
	{
		nextScene = scene;
		// A zero or negative delay loads at once; otherwise the target is kept in nextScene until
		// the invoke fires.
		if(delay > 0)
		{
			Invoke("LoadNextScene",delay);
		}
		else
		{
			LoadNextScene();
		}
	}
	
	public void LoadNextScene()
	{
		switch(nextScene)
		{
			case Scene.None:
				break;
			case Scene.Title:
				Application.LoadLevel("Title");
				break;
			case Scene.Parent:
				Application.LoadLevel("Parent");
				break;
			case Scene.Garage:
			// Three garage entry points share one scene, so the difference between them is kept
			// only in GlobalManager.currentScene.
			case Scene.GarageNewCar:
			case Scene.GarageGameplay:
				Application.LoadLevel("Garage");
				break;
			case Scene.ModeSelection:
				Application.LoadLevel("ModeSelection");
				break;
			case Scene.LevelSelection:
				Application.LoadLevel("LevelSelection");
				break;
			case Scene.Gameplay:
				Application.LoadLevel("Gameplay");
				break;
			case Scene.LevelComplete:
				Application.LoadLevel("LevelComplete");
				break;
		}
		nextScene = Scene.None;
	}
	
	void OnApplicationQuit()
	{
		FlurryAndroid.onEndSession();
	}
	
	void OnApplicationPause() {
		FlurryAndroid.onEndSession();
	}
}
