/*
 * Single shared game state, reached through Main and created the first time the class is used. The
 * constructor restores the saved car skin, falling back to skin 0 if that skin is not unlocked. It
 * then builds the persistent GlobalManager object, which carries GlobalController, the music
 * AudioSource and the AudioListener. Scores are kept in PlayerPrefs for each mode and level, with
 * -1 meaning no score saved, and both level and skin unlocking are derived from them.
 */
using UnityEngine;

public sealed class GlobalManager
{
	private GlobalManager()
	{
		_currentCarSkin = PlayerPrefs.GetInt(CAR_SKIN_KEY, 0);
		// debugMode is still false at this point, so this check uses saved scores only.
		if(!IsSkinUnlock(_currentCarSkin))
		{
			_currentCarSkin = 0;
		}
		
		_carMaterial = (Material) Resources.Load("Materials/bus_a_body-bus_a");
		LoadCarSkin();
		
		managerObject = new GameObject();
		managerObject.transform.position = Vector3.zero;
		managerObject.name = "GlobalManager";
		managerController = (GlobalController) managerObject.AddComponent("GlobalController");
		bgmAudioSource = (AudioSource) managerObject.AddComponent("AudioSource");
		bgmAudioSource.loop = true;
		managerObject.AddComponent("AudioListener");

		disableColor = new Color(0.25f,0.25f,0.25f,1f);
		enableColor = new Color(0.5f,0.5f,0.5f,1f);
		
		gameplayAudio = new AudioClip[4];
		for(int i = 0; i < gameplayAudio.Length; i++)
		{
			gameplayAudio[i] = (AudioClip) Resources.Load("Bgm/AlphabetCar_Gameplay" + (i+1));
		}
		// Sets the starting track index. PlayGameplayBgm increments before playing, so the first
		// track heard is the one after this.
		currentBgmIndex = Random.Range(0,gameplayAudio.Length - 1);
	}
	
	public int GetCurrentCarSkin()
	{
		return _currentCarSkin;
	}
	
	public void LoadCarSkin()
	{
		SetCarSkin(_currentCarSkin) ;
		
	}
	
	public Texture2D GetCarSkinThumbnail(int index)
	{
		return (Texture2D) Resources.Load("Images/Interfaces/Garage/color_" + (index+1).ToString());
	}
	
	public void SetCarSkin(int index)
	{
		if(_carMaterial != null)
		{
			_carMaterial.mainTexture = GetCarSkinTexture(index);
			_currentCarSkin = index;
			PlayerPrefs.SetInt(CAR_SKIN_KEY, _currentCarSkin);
		}
		else
		{
			Debug.Log("Car Material is null!" );
		}
	}

	public Texture2D GetCarSkinTexture(int index)
	{
		return (Texture2D) Resources.Load("Texture/bus_a_facial_" + (index+1).ToString());
	}
	
	public void LoadLevel(Scene scene)
	{
		LoadLevel(scene,0.0f);
	}
	
	public void LoadLevel(Scene scene, float delay)
	{
		// lastScene takes the old value before currentScene changes, so callers can tell which
		// scene the player came from.
		lastScene = currentScene;
		currentScene = scene;
		managerController.LoadLevel(scene,delay);
	}
	
	public int currentLevel;
	public int currentGameMode;
	
	private const string CAR_SKIN_KEY = "CAR_SKIN_KEY";
	private int _currentCarSkin;
	private Material _carMaterial ;
	
