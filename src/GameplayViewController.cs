/*
 * Runs the driving screen: each frame it reads steering from the arrow keys or device tilt, slides
 * and turns the car within fixed limits, spins the wheels, sways and tilts the cameras, and
 * rotates the scene to show forward travel while adding up curDistance. Dragging the transmission
 * lever changes fgeneralSpeed, and UpdateTransmission turns that speed into lever position and
 * engine pitch. The pause flag is set by ShowPauseMenu and cleared by HidePauseMenu; while it is
 * set, Update skips all movement and taps go to the pause menu. Start must record the default
 * positions before Update, because every clamp is measured from them.
 */
using UnityEngine;

public class GameplayViewController : UIViewController
{
   /// <summary>
   /// Scales sideways movement, wheel spin and scene rotation at once; dragging the lever keeps it
   /// between fgeneralSpeedMin and fgeneralSpeedMax (1 to 5).
   /// </summary>
   private float fgeneralSpeed = 3.0f;
   private float fgeneralSpeedMin = 1.0f;
   private float fgeneralSpeedMax = 5.0f;
   /// <summary>
   /// When false, steering is rebuilt from the car's current offset instead of input, and no skid
   /// sound plays.
   /// </summary>
   public bool bCanControl = true;
   private float fLastInputX = 0.0f;
   private float fLastSkidTime = 0.0f;
	
   private float horizontalMoveSpeed = 0.5f;
   /// <summary>
   /// Largest sideways offset from fDefaultPosX; it is also the divisor that turns an offset back
   /// into a steering value.
   /// </summary>
   private float maxHorizontalMoveDistance = 0.5f;
   public GameObject transmission;
   public GameObject handle;
   public GameObject moveObject;
   private float fDefaultPosX;
   public GameObject rotateObject;
   private float fDefaultRotateY;
   private float maxRotateAngle = 30.0f;
   /// <summary>
   /// Degrees of yaw per unit of steering: x = 1 gives 35, which the clamp then cuts to
   /// maxRotateAngle (30).
   /// </summary>
   private float fRotateSpeed = 35.0f;
   public GameObject frontLeftWheel;
   public GameObject frontRightWheel;
   public GameObject RearWheel;

   public Camera carCamera;
   public bool cameraFollowCar = true;
   private Vector3 fDefaultCameraPos;
   private float maxRotateCameraAngle = 30.0f;
   private float fDefaultCameraRotateZ;
   private float fRotateCameraSpeed = 10.0f;
   public GameObject tiltCamera;
   public bool tiltCameraEnable = true;
   public Camera storyCamera;
   private bool bStoryCamera = false;

   public Vector3 rotateSceneSpeed  = new Vector3(10.0f,0.0f,0.0f);
   public GameObject sceneObject;

   private bool bIsDragging = false;
   /// <summary>
   /// fingerId of the touch that grabbed the lever, so other fingers cannot change the speed during
   /// a drag.
   /// </summary>
   private int nFingerIndex = 0;

   public AudioSource carEngineAudioSource;
   public float curDistance = 0.0f;

   public GameObject pauseButton;
   public GameObject continueButton;
   public GameObject exitButton;
   public GameObject pauseMenuUp;
   public GameObject pauseMenuDown;
   public bool pause = false;

   public GameObject musicButton;
   public Texture2D musicOnTexture;
   public Texture2D musicOffTexture;
   private bool mute = false;
	
	void Start () 
   {
      // These defaults are the reference points for the position clamp, camera follow and target
      // angles in Update.
      fDefaultPosX = moveObject.transform.position.x;
      fDefaultRotateY = rotateObject.transform.localEulerAngles.y;
      fDefaultCameraPos = tiltCamera.transform.position;
      fDefaultCameraRotateZ = carCamera.transform.localEulerAngles.z;
      
      UpdateTransmission();
      
      GlobalManager.Main.LoadCarSkin();
      GlobalManager.Main.PlayGameplayBgm();

      //update tilt camera angle
      Vector3 euler = tiltCamera.transform.localEulerAngles;
      if(tiltCameraEnable)
      {
         euler.x = GetTiltCameraRotationX();
      }
      else
      {
         euler.x = 0.0f;
      }
      tiltCamera.transform.localEulerAngles = euler;
      
      // Snaps both menu panels off screen without animation and clears pause.
      HidePauseMenu(false);
	}
	
