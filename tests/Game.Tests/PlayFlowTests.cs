using System.Linq;
using Xunit;
using static PlayerSession;

// Garage, mode and level selection, the word play, driving, the tutorial and level complete, played from the player.
public class PlayFlowTests
{
	private const string Thumb = "Images/Interfaces/Garage/color_";

	[Fact]
	public void GarageLocksSkinsScrollsTheStripAndMovesOn()
	{
		string output = Play("wait 1;tap startButton;wait 1;show;tap " + Thumb + "2;drag carStage 100 0;show;drag " + Thumb + "1 -200 0;show;"
			+ "tap backButton;wait 1;tap startButton;wait 1;tap nextButton;wait 4");
		Assert.Equal(3 * 13, Count(output, Thumb));
		Assert.Equal(3 * 12, Count(output, "icon_lock"));
		InOrder(output, "[scene] Garage", "[sound] Sfx/which_car", Thumb + "1 (0.5, 0.5, 0.5, 1) at (0.16, 0.13)", Thumb + "2 (0.25, 0.25, 0.25, 1)",
			Thumb + "1 (0.5, 0.5, 0.5, 1) at (0.16, 0.13)", Thumb + "1 (0.5, 0.5, 0.5, 1) at (-0.11, 0.13)",
			"[sound] Sfx/button_back", "[scene] Title", "[scene] Garage", "[sound] Sfx/button_selectbus", "[anim] play_jump", "[scene] ModeSelection");
		Assert.DoesNotContain("Sfx/bus_select", output);
	}

	[Fact]
	public void ModeSelectionLocksModesByScoreAndStartsEndlessPreschool()
	{
		string preschool = string.Concat(Words(-1, 0).Select(word => string.Concat(word[1].Select(letter => "wait 0.2;hit " + letter + ";")) + "wait 5;"));
		string output = Play("wait 1;tap startButton;wait 1;tap nextButton;wait 4;show;tap modeButton3;wait 1;tap modeButton1;wait 1;show;tap backButton;wait 1;"
			+ "tap backButton;wait 1;tap nextButton;wait 4;tap preschoolButton;wait 2.1;wait 22;" + preschool + "show");
		InOrder(output, "[scene] ModeSelection", "modeButton1 (0.5, 0.5, 0.5, 1)", "modeButton2 (0.25, 0.25, 0.25, 1)", "modeButton3 (0.25, 0.25, 0.25, 1)",
			"lockButton2", "lockButton3", "[sound] Sfx/button_mode", "[scene] LevelSelection", "title: titleTexture1", "[scene] ModeSelection",
			"[scene] Garage", "[scene] ModeSelection", "[sound] Sfx/goodluck", "[scene] Gameplay", "Voice/cat", "Voice/dog", "Voice/sun", "wordGUIText: \"cat\"");
		Assert.DoesNotContain("lockButton1", output);
		Assert.Equal(1, Count(output, "[scene] LevelSelection"));
		Assert.DoesNotContain("LevelComplete", output);
	}

	[Fact]
	public void LevelSelectionShowsGradesLocksAndTintedCars()
	{
		string output = Play(ToLevels(0) + "tap levelButton0;wait 2.1;" + Level(0, 0) + "tap playButton;wait 0.6;" + Level(0, 1) + "tap playButton;wait 0.6;"
			+ Level(0, 2) + "key Escape;wait 0.1;" + ToLevels(0) + "show;tap levelButton4;wait 2.1;tap backButton;wait 1;tap modeButton0;wait 1;"
			+ "tap levelButton3;wait 2.1;wait 0.5;show");
		string levels = output.Substring(output.LastIndexOf("[scene] Title"));
		string shown = levels.Substring(0, levels.IndexOf("[sound] Sfx/button_back"));
		InOrder(levels, "levelButton3 (0.5, 0.5, 0.5, 1)", "levelButton4 (0.25, 0.25, 0.25, 1)", "levelRating0: ratingTexture3", "levelRating2: ratingTexture3",
			"levelLock4", "carRenderer0: Texture/bus_a_facial_2 (1, 1, 1, 1)", "carRenderer1: Texture/bus_a_facial_3 (0.5, 0.5, 0.5, 1)",
			"[scene] ModeSelection", "[scene] LevelSelection", "[sound] Sfx/goodluck", "[scene] Gameplay", "wordGUIText: \"" + Words(0, 3)[0][1] + "\"");
		Assert.DoesNotContain("levelRating3", shown);
		Assert.DoesNotContain("levelLock3", shown);
		Assert.Equal(1, Count(levels, "[scene] Gameplay"));
	}