	public bool CanGoToNextLevel(int mode, int level)
	{
		// Level 8 is treated as a mode's last level; IsLevelUnlock also checks it to open the next
		// mode.
		if(level == 8)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public int GetNewUnlockSkin(int mode, int level)
	{
		// Returns the level's skin only while the level has no saved score; once a score exists,
		// this returns 0.
		if(GetScore(mode,level) < 0)
		{
			return GetSkinIndex(mode, level);
		}
		
		return 0;
	}
	
	public int GetSkinIndex(int mode, int level)
	{
		// Levels 2, 5 and 8 each award one skin, three per mode. For example, mode 1, level 5
		// gives 1*3 + 6/3 = 5.
		if(level == 2 || level == 5 || level == 8)
		{
			return (mode * 3 + (level + 1) / 3);
		}
		return 0;
	}
	
	public bool IsLevelUnlock(int mode, int level)
	{
		if(debugMode)
		{
			return true;
		}
		if(level > 0)
		{
			if(GetScore(mode, level - 1) >= 0)
			{
				return true;
			}
		}
		else
		{
			// Level 0 of modes 0 and 1 is always open; for later modes it needs a saved score on
			// level 8 of the previous mode.
			int lastMode = mode - 1;
			
			if(lastMode < 1)
			{
				return true;
			}
			if(GetScore(lastMode, 8) >= 0)
			{
				return true;
			}
		}
		return false;
	}
	
	public bool IsSkinUnlock(int index)
	{
		switch(index)
		{
			// Skin n (1 to 12) maps to mode (n-1)/3 and level 3*((n-1)%3+1). For example, skin 5
			// needs level 6 of mode 1, which opens once level 5 has a score, matching
			// GetSkinIndex. Any other index is locked.
			case 0:
				return true;
			case 1:
				return IsLevelUnlock(0,3);
			case 2:
				return IsLevelUnlock(0,6);
			case 3:
				return IsLevelUnlock(0,9);
			case 4:
				return IsLevelUnlock(1,3);
			case 5:
				return IsLevelUnlock(1,6);
			case 6:
				return IsLevelUnlock(1,9);
			case 7:
				return IsLevelUnlock(2,3);
			case 8:
				return IsLevelUnlock(2,6);
			case 9:
				return IsLevelUnlock(2,9);
			case 10:
				return IsLevelUnlock(3,3);
			case 11:
				return IsLevelUnlock(3,6);
			case 12:
				return IsLevelUnlock(3,9);
				

		}
		return false;
	}

	public bool WillShowInstruction()
	{
		if (currentGameMode <= 1 && currentLevel == 0) 
		{
			return true;
		}
		return false;
	}
	public Scene		currentScene;
	public Scene		lastScene;
	public Color disableColor;
	public Color enableColor;
	private static readonly GlobalManager sharedManager = new GlobalManager();
	public static GlobalManager Main
	{
		get{
			return sharedManager;
		}
	}
	private AudioClip titleAudio = (AudioClip) Resources.Load("Bgm/AlphabetCar_TitleScreen");
	
	private GameObject managerObject;
	private GlobalController managerController;
	
	public bool bPlayedLaunchSfx;
	
	private AudioSource bgmAudioSource;
	private AudioClip[] gameplayAudio;
	private int currentBgmIndex;
	
	public int nGrade;
	
	public bool debugMode;
	
	public void PlayTitleBgm()
	{
		if(bgmAudioSource.clip != titleAudio)
		{
			bgmAudioSource.Stop();
			bgmAudioSource.clip = titleAudio;
			bgmAudioSource.volume = 1f;
			bgmAudioSource.Play();
		}
	}
	
	public void PlayGameplayBgm()
	{
		currentBgmIndex++;
		// Wraps to 0 after the last track, so the tracks play in rotation.
		if(currentBgmIndex >= gameplayAudio.Length)
		{
			currentBgmIndex = 0;
		}
		// Playback restarts only when the chosen track differs from the one already loaded.
		if(bgmAudioSource.clip != gameplayAudio[currentBgmIndex])
		{
			bgmAudioSource.Stop();
			bgmAudioSource.clip = gameplayAudio[currentBgmIndex];
			bgmAudioSource.volume = 1f;
			bgmAudioSource.Play();
		}
	}
	
	public void SetBgmVolume(float volume)
	{
		bgmAudioSource.volume = volume;
	}
	
	public void PlaySfx(string path)
	{
		PlayAudioClip((AudioClip) Resources.Load(path));
	}
	
	public void PlayAudioClip(AudioClip audioClip)
	{
		if(audioClip != null)
		{
			AudioSource.PlayClipAtPoint(audioClip, managerObject.transform.position);
		}
		else
		{
			Debug.Log("AudioClip is null!");
		}
	}
	
	private string GetScoreKey(int mode, int level)
	{
		// For example, mode 2, level 5 gives SCORE_KEY_MODE2_LEVEL5.
		return "SCORE_KEY_MODE" + mode + "_LEVEL" + level;
	}
	
	public int GetScore(int mode, int level)
	{
		return PlayerPrefs.GetInt(GetScoreKey(mode,level),-1);
	}
	
	public void SaveScore(int mode, int level, int score)
	{
		PlayerPrefs.SetInt(GetScoreKey(mode,level),score);
	}
}
