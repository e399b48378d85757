/*
 * Tests progression rules on the shared GlobalManager.Main, and the UIKit and UIButton hit testing
 * and enable helpers, with Unity objects built in the test process. The constructor clears
 * PlayerPrefs before every test, so scores saved by one test cannot unlock levels or skins in
 * another.
 */
using UnityEngine;
using Xunit;

// The game's rules and its button kit, in the test process: one class, so its tests never run at once.
public class RulesTests
{
	private static readonly GlobalManager game = GlobalManager.Main;

	public RulesTests() { PlayerPrefs.DeleteAll(); }

	[Fact]
	public void LevelsOpenLevelByLevelAndModeAfterMode()
	{
		Assert.True(game.IsLevelUnlock(0, 0));
		Assert.True(game.IsLevelUnlock(1, 0));
		Assert.False(game.IsLevelUnlock(2, 0));
		Assert.False(game.IsLevelUnlock(0, 1));
		// A score of 1 on level 0 opens level 1 of the same mode, but not level 2.
		game.SaveScore(0, 0, 1);
		Assert.True(game.IsLevelUnlock(0, 1));
		Assert.False(game.IsLevelUnlock(0, 2));
		// Even a score of 0 on mode 1's level 8 is enough to open mode 2.
		game.SaveScore(1, 8, 0);
		Assert.True(game.IsLevelUnlock(2, 0));
	}

	[Fact]
	public void SkinsOpenWithEveryThirdLevel()
	{
		Assert.True(game.IsSkinUnlock(0));
		Assert.False(game.IsSkinUnlock(1));
		game.SaveScore(0, 2, 1);
		Assert.True(game.IsSkinUnlock(1));
		Assert.False(game.IsSkinUnlock(2));
		Assert.False(game.IsSkinUnlock(13));
		// Only some levels map to a skin: level 4 of mode 1 gives 0, while levels 2, 5 and 8 of
		// mode 0 give 1, 2 and 3.
		Assert.Equal(new[] { 1, 2, 3, 5, 0 }, new[] { game.GetSkinIndex(0, 2), game.GetSkinIndex(0, 5), game.GetSkinIndex(0, 8), game.GetSkinIndex(1, 5), game.GetSkinIndex(1, 4) });
	}

	[Fact]
	public void NewSkinIsAnnouncedOnlyBeforeTheFirstScore()
	{
		// -1 here means no score has been saved for the level yet.
		Assert.Equal(-1, game.GetScore(0, 5));
		Assert.Equal(2, game.GetNewUnlockSkin(0, 5));
		Assert.Equal(0, game.GetNewUnlockSkin(0, 4));
		game.SaveScore(0, 5, 0);
		Assert.Equal(0, game.GetNewUnlockSkin(0, 5));
		Assert.True(game.CanGoToNextLevel(0, 7));
		Assert.False(game.CanGoToNextLevel(0, 8));
	}

	/// <summary>
	/// Position is in screen fractions, so a 0.2 scale gives a button a fifth of the screen wide
	/// and high.
	/// </summary>
	private static GameObject Button(float x, float y)
	{
		var button = new GameObject("button");
		button.AddComponent<GUITexture>();
		button.transform.position = new Vector3(x, y, 0);
		button.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		return button;
	}

	[Fact]
	public void HitTestUsesTheScreenRectBorderAndMargins()
	{
		var button = Button(0.5f, 0.5f);
		// The rect spans 409.6 to 614.4 across and 307.2 to 460.8 up.
		Assert.True(UIKit.CheckPointInsideButton(new Vector2(512, 384), button));
		Assert.False(UIKit.CheckPointInsideButton(new Vector2(700, 384), button));
		// 620 lies just past the right edge at 614.4; a 0.01 margin (10.24 across) takes it in,
		// but a margin of 0 up leaves 465 outside 460.8.
		Assert.False(UIKit.CheckPointInsideButton(new Vector2(620, 384), button));
		Assert.True(UIKit.CheckPointInsideButton(new Vector2(620, 384), button, 0.01f, 0f));
		Assert.False(UIKit.CheckPointInsideButton(new Vector2(512, 465), button, 0.01f, 0f));
		// The border trims the rect, so 420 across and 400 up now miss while 600,320 still hits.
		UIButton.setButtonBorder(button, 0.05f, 0f, 0.1f, 0f);
		Assert.False(UIKit.CheckPointInsideButton(new Vector2(420, 384), button));
		Assert.False(UIKit.CheckPointInsideButton(new Vector2(512, 400), button));
		Assert.True(UIKit.CheckPointInsideButton(new Vector2(600, 320), button));
		// A null object, or one with no GUITexture, is never hit.
		Assert.False(UIKit.CheckPointInsideButton(new Vector2(512, 384), null));
		Assert.False(UIKit.CheckPointInsideButton(new Vector2(512, 384), new GameObject("plain")));
	}

	[Fact]
	public void DisabledButtonsTurnGreyUnlessTheEffectIsOff()
	{
		var button = Button(0.5f, 0.5f);
		Assert.True(UIButton.isEnableButton(button));
		UIButton.disableButton(button);
		Assert.False(UIButton.isEnableButton(button));
		Assert.Equal(game.disableColor, button.guiTexture.color);
		UIButton.enableButton(button);
		Assert.True(UIButton.isEnableButton(button));
		Assert.Equal(game.enableColor, button.guiTexture.color);
		// With the effect off, disabling still counts, but the colour stays enableColor.
		UIButton.setButtonDisableEffect(button, false);
		UIButton.disableButton(button);
		Assert.False(UIButton.isEnableButton(button));
		Assert.Equal(game.enableColor, button.guiTexture.color);
	}
}
