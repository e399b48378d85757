/*
 * Runs one level of a spelling game. Words and their modes are read from a text resource, letters
 * for the current word are spawned as 3D objects under letterParent, and the player's picks are
 * judged through GetLetter. Update removes letters that have turned past their end angle and
 * spawns the next target, with decoys in mode 1 and a timed stream of mixed letters in mode 2.
 * Finishing a word switches to the story camera and a flash card, and GotoNextWord then advances
 * after a fixed delay. After the last word, SetGrade scores accuracy and a firework sequence leads
 * to the level-complete scene; timed steps are chained with Invoke, so the delayed calls share the
 * phase counters and word index.
 */
using UnityEngine;

public class GameManagerController : UIViewController
{
	/// <summary>
	/// Starts at -1 so the first GotoNextWord moves to word 0. Update spawns nothing while the
	/// index is negative.
	/// </summary>
	int _nCurrentWordIndex = -1;
	/// <summary>
	/// Position of the next letter to collect in the current word. Setting it to the word's length
	/// stops Update from spawning.
	/// </summary>
	int _nCurrentLetterIndex;
	int _nCounter;
	float _fWordStartTime;
	/// <summary>
	/// Car distance at the last mode-2 spawn. The next spawn waits until curDistance is at least
	/// fSpawnDistance beyond it.
	/// </summary>
	float _fLastLetterSpawnDistance;
	const int _retryLimit = 6; // wrong answers allowed before the word starts over
	const float fWordHiddenTime = 3.5f; // word will be hidden after this time has passed
	int _nTotalCorrectLetter;
	int _nTotalWrongLetter;
	/// <summary>
	/// Wrong picks on the current letter. It is reset when a letter is collected or a word starts,
	/// and in mode 2 it is compared with _retryLimit.
	/// </summary>
	int _nCurrentLetterWrongCount;
	/// <summary>
	/// The one spawned letter that counts as correct. While it is null, modes 0 and 1 may spawn the
	/// next one.
	/// </summary>
	GameObject _currentLetterObject;
	bool _bShowInstruction;
	int _nInstructionPhase;
	int _nStageClearPhase;
	
	public GameObject letterParent;
	public GUIText wordGUIText;
	
	public Camera carCamera;
	public Camera storyCamera;
	public GameObject flashCard;
	public GameObject flashCardPic;
	public GameObject flashCardText;
	public GameObject flashCardPreview;
	public GameObject flashCardPreviewContainer;
	Vector3 flashCardPreviewOriginalPos;
	bool bCanPlayPreviewVoice;
	
	public GameObject instruction;
	InstructionViewController instructionViewController;
	
	AudioClip getSfx;
	AudioClip winSfx;
	AudioClip[] wrongSfx;
	AudioClip[] restartSfx;
	
	public GUIText counter;
	
	public GameObject panel;
	
	public Material bgMaterial;
	public Texture2D[] bgTexture;
	
	GameplayViewController gameplayViewController;
	
	string[] words;
	int[] wordMode;
	public Vector3[] fireworkPos;
	public Color[] fireworkColor;
	
	/// <summary>
	/// Letters are created tilted to x=315, and Update removes them once their x angle lies between
	/// 60 and 315. A live letter therefore sits within 315–360 or 0–60 degrees.
	/// </summary>
	float _fLetterStartAngle = 315f;
	float _fLetterEndAngle = 60f;
	/// <summary>
	/// Five lateral slots. posIndex in CreateLetter selects the z tilt from this table.
	/// </summary>
	float[] _fLetterRotateZ = new float[]{-9f, -4.5f, 0f, 4.5f, 9f};
	float fSpawnDistance = 40f; // distance travelled between letter spawns
	