	[Fact]
	public void WordPlayFillsTheWordCountsWrongLettersAndGrades()
	{
		string[][] words = Words(1, 0);
		string decoys = string.Concat("ABCDEFGHIJKLMNOPQRSTUVWXYZ".Where(c => !words[0][1].ToUpper().Contains(c)).Select(c => "hit " + c + ";"));
		string first = words[0][1];
		string output = Play(ToLevels(1) + "tap levelButton0;wait 2.1;wait 22;show;" + decoys + "hit " + first[0] + ";show;wait 0.2;hit " + first[1] + ";wait 0.2;hit "
			+ first[2] + ";wait 1;show;wait 4;show;" + Level(1, 0).Substring(Level(1, 0).IndexOf("wait 5;") + 7).Replace("wait 4;", "wait 1.5;show;wait 3;show;"));
		InOrder(output, "[scene] Gameplay", "wordGUIText: \"" + first + "\"", "[road]", "[sound] Sfx/wrong_letter", "[anim] play_shake", "[sound] Sfx/wrong_letter",
			"[sound] Sfx/sfx_get", "wordGUIText: \"" + first.Substring(0, 1).ToUpper() + first.Substring(1) + "\"", "[sound] Voice/" + first,
			"flashCardText: \"" + first + "\"", "counter: \"0\"", "counter: \"1\"", "Voice/" + words[1][1], "Voice/" + words[2][1], "[sound] Sfx/summary",
			"Prefab/FireworkPrefab/Firework(Clone)", "Prefab/FireworkPrefab/Firework(Clone)", "Prefab/FireworkPrefab/Firework(Clone)",
			"[scene] LevelComplete", "[sound] Sfx/excellent", "gradeImageView: gradeTexture3");
		Assert.Equal(2, Count(output.Substring(0, output.IndexOf("Sfx/sfx_get")), "Sfx/wrong_letter"));
		Assert.Equal(3, Count(output.Split("[road] ")[1].Split('\n')[0], " ") + 1);
	}

	[Fact]
	public void MissedLettersLowerTheGradeAndTheBestGradeStays()
	{
		string output = Play(ToLevels(0) + "tap levelButton0;wait 2.1;wait 18;" + Level(0, 0) + "tap replayButton;wait 0.6;wait 60;" + Level(0, 0)
			+ "key Escape;wait 0.1;" + ToLevels(0) + "show");
		InOrder(output, "[scene] LevelComplete", "[sound] Sfx/good", "[scene] Gameplay", "[scene] LevelComplete", "[sound] Sfx/not_bad",
			"[scene] LevelSelection", "levelRating0: ratingTexture2");
	}

	[Fact]
	public void HiddenWordsStartOverAfterSixWrongLetters()
	{
		string mode1 = string.Concat(Enumerable.Range(0, 9).Select(level => Level(1, level) + "tap playButton;wait 0.6;"));
		string word = Words(2, 0)[0][1];
		string decoys = string.Concat("ABCDEFGHIJKLMNOPQRSTUVWXYZ".Where(c => !word.ToUpper().Contains(c)).Select(c => "hit " + c + ";"));
		string output = Play(ToLevels(1) + "tap levelButton0;wait 2.1;" + mode1 + "show;tap modeButton2;wait 1;tap levelButton0;wait 2.1;wait 1;show;wait 3;show;"
			+ string.Concat(Enumerable.Repeat(decoys + "wait 0.5;", 30)) + "show");
		InOrder(output, "[sound] Sfx/congratulations", "[scene] ModeSelection", "modeButton2 (0.5, 0.5, 0.5, 1)", "[scene] LevelSelection", "[scene] Gameplay",
			"[sound] Voice/" + word, "wordGUIText: \"" + word + "\"", "wordGUIText: \"___\"", "flashCardPreview: Images/Cards/" + word, "[sound] Sfx/startover",
			"[sound] Voice/" + word);
		Assert.DoesNotContain("lockButton2", output.Substring(output.LastIndexOf("[scene] ModeSelection")));
	}

