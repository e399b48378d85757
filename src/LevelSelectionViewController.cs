/*
 * Fills in level selection for the current game mode: car previews tinted by unlock state, one
 * rating and lock per level button, and a title for the mode. Tapping an enabled level sets
 * currentLevel and loads gameplay after 2 s; back returns to mode selection.
 */
using UnityEngine;

public class LevelSelectionViewController : UIViewController
{
   public GameObject interfaceView;
   public GameObject backButton;
   public GameObject[] levelButton;
   public GameObject[] levelRating;
   public GameObject[] levelLock;
   
   public GUITexture title;
   public Texture2D[] titleTexture;
   public Texture2D[] ratingTexture;
   
   public Renderer[] carRenderer;
   
	void Start ()
   {
      // Up to three previews; car i shows the skin for level (i+1)×3−1, that is levels 2, 5 and 8.
      for(int i=0;i<carRenderer.Length && i<3; i++)
      {
         int nSkin = GlobalManager.Main.GetSkinIndex(GlobalManager.Main.currentGameMode, (i+1)*3-1);
         // A fresh material on the same shader; it keeps the original color only when the skin is
         // unlocked, and locked skins are drawn grey.
         Material material = new Material(carRenderer[i].material.shader);
         material.mainTexture = GlobalManager.Main.GetCarSkinTexture(nSkin);
         if(GlobalManager.Main.IsSkinUnlock(nSkin))
         {
            material.color = carRenderer[i].material.color;
         }
         else
         {
            material.color = new Color(0.5f,0.5f,0.5f,1.0f);
         }
         carRenderer[i].material = material;
      }
      
      // levelRating and levelLock are indexed with levelButton's index, so they must be at least
      // as long.
      for(int i=0; i<levelButton.Length; i++)
      {
         int nGrade = GlobalManager.Main.GetScore(GlobalManager.Main.currentGameMode, i);
         // -1 means no score yet, so the rating is hidden; otherwise the grade indexes
         // ratingTexture.
         if(nGrade == -1)
         {
            levelRating[i].active = false;
         }
         else
         {
            levelRating[i].guiTexture.texture = ratingTexture[nGrade];
         }
         
         //Unlock
         if(GlobalManager.Main.IsLevelUnlock( GlobalManager.Main.currentGameMode, i))
         {
            UIButton.enableButton(levelButton[i]);
            levelLock[i].active = false;
         }
         else
         {
            UIButton.disableButton(levelButton[i]);
            levelLock[i].active = true;
         }
      }
      
      title.texture = titleTexture[GlobalManager.Main.currentGameMode];
      
      GlobalManager.Main.PlaySfx("Sfx/select_stage");
      GlobalManager.Main.PlayTitleBgm();
	}
	
	public override void Update()
   {
      base.Update();
	}
   
   public override void OnTouchEnded (UITouch touch)
   {
      if(UIKit.CheckPointInsideButton(touch.position, backButton))
      {
         SetInteractEnable(false);
         GlobalManager.Main.PlaySfx("Sfx/button_back");
         GlobalManager.Main.LoadLevel(Scene.ModeSelection,0.5f);
      }
      else
      {
         for( int i=0; i<levelButton.Length; i++ )
         {
            // Locked levels are disabled and skipped.
            if(!UIButton.isEnableButton(levelButton[i]))
               continue;
            
            if(UIKit.CheckPointInsideButton(touch.position, levelButton[i]))
            {
               
               GlobalManager.Main.currentLevel = i;
               
               SetInteractEnable(false);
               GlobalManager.Main.PlaySfx("Sfx/button_level");
               // Integer Random.Range(1,3) picks goodluck1 or goodluck2.
               GlobalManager.Main.PlaySfx("Sfx/goodluck"+Random.Range(1,3));
               // The 2 s delay gives the sounds time to play before gameplay loads.
               GlobalManager.Main.LoadLevel(Scene.Gameplay,2);
               
               break;
            }
         }
      }
   }
}