	void Start()
	{
		flashCardText.guiText.font.material.color = Color.black;
		counter.font.material.color = Color.black;
		// The game mode can be -1, which is clamped to texture 0.
		bgMaterial.mainTexture = bgTexture[Mathf.Max(0,GlobalManager.Main.currentGameMode)];
		flashCardPreviewOriginalPos = flashCardPreview.transform.localPosition;
		getSfx = (AudioClip)Resources.Load("Sfx/sfx_get");
		winSfx = (AudioClip)Resources.Load("Sfx/sfx_win");
		gameplayViewController = (GameplayViewController)gameObject.GetComponent("GameplayViewController");
		instructionViewController = (InstructionViewController)instruction.GetComponent("InstructionViewController");
		counter.text = _nCounter.ToString();
		
		wrongSfx = new AudioClip[3];
		for(int a=0; a<wrongSfx.Length; a++)
		{
			wrongSfx[a] = (AudioClip)Resources.Load("Sfx/wrong_letter" + (a+1));
		}
		
		restartSfx = new AudioClip[4];
		for(int a=0; a<restartSfx.Length; a++)
		{
			restartSfx[a] = (AudioClip)Resources.Load("Sfx/startover" + (a+1));
		}
		
		// Get words
		TextAsset txt = (TextAsset)Resources.Load("Level/Mode" + (GlobalManager.Main.currentGameMode+1) + "_Level" + (GlobalManager.Main.currentLevel+1));
		
		// Each line is "mode,word". For example, "1, apple" gives wordMode 1 and the word "apple"
		// after trimming.
		string[] wordPairs = txt.text.Split("\n"[0]);
		
		words = new string[wordPairs.Length];
		wordMode = new int[wordPairs.Length];
		
		for(int a=0; a<wordPairs.Length; a++)
		{
			string[] strArray = wordPairs[a].Split(","[0]);
			wordMode[a] = int.Parse( strArray[0].Trim() );
			words[a] = strArray[1].Trim();
		}
		
		wordGUIText.text = string.Empty;
		
		flashCardPreview.active = false;
		
		// When instructions are shown, the first word starts only after GotoNextInstruction has
		// run through its phases.
		_bShowInstruction = GlobalManager.Main.WillShowInstruction();
		instruction.SetActiveRecursively(_bShowInstruction);
		
		if(_bShowInstruction)
		{
			_nInstructionPhase = 0;
			Invoke("GotoNextInstruction", 0.5f);
		}
		else
		{
			GotoNextWord();
		}
	}
	
