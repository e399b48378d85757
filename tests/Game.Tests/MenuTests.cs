using Xunit;
using static PlayerSession;

// Launch, Title, Parent zone, the Android keys, the offer-wall panel and the landscape screen, played from the player.
public class MenuTests
{
	[Fact]
	public void LaunchStartsThePluginsThenTitleWithItsGreetingOncePerRun()
	{
		string output = Play("wait 1;tap parentButton;wait 1;tap backButton;wait 1");
		InOrder(output, "[tapjoy] init TAPJOY_APP_ID", "[tapjoy] enablePaidAppWithActionID", "[admob] init", "[flurry] onStartSession",
			"[scene] Title", "[sound] Bgm/AlphabetCar_TitleScreen", "[sound] Sfx/time_to_learn", "[scene] Parent", "[scene] Title");
		Assert.Equal(1, Count(output, "Sfx/time_to_learn"));
		Assert.Equal(1, Count(output, "Bgm/AlphabetCar_TitleScreen"));
	}

	[Fact]
	public void TitleJumpsOnATapAndOpensGarageOrParent()
	{
		string output = Play("wait 1;tap 0.5 0.4;tap parentButton;wait 1;tap backButton;wait 1;tap startButton;wait 0.3;tap parentButton;wait 0.5");
		InOrder(output, "[scene] Title", "[anim] play_jump", "[sound] Sfx/horn", "[sound] Sfx/button_parents", "[scene] Parent",
			"[scene] Title", "[sound] Sfx/button_play", "[scene] Garage");
		// Once start is pressed, the screen takes no more taps.
		Assert.Equal(1, Count(output, "button_parents"));
	}

	[Fact]
	public void ParentZoneOpensEachStoreAddressAndGoesBack()
	{
		string output = Play("wait 1;tap parentButton;wait 1;tap bpButton;tap bfcButton1;tap bfcButton2;tap otherButton1;tap otherButton2;"
			+ "tap bfc2Button;tap bfc2HDButton;tap backButton;wait 1");
		InOrder(output, "[scene] Parent", "[url] http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=335136279",
			"id=310152448", "id=310152448", "path=dratero", "path=dratero", "id=343285680", "id=364188006", "[sound] Sfx/button_back", "[scene] Title");
	}

	[Fact]
	public void AndroidKeysMoveBetweenScenes()
	{
		string output = Play("wait 1;key Menu;wait 0.1;key Menu;wait 0.1;tap parentButton;wait 1;key Escape;wait 0.1;tap startButton;wait 1;"
			+ "key Escape;wait 0.1;tap startButton;wait 1;tap nextButton;wait 4;key Escape;wait 0.1;tap nextButton;wait 4;tap modeButton0;wait 1;"
			+ "key Escape;wait 0.1;key Menu;wait 0.1");
		InOrder(output, "[scene] Title", "[scene] Parent", "[scene] Title", "[scene] Parent", "[scene] Title", "[scene] Garage", "[scene] Title",
			"[scene] Garage", "[scene] ModeSelection", "[scene] Garage", "[scene] ModeSelection", "[scene] LevelSelection", "[scene] ModeSelection");
		Assert.DoesNotContain("[scene]", output.Substring(output.LastIndexOf("[scene] ModeSelection") + 5));
	}

	[Fact]
	public void BackOnTitleTogglesTheQuitPromptWhoseButtonsReturnOrQuit()
	{
		string output = Play("wait 1;key Escape;wait 0.1;show;tap _ReturnFromBack;wait 1;show;tap _infoBtn;key Escape;tap _ConfirmBack;wait 1;show");
		InOrder(output, "[scene] Title", "_ShowWhenBack0", "_HideWhenBack0", "[url] http://support.example/inapps/android/support/index.php?i={%22deviceId%22:%22stand-in-device-id%22}",
			"[quit]", "[flurry] onEndSession");
		Assert.Contains("_ShowWhenBack0", Section(output, 0));
		Assert.DoesNotContain("_HideWhenBack0", Section(output, 0));
		Assert.DoesNotContain("_ShowWhenBack0", Section(output, 1));
		Assert.Contains("_HideWhenBack0", Section(output, 1));
		Assert.DoesNotContain("startButton", output.Substring(output.IndexOf("[quit]")));
	}

	/// <summary>What the nth show printed, from its first line to the next sound, scene or show.</summary>
	private static string Section(string output, int n)
	{
		int at = -1;
		for (int i = 0; i <= n; i++) at = output.IndexOf("startButton (", at + 1);
		int end = output.IndexOf("[", at);
		return output.Substring(at, (end < 0 ? output.Length : end) - at);
	}

	[Fact]
	public void OfferWallPanelCallsTheTapjoyStandIn()
	{
		string output = Play("wait 0.1;scene TapjoyTest;button Init;button Show Offers;button Is Featured Ready?;button Show Featured;button Get Tap Points;"
			+ "button Spend 2 Tap Points;button Get Available Items;button Show Virtual Goods;button Create Banner;button Refresh Banner;"
			+ "button Destroy Banner;button Force Portrait Banner;button Force LandcapeLeft Banner;button Force LandcapeRight Banner");
		InOrder(output, "[scene] TapjoyTest", "[tapjoy] init YOUR_TAPJOY_APP_ID", "[tapjoy] showOffers", "[tapjoy] isFeaturedAppReady false",
			"[tapjoy] showFeaturedApp", "[tapjoy] getTapPoints 0", "[tapjoy] spendTapPoints 2 refused", "[tapjoy] getAvailableItems",
			"[tapjoy] showVirtualGoods", "[tapjoy] createBanner 0 0", "[tapjoy] refreshBanner", "[tapjoy] destroyBanner",
			"[tapjoy] rotateToOrientation Portrait", "[tapjoy] rotateToOrientation LandscapeLeft", "[tapjoy] rotateToOrientation LandscapeRight");
	}

	[Fact]
	public void ScreenFollowsLandscapeAndAnalyticsEndOnPauseAndQuit()
	{
		string output = Play("wait 1;orient LandscapeRight;wait 0.2;orient Portrait;wait 0.2;orient FaceUp;wait 0.2;orient LandscapeLeft;wait 0.2;background;quit");
		InOrder(output, "[scene] Title", "[screen] LandscapeRight", "[screen] LandscapeLeft", "[flurry] onEndSession", "[quit]", "[flurry] onEndSession");
		Assert.Equal(2, Count(output, "[screen]"));
	}
}
