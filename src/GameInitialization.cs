/*
 * Starts the ad, offer and analytics SDKs once at launch, enabling the paid-app action only on
 * Android, then moves straight to the Title scene.
 */
using UnityEngine;

public class GameInitialization : MonoBehaviour {

	// Use this for initialization
	void Start () {
		TapjoyController.init (CurrentPlatformSetting.tapjoyID);
		
		if (Application.platform == RuntimePlatform.Android) 
		{
			TapjoyController.enablePaidAppWithActionID("TAPJOY_PAID_APP_ACTION_ID");
		}

		AdMobAndroid.init ("ADMOB_PUBLISHER_ID");
		
		FlurryAndroid.onStartSession("FLURRY_API_KEY");
		
		GlobalManager.Main.LoadLevel(Scene.Title, 0.0f);
	}

}
