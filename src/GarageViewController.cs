/*
 * Builds a scrollable row of car skin thumbnails at Start, marks the current skin with the
 * highlight, puts locks on unavailable skins and keeps a car stage turning. Drags in the upper
 * area spin the stage and raise a rotate sound that fades out in Update; drags in the lower strip
 * scroll the row. On release, touches pick next, back or a thumbnail. GlobalManager.currentScene
 * decides the title, the voice, whether back is shown and where next leads.
 */
using UnityEngine;

public class GarageViewController : UIViewController
{
   /// <summary>
   /// Thumbnail images are named color_1 to color_13 to match this count.
   /// </summary>
   private const int nNumOfSkin = 13;
   private const int nButtonPerPage = 4;
   private const float fButtonDistance = 0.23f;
   /// <summary>
   /// Leftmost scroll offset, where the last page of thumbnails is shown; both the drag clamp and
   /// the initial scroll use it.
   /// </summary>
   private const float fMinScrollX = -2.07f;
   
   public GameObject nextButton;
   public GameObject backButton;
   public GameObject highlight;
   public GameObject scrollView;
   private GameObject[] thumbnailButton;
   private GameObject[] lockImage;
   
   public GUITexture title;
   public Texture2D garageTexture;
   public Texture2D newCarTexture;
   
   private Vector2       touchBeganPosition;
   
   public GameObject carStage;
   
   /// <summary>
   /// Cycles through 0..3 in PlayChooseCarVoice; Random.Range(0,2) starts it at 0 or 1.
   /// </summary>
   private int nVoiceIndex = 0;
   public CarController pCarController;
   public AudioSource rotateSfx;
   
	void Start ()
   {
      nVoiceIndex = Random.Range(0,2);
      
      //Title
      if(GlobalManager.Main.currentScene == Scene.GarageNewCar)
      {
         title.texture = newCarTexture;
         GlobalManager.Main.PlaySfx("Sfx/try_new_car");
      }
      else
      {
         title.texture = garageTexture;
         GlobalManager.Main.PlaySfx("Sfx/which_car");
      }
      //Back Button
      if(GlobalManager.Main.currentScene == Scene.GarageNewCar
         || GlobalManager.Main.currentScene == Scene.GarageGameplay)
      {
         // Back is hidden when the garage is reached from the game flow; OnTouchEnded checks
         // active before acting.
         backButton.active = false;
      }
      
      highlight.active = false;
      
      int nCurrentSkinIndex = GlobalManager.Main.GetCurrentCarSkin();
      
      GlobalManager.Main.LoadCarSkin();
      
      thumbnailButton = new GameObject[nNumOfSkin];
      lockImage = new GameObject[nNumOfSkin];
      for( int i=0; i<thumbnailButton.Length; i++ )
      {
         thumbnailButton[i] = UIKit.CreateUIButton("Images/Interfaces/Garage/color_"+(i+1));
         thumbnailButton[i].transform.parent = scrollView.transform;
         // Thumbnails are spaced 0.23 apart from 0.155, one unit beyond the scroll view in z; lock
         // icons go two units beyond.
         thumbnailButton[i].transform.localPosition = new Vector3(0.155f+i*fButtonDistance, 0.13f, thumbnailButton[i].transform.parent.localPosition.z+1.0f);
         thumbnailButton[i].transform.localScale = new Vector3(0.25f,0.375f,1.0f);
         UIButton.setButtonBorder(thumbnailButton[i], 0.023f, 0.023f, 0.065f, 0.065f);
         if(thumbnailButton[i].guiTexture != null)
         {
            thumbnailButton[i].guiTexture.texture = GlobalManager.Main.GetCarSkinThumbnail(i);
            if(i == nCurrentSkinIndex)
            {
               highlight.transform.parent = thumbnailButton[i].transform;
               highlight.transform.localPosition = Vector3.zero;
               highlight.active = true;
               
               //scroll the view
               Vector3 localPos = scrollView.transform.localPosition;
               // Scrolls so the current skin is on screen: 13 skins with 4 per page leave 9 steps
               // to -2.07, so skin 3 gives 3 × (-2.07/9) = -0.69, and skins 9 and above stop at
               // -2.07.
               localPos.x = Mathf.Min(i,thumbnailButton.Length-nButtonPerPage)*(fMinScrollX/(thumbnailButton.Length-nButtonPerPage));
               scrollView.transform.localPosition = localPos;
            }
         }
         if(!GlobalManager.Main.IsSkinUnlock(i))
         {
            lockImage[i] = UIKit.CreateGUITextureObject("Images/Interfaces/Common/icon_lock");
            lockImage[i].transform.parent = scrollView.transform;
            lockImage[i].transform.localPosition = new Vector3(0.155f+i*fButtonDistance, 0.13f, thumbnailButton[i].transform.parent.localPosition.z+2.0f);
            lockImage[i].transform.localScale = new Vector3(0.0625f,0.0833f,1.0f);
            
            // A locked skin's button is disabled, so the selection loop skips it.
            UIButton.disableButton(thumbnailButton[i]);
         }
         else
         {
            UIButton.enableButton(thumbnailButton[i]);
         }
      }
      
      rotateSfx.volume = 0.0f;
      
      GlobalManager.Main.PlayTitleBgm();
	}
   
