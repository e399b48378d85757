/*
 * Shows the grade and whether a new skin was unlocked, and plays a voice for the result. When
 * arriving from gameplay it also saves the grade if it beats the stored score. Play moves to the
 * next level or back to mode selection, replay reloads the level, and garage opens the garage,
 * choosing the new skin first if one was unlocked.
 */
using UnityEngine;

public class LevelCompleteViewController : UIViewController
{
   public GUITexture gradeImageView;
   public Texture2D[] gradeTexture;
   
   public GameObject playButton;
   public GameObject replayButton;
   public GameObject garageButton;
   public GameObject newCarUnlockImageView;
   
   private bool bNewCarUnlock = false;
   private int nNewCarSkin;
   
   void Start()
   {
      // nGrade indexes gradeTexture directly, so the array needs an entry for every grade.
      gradeImageView.texture = gradeTexture[GlobalManager.Main.nGrade];
      
      GlobalManager.Main.PlayTitleBgm();
      
      //check is this level unlock new skin
      nNewCarSkin = GlobalManager.Main.GetNewUnlockSkin( GlobalManager.Main.currentGameMode, 
         GlobalManager.Main.currentLevel );
      // Only skin indexes above 0 count as an unlock; 0 is treated as none.
      if(nNewCarSkin > 0)
      {
         bNewCarUnlock = true;
      }
      newCarUnlockImageView.active = bNewCarUnlock;
      
      if(GlobalManager.Main.lastScene == Scene.Gameplay)
      {
         // Level 8 gets a closing voice that depends on the mode, and no grade voice or delayed
         // unlock voice.
         if(GlobalManager.Main.currentLevel == 8)
         {
            if(GlobalManager.Main.currentGameMode == 3)
            {
               GlobalManager.Main.PlaySfx("Sfx/waytogo");
            }
            else
            {
               GlobalManager.Main.PlaySfx("Sfx/congratulations");
            }
         }
         else
         {
            //complete level, voice for grade
            switch(GlobalManager.Main.nGrade)
            {
               // Grades 0 and 1 share the same voice.
               case 0:
               case 1:
                  GlobalManager.Main.PlaySfx("Sfx/not_bad");
               break;
               case 2:
                  GlobalManager.Main.PlaySfx("Sfx/good");
               break;
               case 3:
                  GlobalManager.Main.PlaySfx("Sfx/excellent");
               break;
            }
            
            if(bNewCarUnlock)
            {
               // Delayed 1.5 s so it follows the grade voice instead of overlapping it.
               Invoke("PlayUnlockCarSfx",1.5f);
            }
         }
         
         //save game data
         if(GlobalManager.Main.GetScore(GlobalManager.Main.currentGameMode, GlobalManager.Main.currentLevel) < GlobalManager.Main.nGrade)
         {
            GlobalManager.Main.SaveScore( GlobalManager.Main.currentGameMode, 
               GlobalManager.Main.currentLevel,
               GlobalManager.Main.nGrade
               );
         }
      }
   }
	
	public override void Update()
   {
      base.Update();
	}
   
   public override void OnTouchEnded (UITouch touch)
   {
      if(UIKit.CheckPointInsideButton(touch.position, playButton))
      {
         // When the next level is not available, play returns to mode selection instead.
         if(GlobalManager.Main.CanGoToNextLevel( GlobalManager.Main.currentGameMode, 
            GlobalManager.Main.currentLevel ))
         {
            //next level
            GlobalManager.Main.currentLevel += 1;
            
            SetInteractEnable(false);
            GlobalManager.Main.PlaySfx("Sfx/button_level");
            GlobalManager.Main.LoadLevel(Scene.Gameplay,0.5f);
         }
         else
         {
            //return
            SetInteractEnable(false);
            GlobalManager.Main.PlaySfx("Sfx/button_level");
            GlobalManager.Main.LoadLevel(Scene.ModeSelection,0.5f);
         }
      }
      else if(UIKit.CheckPointInsideButton(touch.position, replayButton))
      {
         SetInteractEnable(false);
         GlobalManager.Main.PlaySfx("Sfx/button_level");
         GlobalManager.Main.LoadLevel(Scene.Gameplay,0.5f);
      }
      else if(UIKit.CheckPointInsideButton(touch.position, garageButton))
      {
         SetInteractEnable(false);
         GlobalManager.Main.PlaySfx("Sfx/button_level");
         if(bNewCarUnlock)
         {
            // The new skin is set before loading, so the garage opens with it selected and
            // highlighted.
            GlobalManager.Main.SetCarSkin(nNewCarSkin);
            GlobalManager.Main.LoadLevel(Scene.GarageNewCar,0.5f);
         }
         else
         {
            GlobalManager.Main.LoadLevel(Scene.GarageGameplay,0.5f);
         }
      }
   }
   
   private void PlayUnlockCarSfx()
   {
      GlobalManager.Main.PlaySfx("Sfx/you_have_a_new_car");
   }

}