	[Fact]
	public void DrivingSteersChangesSpeedPausesMutesAndHonks()
	{
		string output = Play(ToLevels(0) + "tap levelButton0;wait 2.1;show;hold LeftArrow 3;show;tilt 0 0.5 0;wait 0.2;tilt 0 -0.5 0;wait 0.2;tilt 0 0 0;"
			+ "drag transmission 0 100;show;tap pauseButton;wait 1.1;show;tap continueButton;wait 1.1;show;tap musicButton;show;tap musicButton;show;"
			+ "tap 0.5 0.3;key Escape;wait 0.1;tap levelButton0;wait 2.1;key Menu;wait 1.1;show;tap exitButton;wait 0.1");
		InOrder(output, "[scene] Gameplay", "transmission (0.5, 0.5, 0.5, 0.5) at (0.13, -49.87)", "moveObject (0.5, 0.5, 0.5, 0.5) at (0.29, 0.98)",
			"moveObject (0.5, 0.5, 0.5, 0.5) at (-0.21, 0.98)", "[sound] Sfx/bus_skid", "transmission (0.5, 0.5, 0.5, 0.5) at (0.13, -49.84)",
			"pauseMenuUp (0.5, 0.5, 0.5, 0.5) at (0.13, 0)", "pauseMenuUp (0.5, 0.5, 0.5, 0.5) at (0.13, 0.25)", "musicButton: musicOffTexture",
			"musicButton: musicOnTexture", "[sound] Sfx/horn", "[sound] Sfx/button_back", "[scene] LevelSelection", "[scene] Gameplay",
			"pauseMenuUp (0.5, 0.5, 0.5, 0.5) at (0.13, 0)", "[scene] Title");
	}

	[Fact]
	public void TutorialFadesItsHintsThenStartsTheFirstWordOnLevelZeroOnly()
	{
		string output = Play(ToLevels(0) + "tap levelButton0;wait 2.1;wait 8;show;wait 7;show;wait 7.5;show;" + Level(0, 0).Substring(8)
			+ "tap playButton;wait 0.6;wait 0.5;show");
		InOrder(output, "[scene] Gameplay", "[sound] Sfx/firsttime", "[sound] Sfx/rotateyourdevice", "controlImageView: (1, 1, 1, 1)",
			"speedImageView: (1, 1, 1, 0)", "[sound] Sfx/changespeed", "controlImageView: (1, 1, 1, 0)", "speedImageView: (1, 1, 1, 1)",
			"[sound] Sfx/time_to_learn", "wordGUIText: \"hat\"", "[scene] LevelComplete", "[scene] Gameplay", "wordGUIText: \"bus\"");
		Assert.DoesNotContain("wordGUIText", output.Substring(0, output.IndexOf("time_to_learn", output.IndexOf("[scene] Gameplay"))));
		Assert.Equal(1, Count(output, "Sfx/firsttime"));
	}

	[Fact]
	public void LevelCompleteAnnouncesANewBusAndLeadsToReplayNextLevelAndGarage()
	{
		string output = Play(ToLevels(0) + "tap levelButton0;wait 2.1;" + Level(0, 0) + "show;tap replayButton;wait 0.6;" + Level(0, 0) + "tap playButton;wait 0.6;"
			+ Level(0, 1) + "tap playButton;wait 0.6;" + Level(0, 2) + "wait 1.5;show;tap garageButton;wait 1;show;tap " + Thumb + "1;wait 0.5;tap nextButton;wait 4;"
			+ "show;tap garageButton;wait 1;show");
		InOrder(output, "[scene] LevelComplete", "[sound] Sfx/excellent", "gradeImageView: gradeTexture3", "[sound] Sfx/button_level", "[scene] Gameplay",
			"Voice/hat", "[scene] LevelComplete", "[scene] Gameplay", "Voice/bus", "[scene] LevelComplete", "[scene] Gameplay", "Voice/bed",
			"[scene] LevelComplete", "[sound] Sfx/excellent", "[sound] Sfx/you_have_a_new_car", "newCarUnlockImageView", "[scene] Garage",
			"[sound] Sfx/try_new_car", "highlight (0.5, 0.5, 0.5, 0.5) at (0.16, 0.13)", "title: newCarTexture", Thumb + "2 (0.5, 0.5, 0.5, 1) at (0.16, 0.13)",
			"[sound] Sfx/bus_select", "[scene] LevelComplete", "gradeImageView", "[scene] Garage", "[sound] Sfx/which_car",
			"highlight (0.5, 0.5, 0.5, 0.5) at (0.16, 0.13)", Thumb + "1 (0.5, 0.5, 0.5, 1) at (0.16, 0.13)");
		Assert.DoesNotContain("newCarUnlockImageView", output.Substring(output.LastIndexOf("[scene] LevelComplete")));
		Assert.DoesNotContain("backButton", output.Substring(output.LastIndexOf("[scene] Garage")));
		Assert.Equal(1, Count(output, "you_have_a_new_car"));
	}
}