	public override void Update ()
   {
      base.Update();
      // Volume falls 10 per second, so the sound dies within 0.1 s after dragging stops.
      rotateSfx.volume = Mathf.Max(0,rotateSfx.volume - Time.deltaTime*10 );
      
      carStage.transform.Rotate(Vector3.up*Time.deltaTime*5.0f);
   }
   
   public override void OnTouchBegan (UITouch touch)
   {
      touchBeganPosition = touch.position;
   }
   
   public override void OnTouchMoved (UITouch touch)
   {
      // Above 28% of screen height a drag spins the stage; below it scrolls the thumbnails.
      if(touch.position.y/Screen.height > 0.28f)
      {
         carStage.transform.Rotate(Vector3.up * (-touch.deltaPosition.x)*0.7f);
         rotateSfx.volume = 1.0f;
      }
      else
      {
         Vector3 localPos = scrollView.transform.localPosition;
         // Horizontal drag is measured in screen heights and clamped between -2.07 and 0.
         localPos.x = Mathf.Min(0.0f,Mathf.Max(fMinScrollX,localPos.x + touch.deltaPosition.x/Screen.height));
         scrollView.transform.localPosition = localPos;
      }
   }
   
   public override void OnTouchEnded (UITouch touch)
   {
      if(UIKit.CheckPointInsideButton(touch.position, nextButton))
      {
         SetInteractEnable(false);
         
         GlobalManager.Main.PlaySfx("Sfx/button_selectbus");
         
         // The delay lets the jump animation and sound play before the scene changes.
         float fDelay = 3.5f;
         if(GlobalManager.Main.currentScene == Scene.GarageNewCar
            || GlobalManager.Main.currentScene == Scene.GarageGameplay)
         {
            GlobalManager.Main.LoadLevel(Scene.LevelComplete, fDelay);
         }
         else
         {
            GlobalManager.Main.LoadLevel(Scene.ModeSelection, fDelay);
         }
         
         pCarController.PlayAnimation(CarAnimation.CAR_JUMP);
         
         UIButton.setButtonDisableEffect(nextButton, false);
         UIButton.setButtonHighlightEffect(nextButton, false);
         UIButton.setButtonDisableEffect(backButton, false);
         UIButton.disableButton(backButton);
         // Only enabled thumbnails are disabled, and without the dimmed look, so locked ones keep
         // their appearance.
         for( int i=0; i<thumbnailButton.Length; i++ )
         {
            if(!UIButton.isEnableButton(thumbnailButton[i]))
               continue;
            UIButton.setButtonDisableEffect(thumbnailButton[i], false);
            UIButton.disableButton(thumbnailButton[i]);
         }
      }
      else if(UIKit.CheckPointInsideButton(touch.position, backButton))
      {
         if(backButton.active)
         {
            SetInteractEnable(false);
            
            GlobalManager.Main.PlaySfx("Sfx/button_back");
            GlobalManager.Main.LoadLevel(Scene.Title,0.5f);
         }
      }
      else if(Mathf.Abs(touchBeganPosition.x - touch.position.x) < 20.0f)
      {
         for( int i=0; i<thumbnailButton.Length; i++ )
         {
            if(!UIButton.isEnableButton(thumbnailButton[i]))
               continue;
            
            if(UIKit.CheckPointInsideButton(touch.position, thumbnailButton[i]))
            {
               // Tapping the skin already chosen does nothing.
               if(i != GlobalManager.Main.GetCurrentCarSkin())
               {
                  GlobalManager.Main.SetCarSkin(i);
                  highlight.transform.parent = thumbnailButton[i].transform;
                  highlight.transform.localPosition = Vector3.zero;
                  
                  PlayChooseCarVoice();
               }
               
               break;
            }
         }
      }
   }
   
   private void PlayChooseCarVoice()
   {
      // Increments before playing, so a start of 1 plays bus_select3, then 4, 1, 2.
      nVoiceIndex++;
      if(nVoiceIndex>3)
      {
         nVoiceIndex = 0;
      }
      GlobalManager.Main.PlaySfx("Sfx/bus_select"+(nVoiceIndex+1) );
   }
}