	public override void Update () 
   {
      base.Update();
      
      // Escape closes an open pause menu; otherwise it leaves for level selection with input
      // disabled.
      if(Input.GetKeyDown(KeyCode.Escape))
      {
         if(pause)
         {
            HidePauseMenu(true);
         }
         else
         {
            SetInteractEnable(false);
            GlobalManager.Main.PlaySfx("Sfx/button_back");
            GlobalManager.Main.LoadLevel(Scene.LevelSelection, 0f);
         }
      }
      if(Input.GetKeyDown(KeyCode.Menu))
      {
         if(pause)
         {
            HidePauseMenu(true);
         }
         else
         {
            ShowPauseMenu(true);
         }
      }
      
      // Returning here freezes the car, cameras, scene and distance while paused; the keys above
      // are still handled.
      if(pause)
      {
         return;
      }


      ///////MOVE////////
      float x = 0.0f;
      if(bCanControl)
      {
         if(Input.GetKey(KeyCode.LeftArrow))
         {
            x = -0.25f;
         }
         else if(Input.GetKey(KeyCode.RightArrow))
         {
            x = 0.25f;
         }
         else 
         {
            // With no arrow key held, tilt steers, using the negated acceleration.y (see the sign
            // flip below).
            x = Input.acceleration.y;
            
            Debug.Log("===============Screen.orientation===============");
            Debug.Log("==============="+Screen.orientation+"===============");
            
            x = -x;
         }
      }
      else
      {
         // Without control, steering follows the current offset: a car 0.25 right of default with
         // a limit of 0.5 gives x = 0.5, so the wheel and yaw match the position.
         x = (moveObject.transform.position.x - fDefaultPosX)/maxHorizontalMoveDistance;
      }
      
      // Tilt can exceed 1, so steering is clamped to [-1, 1].
      x = Mathf.Min(1,Mathf.Max(-1,x));
      
      if(bCanControl)
      {
         // A skid sound plays when steering jumps by 0.3 or more in one frame, at most once per
         // 0.8 s; integer Random.Range(1,3) picks suffix 1 or 2.
         if(Mathf.Abs(x-fLastInputX)>= 0.3f && Time.time-fLastSkidTime>0.8f)
         {
            GlobalManager.Main.PlaySfx("Sfx/bus_skid" + Random.Range(1,3) );
            fLastSkidTime = Time.time;
         }
      }
      
      fLastInputX = x;
      // Full steering turns the handle 90 degrees either way about z.
      handle.transform.localEulerAngles = Vector3.forward*x*90;
      
      // At x = 1 and speed 3 the car moves 1.5 units per second, then is clamped to fDefaultPosX ±
      // 0.5.
      moveObject.transform.Translate(Vector3.right*x*horizontalMoveSpeed*fgeneralSpeed*Time.deltaTime);
      Vector3 position = moveObject.transform.position;
      position.x = Mathf.Min(fDefaultPosX+maxHorizontalMoveDistance,Mathf.Max(fDefaultPosX-maxHorizontalMoveDistance,position.x));
      moveObject.transform.position = position;
      
      Vector3 euler = rotateObject.transform.localEulerAngles;
      euler.y = fDefaultRotateY + x*fRotateSpeed;
      // The clamp applies to the resulting angle itself, keeping it within [-30, 30].
      euler.y = Mathf.Min(maxRotateAngle, Mathf.Max(-maxRotateAngle, euler.y));
      rotateObject.transform.localEulerAngles = euler;
      
      // Wheels turn 100 × speed degrees per second, for example 300 at speed 3.
      Vector3 wheelRotate = Vector3.right*fgeneralSpeed*Time.deltaTime*100;
      frontLeftWheel.transform.Rotate(wheelRotate);
      frontRightWheel.transform.Rotate(wheelRotate);
      RearWheel.transform.Rotate(wheelRotate);
      
      
      //rotate camera
      euler = carCamera.transform.localEulerAngles;
      // The camera rolls against the steering: x = 0.5 targets default − 15 degrees.
      float targetZ = fDefaultCameraRotateZ+ -x*maxRotateCameraAngle;
      // localEulerAngles reports 0 to 360, so 350 becomes -10 and the difference to the target
      // takes the short way round.
      if(euler.z>180)//==(-180~180)
         euler.z = euler.z-360;
      // Each frame closes deltaTime × 10 of the remaining gap, so the camera eases toward the
      // target instead of snapping.
      carCamera.transform.Rotate(
         0,
         0, 
         (targetZ - euler.z)*Time.deltaTime*fRotateCameraSpeed
         );

      ///CAMERA////
      if(cameraFollowCar)
      {
         // The camera follows only the car's x; its height and depth stay where they are.
         position = tiltCamera.transform.position;
         position.x = moveObject.transform.position.x;
         tiltCamera.transform.position = position;
      }
      else
      {
         tiltCamera.transform.position = fDefaultCameraPos;
      }
      
      euler = tiltCamera.transform.localEulerAngles;
      if(tiltCameraEnable)
      {
         // Same easing as the roll above, but about x, toward an angle taken from the device's
         // tilt.
         float  targetCameraAngle = GetTiltCameraRotationX();
         if(euler.x>180)//==(-180~180)
            euler.x = euler.x-360;
         tiltCamera.transform.Rotate(
            (targetCameraAngle - euler.x)*Time.deltaTime*fRotateCameraSpeed,
            0,
            0
            );
      }
      else
      {
         euler.x = 0.0f;
         tiltCamera.transform.localEulerAngles = euler;
      }

      
      //////SPEED////////
      Vector3 horizontalSpeed = rotateSceneSpeed*fgeneralSpeed*Time.deltaTime;
      sceneObject.transform.Rotate(horizontalSpeed);
      // Only the x component of the scene rotation, in degrees, is added to the distance.
      curDistance += horizontalSpeed.x;
      
      // The engine runs at half volume while carCamera is disabled.
      if(carEngineAudioSource != null)
      {
         if(carCamera.enabled)
            carEngineAudioSource.volume = 0.5f;
         else
            carEngineAudioSource.volume = 0.25f;
      }

	}