	public override void Update()
	{
		base.Update();
		
		if(_bShowInstruction)
		{
			// Hides the instruction camera while the game is paused.
			if(gameplayViewController.pause)
			{
				instructionViewController.localCamera.enabled = false;
			}
			else
			{
				instructionViewController.localCamera.enabled = true;
			}
		}
		
		Vector3 v = flashCardPreview.transform.localPosition;
		// Bobs the preview card 0.1 units above and below its original height, with a period of
		// about 3.14 seconds.
		v.y = Mathf.Sin(Time.time * 2f) * 0.1f + flashCardPreviewOriginalPos.y;
		flashCardPreview.transform.localPosition = v;
		
		foreach(Transform child in letterParent.transform)
		{
			Vector3 euler = child.gameObject.transform.eulerAngles;
			// Unity reports euler x in 0–360, so x=61 is removed while x=330 or x=40 is kept.
			// Removing the target letter counts as a wrong letter and clears it, which lets the
			// next target spawn.
			if(euler.x > _fLetterEndAngle)
			{
				if(euler.x < _fLetterStartAngle)
				{
					if(child.gameObject == _currentLetterObject)
					{
						_currentLetterObject = null;
						_nTotalWrongLetter++;
					}
					
					LetterController lc = (LetterController)child.gameObject.GetComponent("LetterController");
					if(lc != null)
					{
						lc.SelfDestroy(0f);
					}
				}
			}
		}
		
		if(_nCurrentWordIndex >= 0 && _nCurrentWordIndex < words.Length && !_bShowInstruction)
		{
			// Modes 0 and 1 spawn only when no target is out. Mode 2 keeps streaming letters on a
			// distance schedule.
			if(_currentLetterObject == null || wordMode[_nCurrentWordIndex] == 2)
			{
				if(_nCurrentLetterIndex < words[_nCurrentWordIndex].Length)
				{
					string upperWord = words[_nCurrentWordIndex].ToUpper();
					char correctLetter = upperWord[_nCurrentLetterIndex];
					
					if(wordMode[_nCurrentWordIndex] == 0)
					{
						_currentLetterObject = CreateLetter(correctLetter, (int)(Random.value * _fLetterRotateZ.Length));
					}
					else if(wordMode[_nCurrentWordIndex] == 1)
					{
						// Puts the correct letter in slot 0, 2 or 4, and the loop below fills the
						// other even slots with decoys.
						int nCorrectPos = (int)(Random.value * 3) * 2;
						_currentLetterObject = CreateLetter(correctLetter, nCorrectPos);
						
						char previousDecoy = '_';
						for(int i=0; i<_fLetterRotateZ.Length; i+=2)
						{
							if(i != nCorrectPos)
							{
								char decoyLetter = correctLetter;
								// The loop starts from the correct letter, so at least one draw
								// happens. 65 plus 0–25 gives 'A'–'Z'. Letters in the word are
								// rejected, and so is the previous decoy, so the two decoys
								// differ.
								while(upperWord.IndexOf(decoyLetter) >= 0 || decoyLetter == previousDecoy)
								{
									decoyLetter = (char)(65 + (int)(Random.value * 26));
								}
								CreateLetter(decoyLetter, i);
								previousDecoy = decoyLetter;
							}
						}
					}
					else if(wordMode[_nCurrentWordIndex] == 2)
					{
						// Mode 2 spawns only after the word has been hidden for fWordHiddenTime
						// and the car has covered fSpawnDistance since the last spawn.
						if(Time.time - _fWordStartTime >= fWordHiddenTime
							&& gameplayViewController.curDistance - _fLastLetterSpawnDistance >= fSpawnDistance)
						{
							// A coin flip picks the target only when none is out, so at most one
							// correct letter exists at a time. Every other spawn is a decoy that
							// is not in the word.
							if(_currentLetterObject == null && Random.Range(0, 2) == 0)
							{
								_currentLetterObject = CreateLetter(correctLetter, (int)(Random.value * _fLetterRotateZ.Length));
							}
							else
							{
								char decoyLetter = correctLetter;
								while(upperWord.IndexOf(decoyLetter) >= 0)
								{
									decoyLetter = (char)(65 + (int)(Random.value * 26));
								}
								
								CreateLetter(decoyLetter, (int)(Random.value * _fLetterRotateZ.Length));
							}
							
							_fLastLetterSpawnDistance = gameplayViewController.curDistance;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Builds a letter from a generic container prefab plus the model named after the lowercase
	/// letter. It rotates the container to the start angle and the slot's tilt, parents it under
	/// letterParent, and gives its LetterController the letter and its voice clip.
	/// </summary>
	GameObject CreateLetter(char letter, int posIndex)
	{
		GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/LetterPrefab/Letter"));
		GameObject newModel = (GameObject)GameObject.Instantiate(Resources.Load("FBXs/Letter/letter01_" + char.ToLower(letter)));
		newModel.transform.parent = go.transform;
		// Raises the model 3.25 units above the container's pivot, so rotating the container
		// swings the letter along an arc.
		newModel.transform.Translate(Vector3.up * 3.25f);
		
		go.transform.Rotate(_fLetterStartAngle, 0f, _fLetterRotateZ[posIndex]);
		
		go.transform.parent = letterParent.transform;
		
		LetterController lc = (LetterController)go.GetComponent("LetterController");
		lc.letter = letter.ToString();
		lc.sfx = (AudioClip)Resources.Load("Voice/" + char.ToLower(letter));
		
		return go;
	}
	
	/// <summary>
	/// destroyNow removes letters at once; otherwise each one plays its wrong-letter disappearance.
	/// </summary>
	void DestroyAllLetter(bool destroyNow)
	{
		foreach(Transform child in letterParent.transform)
		{
			LetterController lc = (LetterController)child.gameObject.GetComponent("LetterController");
			if(lc != null)
			{
				if(destroyNow)
				{
					lc.SelfDestroy(0f);
				}
				else
				{
					lc.DisappearWrong();
				}
			}
		}
	}
	
	/// <summary>
	/// Timeline after a completed word: at 1s the win sound plays. At 3s the card starts moving and
	/// shrinking over 1s while the text fades over 0.5s. At 3.8s the counter rises, and at 4s the
	/// next word begins.
	/// </summary>
	void ChangeToStoryCamera()
	{
		gameplayViewController.bCanControl = false;
		panel.SetActiveRecursively(false);
		carCamera.enabled = false;
		storyCamera.enabled = true;
		PlayWordVoice();
		
		flashCard.transform.localPosition = new Vector3(0.25f, 0.5f, flashCard.transform.localPosition.z);
		flashCard.transform.localScale = new Vector3(0.5f, 0.75f, 1f);
		flashCard.SetActiveRecursively(true);
		flashCardText.guiText.text = words[_nCurrentWordIndex];
		
		Texture2D texFlashCard = (Texture2D)Resources.Load("Images/Cards/" + words[_nCurrentWordIndex].ToLower());
		if(texFlashCard != null)
		{
			flashCardPic.guiTexture.texture = texFlashCard;
		}
		else
		{
			Debug.Log("Texture not found!");
		}
		
		float fOut = 3f;
		
		iTween.moveTo(
			flashCard, // object
			1f, // time
			fOut, // delay
			new Vector3(0.96f, 0.06f, flashCard.transform.localPosition.z)
		);
		
		iTween.scaleTo(
			flashCard, // object
			1f, // time
			fOut, // delay
			new Vector3(0f, 0f, 1f)
		);
		
		// A zero-time fade sets the text alpha back to 1, because the previous word's card ended
		// faded out.
		iTween.fadeTo(
			flashCardText, // object
			0f, // time
			0f, // delay
			1f
		);
		
		iTween.fadeTo(
			flashCardText, // object
			0.5f, // time
			fOut, // delay
			0f
		);
		
		Invoke("PlayWinSfx", 1f);
		Invoke("GotoNextWord", fOut + 1f);
		Invoke("AddCounter", fOut + 0.8f);
	}
	
	void PlayWinSfx()
	{
		GlobalManager.Main.PlayAudioClip(winSfx);
	}
	
	void GotoNextWord()
	{
		flashCard.SetActiveRecursively(false);
		
		_nCurrentWordIndex++;
		
		if(_nCurrentWordIndex >= words.Length)
		{
			// In mode -1 the word list loops from the start instead of ending the level.
			if(GlobalManager.Main.currentGameMode == -1) // Restart
			{
				_nCurrentWordIndex = 0;
			}
			else // Finished
			{
				SetGrade();
				_nStageClearPhase = 0;
				GotoNextStageClear();
				
				return;
			}
		}
		
		gameplayViewController.bCanControl = true;
		_fWordStartTime = Time.time;
		
		_nCurrentLetterIndex = 0;
		_nCurrentLetterWrongCount = 0;
		UpdateLetterTexture();
		panel.SetActiveRecursively(true);
		
		carCamera.enabled = true;
		storyCamera.enabled = false;
		
		// In mode 2 the word is spoken after 0.5s. At fWordHiddenTime, UpdateLetterTexture runs
		// again to replace the remaining letters with underscores and shrink the preview.
		if(wordMode[_nCurrentWordIndex] == 2)
		{
			Invoke("PlayWordVoice", 0.5f);
			Invoke("UpdateLetterTexture", fWordHiddenTime);
		}
	}
	
	void PlayWordVoice()
	{
		if(_nCurrentWordIndex < words.Length)
		{
			GlobalManager.Main.PlaySfx("Voice/" + words[_nCurrentWordIndex].ToLower());
		}
	}
	
	/// <summary>
	/// Example: 7 correct and 3 wrong give 0.7, which is grade 3; 4 correct and 6 wrong give 0.4,
	/// which is grade 2.
	/// </summary>
	void SetGrade()
	{
		float accuracy = (float)_nTotalCorrectLetter / (_nTotalCorrectLetter + _nTotalWrongLetter);
		
		if(accuracy >= 0.7f)
			GlobalManager.Main.nGrade = 3;
		else if(accuracy >= 0.4)
			GlobalManager.Main.nGrade = 2;
		else
			GlobalManager.Main.nGrade = 1;
	}
	
	void AddCounter()
	{
		_nCounter++;
		counter.text = _nCounter.ToString();
	}
	
	/// <summary>
	/// Collected letters are uppercase and the rest are lowercase. For "cat" at index 1 this shows
	/// "Cat", and in mode 2 after the hidden time it shows "C__".
	/// </summary>
	void UpdateLetterTexture()
	{
		string str = string.Empty;
		for(int a=0; a<words[_nCurrentWordIndex].Length; a++)
		{
			if(a >= _nCurrentLetterIndex)
			{
				if(wordMode[_nCurrentWordIndex] == 2 && Time.time - _fWordStartTime >= fWordHiddenTime)
				{
					str += "_";
				}
				else
				{
					str += char.ToLower(words[_nCurrentWordIndex][a]);
				}
			}
			else
			{
				str += char.ToUpper(words[_nCurrentWordIndex][a]);
			}
		}
		
		wordGUIText.text = str;
		
		if(wordMode[_nCurrentWordIndex] == 2)
		{
			Texture2D texFlashCard = (Texture2D)Resources.Load("Images/Cards/" + words[_nCurrentWordIndex].ToLower());
			if(texFlashCard != null)
			{
				flashCardPreview.guiTexture.texture = texFlashCard;
				flashCardPreview.active = true;
			}
			else
			{
				flashCardPreview.active = false;
				Debug.Log("Texture not found!");
			}
			
			// After the hidden time, the preview shrinks toward its corner position and becomes a
			// highlighted button that OnTouchEnded uses to replay the word. Before that, it pops
			// in from zero scale and cannot be tapped.
			if(Time.time - _fWordStartTime >= fWordHiddenTime)
			{
				iTween.moveTo(
					flashCardPreviewContainer, // object
					2f, // time
					0f, // delay
					new Vector3(0.055f, -49.1f, 1f)
				);
				
				iTween.scaleTo(
					flashCardPreviewContainer, // object
					2f, // time
					0f, // delay
					new Vector3(0.145f, 0.1933f, 1f)
				);
				
				UIButton.setButtonHighlightEffect(flashCardPreview, true);
				bCanPlayPreviewVoice = true;
			}
			else
			{
				flashCardPreviewContainer.transform.localPosition = new Vector3(0.5f, -49.4f, 1f);
				flashCardPreviewContainer.transform.localScale = new Vector3(0f, 0f, 1f);
				
				iTween.scaleTo(
					flashCardPreviewContainer, // object
					1f, // time
					0f, // delay
					new Vector3(0.25f, 0.3333f, 1f)
				);
				
				UIButton.setButtonHighlightEffect(flashCardPreview, false);
				bCanPlayPreviewVoice = false;
			}
		}
		else
		{
			flashCardPreview.active = false;
			bCanPlayPreviewVoice = false;
		}
	}
	
	/// <summary>
	/// While paused, the method retries every second and returns before the phase increment, so no
	/// phase is skipped.
	/// </summary>
	void GotoNextInstruction()
	{
		if(gameplayViewController.pause)
		{
			Invoke("GotoNextInstruction", 1f);
			return;
		}
		
		switch(_nInstructionPhase)
		{
		case 0:
			GlobalManager.Main.PlaySfx("Sfx/firsttime");
			Invoke("GotoNextInstruction", 5.5f);
			break;
		case 1:
			instructionViewController.FadeInControl(0.5f, 0f);
			Invoke("GotoNextInstruction", 1f);
			break;
		case 2:
			GlobalManager.Main.PlaySfx("Sfx/rotateyourdevice");
			Invoke("GotoNextInstruction", 5f);
			break;
		case 3:
			instructionViewController.FadeOutControl(0.5f, 0f);
			Invoke("GotoNextInstruction", 1f);
			break;
		case 4:
			instructionViewController.FadeInSpeed(0.5f, 0f);
			GlobalManager.Main.PlaySfx("Sfx/changespeed");
			Invoke("GotoNextInstruction", 5f);
			break;
		case 5:
			instructionViewController.FadeOutSpeed(0.5f, 0f);
			Invoke("GotoNextInstruction", 1f);
			break;
		case 6:
			GlobalManager.Main.PlaySfx("Sfx/time_to_learn");
			Invoke("GotoNextInstruction", 2.5f);
			break;
		// Reached after phase 6. It hides the instructions and starts the first word.
		default :
			_bShowInstruction = false;
			instruction.SetActiveRecursively(_bShowInstruction);
			GotoNextWord();
			break;
		}
		
		_nInstructionPhase++;
	}
	
	/// <summary>
	/// Phase 0 lowers the music and plays the summary voice. One firework is then launched every
	/// 0.5s for each entry in fireworkPos before the level-complete scene is loaded.
	/// </summary>
	void GotoNextStageClear()
	{
		if(_nStageClearPhase == 0)
		{
			GlobalManager.Main.SetBgmVolume(0.2f);
			GlobalManager.Main.PlaySfx("Sfx/summary");
		}
		
		if(_nStageClearPhase < fireworkPos.Length)
		{
			CreateFirework(fireworkPos[_nStageClearPhase]);
			_nStageClearPhase++;
			
			Invoke("GotoNextStageClear", 0.5f);
		}
		else
		{
			GlobalManager.Main.LoadLevel(Scene.LevelComplete, 2f);
		}
	}
	
	void CreateFirework(Vector3 pos)
	{
		GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/FireworkPrefab/Firework"));
		go.transform.position = pos;
		
		ParticleAnimator pa = (ParticleAnimator)go.GetComponent("ParticleAnimator");
		Color[] colorAnimation = pa.colorAnimation;
		
		int nRan = Random.Range(0, fireworkColor.Length);
		
		for(int a=0; a<colorAnimation.Length; a++)
		{
			// Every color key takes the single randomly chosen firework color but keeps its own
			// alpha, so the fade curve is preserved.
			colorAnimation[a] = new Color(fireworkColor[nRan].r, fireworkColor[nRan].g, fireworkColor[nRan].b, colorAnimation[a].a);
		}
		
		pa.colorAnimation = colorAnimation;
	}
	
	/// <summary>
	/// Returns true only for the current target letter. A correct pick advances the word and also
	/// triggers the story camera once the word is complete. A wrong pick fades that letter out and,
	/// in mode 2, can restart the word.
	/// </summary>
	public bool GetLetter(GameObject letterObject)
	{
		if(letterObject == _currentLetterObject)
		{
			_nTotalCorrectLetter++;
			GlobalManager.Main.PlayAudioClip(getSfx);
			
			LetterController activeLC = (LetterController)_currentLetterObject.GetComponent("LetterController");
			
			_nCurrentLetterIndex++;
			
			UpdateLetterTexture();
			_nCurrentLetterWrongCount = 0;
			// The word is complete. The remaining decoys fade out now, and ChangeToStoryCamera
			// runs after 0.75s.
			if(_nCurrentLetterIndex >= words[_nCurrentWordIndex].Length)
			{
				Invoke("ChangeToStoryCamera", 0.75f);
				DestroyAllLetter(false);
			}
			
			if(activeLC != null)
			{
				activeLC.PlaySound();
				activeLC.Disappear();
			}
			
			_currentLetterObject = null;
			return true;
		}
		
		_nCurrentLetterWrongCount++;
		_nTotalWrongLetter++;
		GlobalManager.Main.PlayAudioClip(wrongSfx[Random.Range(0, wrongSfx.Length)]);
		
		LetterController lc = (LetterController)letterObject.GetComponent("LetterController");
		if(lc != null)
		{
			lc.DisappearWrong();
		}
		
		// The restart rule applies only in mode 2, and only after _retryLimit wrong picks on the
		// same letter.
		if(_nCurrentLetterWrongCount >= _retryLimit && wordMode[_nCurrentWordIndex] == 2)
		{
			DestroyAllLetter(false);
			_currentLetterObject = null;
			GlobalManager.Main.PlayAudioClip(restartSfx[Random.Range(0, restartSfx.Length)]);
			
			// Stepping the index back means the delayed GotoNextWord increments it to the same
			// word, restarting it from the first letter.
			_nCurrentWordIndex--;
			if(_nCurrentWordIndex < 0)
			{
				_nCurrentLetterIndex = words[0].Length; // Stops letter spawning until the word starts over
			}
			else
			{
				_nCurrentLetterIndex = words[_nCurrentWordIndex].Length; // Stops letter spawning until the word starts over
			}
			
			Invoke("GotoNextWord", 2.5f);
		}
		
		return false;
	}
	
	public override void OnTouchEnded(UITouch touch)
	{
		// Tapping the preview card replays the word only on the car camera, during a mode-2 word,
		// and after the preview has become a button.
		if(carCamera.enabled && bCanPlayPreviewVoice && _nCurrentWordIndex >= 0 && _nCurrentWordIndex < words.Length && !_bShowInstruction
			&& wordMode[_nCurrentWordIndex] == 2 && flashCardPreview.active && UIKit.CheckPointInsideButton(touch.position, flashCardPreview))
		{
			PlayWordVoice();
		}
	}
}