   /// <summary>
   /// Clamps -acceleration.z to [0, 1], subtracts 0.5 and scales by -30, giving 15 to -15 degrees:
   /// z = 0 gives 15, z = -1 gives -15.
   /// </summary>
   private float GetTiltCameraRotationX()
   {
      return ((Mathf.Min(1.0f,Mathf.Max(0.0f,-Input.acceleration.z)))-0.5f)*(-30.0f);
   }
   
   private void UpdateTransmission()
   {
      // Maps speed onto 0..1, for example speed 3 gives (3−1)/(5−1) = 0.5.
      float percent = (fgeneralSpeed-fgeneralSpeedMin)/(fgeneralSpeedMax-fgeneralSpeedMin);
      Vector3 pos = transmission.transform.localPosition;
      // The lever moves 0.065 over the full speed range, and the pitch runs from 0.5 to 2.0.
      pos.y = - 49.90f + 0.065f*percent;
      transmission.transform.localPosition = pos;
      
      if(carEngineAudioSource != null)
      {
         carEngineAudioSource.pitch = 0.5f + percent*1.5f;
      }
   }
	
   /// <summary>
   /// Moves both panels to y = 0 over 1 s; pause is set at once, not when the animation ends.
   /// </summary>
   private void ShowPauseMenu(bool animated)
   {
      Vector3 pos0 = pauseMenuUp.transform.localPosition;
      pos0.y = 0;
      
      Vector3 pos1 = pauseMenuDown.transform.localPosition;
      pos1.y = 0;
      
      if(animated)
      {
         iTween.moveTo(
            pauseMenuUp,
            1,
            0,
            pos0,
            iTween.EasingType.easeOutCubic
            );
         iTween.moveTo(
            pauseMenuDown,
            1,
            0,
            pos1,
            iTween.EasingType.easeOutCubic
            );
      }
      else
      {
         pauseMenuUp.transform.localPosition = pos0;
         pauseMenuDown.transform.localPosition = pos1;
      }
      
      pause = true;
   }
	
	/// <summary>
	/// Sends the panels back to their off-screen heights (0.25 and -0.85) and clears pause at once.
	/// </summary>
	private void HidePauseMenu(bool animated)
   {
      Vector3 pos0 = pauseMenuUp.transform.localPosition;
      pos0.y = 0.25f;
      
      Vector3 pos1 = pauseMenuDown.transform.localPosition;
      pos1.y = -0.85f;

      if(animated)
      {
         iTween.moveTo(
            pauseMenuUp,
            1,
            0,
            pos0
            );
         iTween.moveTo(
            pauseMenuDown,
            1,
            0,
            pos1
            );
      }
      else
      {
         pauseMenuUp.transform.localPosition = pos0;
         pauseMenuDown.transform.localPosition = pos1;
      }
      
      pause = false;
   }

   public override void OnTouchBegan (UITouch touch)
   {
      // Touches start nothing while carCamera is disabled.
      if(!carCamera.enabled)
         return;
      
      //Transmission
      if(UIKit.CheckPointInsideButton(touch.position, transmission, 0.04f, 0.09f))
      {
         bIsDragging = true;
         nFingerIndex = touch.fingerId;
      }
   }
   
   public override void OnTouchMoved (UITouch touch)
   {
      if(!carCamera.enabled)
         return;
      
      if(bIsDragging && nFingerIndex == touch.fingerId)
      {
         // Dragging up by 5% of screen height raises the speed by 1; the result is then clamped
         // and applied to the lever and pitch.
         fgeneralSpeed += touch.deltaPosition.y/(Screen.height*0.05f);
         fgeneralSpeed = Mathf.Min(fgeneralSpeedMax,Mathf.Max(fgeneralSpeedMin,fgeneralSpeed));
         UpdateTransmission();
      }
   }
   
   public override void OnTouchEnded (UITouch touch)
   {
      // The touch that ends a drag is used up, so lifting from the lever never sets off a button
      // or the horn; this check comes before the camera check so a drag is always released.
      if(bIsDragging && nFingerIndex == touch.fingerId)
      {
         bIsDragging = false;
         return;
      }
      
      if(!carCamera.enabled)
         return;
      
      // Checks run in order: music, then pause, then the menu buttons only while paused, otherwise
      // the horn.
      if(UIKit.CheckPointInsideButton(touch.position, musicButton))
      {
         mute = !mute;
         if(mute)
         {
            GlobalManager.Main.SetBgmVolume(0.0f);
            musicButton.guiTexture.texture = musicOffTexture;
         }
         else
         {
            GlobalManager.Main.SetBgmVolume(1.0f);
            musicButton.guiTexture.texture = musicOnTexture;
         }
      }
      else if(UIKit.CheckPointInsideButton(touch.position, pauseButton))
      {
         if(pause)
         {
            HidePauseMenu(true);
         }
         else
         {
            ShowPauseMenu(true);
         }
      }
      else if(pause)
      {
         if(UIKit.CheckPointInsideButton(touch.position, continueButton))
         {
            HidePauseMenu(true);
         }
         else if(UIKit.CheckPointInsideButton(touch.position, exitButton))
         {
            GlobalManager.Main.LoadLevel(Scene.Title);
         }
      }
      else
      {
         // While not paused, a tap in the lower 75% of the screen sounds the horn; the top quarter
         // does nothing.
         if(touch.position.y/Screen.height < 0.75f)
         {
            GlobalManager.Main.PlaySfx("Sfx/horn");
         }
      }
   }
}
