/*
 * Drives the game through host/ commands, one test per job, starting from the main menu that the
 * GameTest constructor loads. Most tests click through menus with Do, while later ones jump
 * straight into a level scene with Play and advance time with wait. Ads() returns and clears the
 * ad lines printed since its last call, so each ad assertion counts only the ads from the steps
 * after the previous call.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using Xunit;

/// <summary>
/// One test for each job of the game, numbered as in shared/jobs.md.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void Job01_MainMenu()
	{
		Assert.True(Shown("MainUi"));
		Assert.Contains("main", admob.Admob.Instance().banners);
		Assert.True(admob.Admob.Instance().isInterstitialReady() && Advertisement.IsReady() && HZInterstitialAd.IsAvailable()
			&& AppLovin.IsIncentInterstitialReady() && Vungle.isAdvertAvailable("YOUR_VUNGLE_PLACEMENT_ID"));
		Do("click SettingsButton", "slide Volume 0.3");
		Assert.Equal(0.3f, AudioListener.volume);
		Do("click SettingsBack", "click MainButton", "click LevelsBack");
		Assert.False(Shown("SettingsUI") || Shown("LevelsUI"));
		// Engine.printed was cleared when the test started, so only the interstitial shown during
		// these menu clicks is counted.
		Assert.Equal(new[] { "ad: AdMob interstitial" }, Ads());
		Do("click RateUsButton", "click MorebyusButton", "click PrivacyPolicyButton");
		// Ads() above cleared the printed lines, so this count covers only the three buttons just
		// clicked.
		Assert.Equal(3, Engine.printed.FindAll(line => line.StartsWith("open URL https://")).Count);
		Do("key Escape");
		Assert.True(Shown("QuitUi"));
		// Ads() skips the URL lines still in Engine.printed, so only the ad shown with the quit
		// panel counts.
		Assert.Single(Ads());
		Do("click QuitNoButton");
		Assert.False(Shown("QuitUi"));
		Do("key Escape", "click QuitYesbButton");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Job02_LevelChoice()
	{
		PlayerPrefs.SetInt("Level3", 1);
		Do("click MainButton", "click Level02");
		Assert.True(Shown("lock2"));
		Assert.False(Shown("lock3") || Shown("ControlsUI"));
		Do("click Level03");
		Assert.True(Shown("ControlsUI"));
		// Level 3 keeps its own level number but loads scene 1, the scene that levels up to 5
		// share.
		Assert.Equal(3, Levels_Script.levelNo);
		Assert.Equal(1, MainMenu.Leveltoload);
		Do("click ControlsBack");
		Assert.False(Shown("ControlsUI"));
		Assert.Single(Ads());
		Do("click Level03", "click AccelerometerControls");
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Equal(11, Application.loadedLevel);
	}

	[Fact]
	public void Job03_CharacterAndRideSelection()
	{
		PlayerPrefs.SetInt("money", 1200);
		Do("click MainButton", "click Level01", "click ButtonsControl", "click NextCharacter");
		Assert.Equal("1200", Text("Money"));
		Assert.Equal("200 $", Text("Price"));
		Do("click UnlockFuction");
		// With 1200 saved, the second character costs 200, so unlocking it leaves 1200 - 200 =
		// 1000.
		Assert.Equal("1000", Text("Money"));
		Assert.True(Shown("NextButton"));
		Do("click NextCharacter", "click NextCharacter", "click NextCharacter");
		Assert.True(Shown("Character4"));
		Assert.Equal("1000 $", Text("Price"));
		Do("click PreviousCharacter", "click PreviousCharacter", "click GotoRide_Selection", "click NextRide", "click NextRide");
		Assert.True(Shown("Ride2"));
		Assert.False(Shown("Character2"));
		Do("click PlayFunction");
		// The choices are saved as char 2 and ride 2 before the loading scene, 10, starts.
		Assert.Equal(2, PlayerPrefs.GetInt("char"));
		Assert.Equal(2, PlayerPrefs.GetInt("ride"));
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void Job04_Loading()
	{
		PlayerPrefs.SetInt("Level6", 1);
		Do("click MainButton", "click Level06", "click ButtonsControl");
		Engine.printed.Clear();
		Do("click PlayFunction");
		Assert.Equal(10, Application.loadedLevel);
		Assert.Single(Ads());
		Assert.Contains("loading", admob.Admob.Instance().banners);
		Do("wait 2.9");
		// The loading scene holds for 3 seconds: at 2.9 it is still scene 10, and at 3.1 it is
		// scene 2, which Level06 maps to (6 - 4).
		Assert.Equal(10, Application.loadedLevel);
		Do("wait 0.2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Job05_LevelStart()
	{
		PlayerPrefs.SetInt("Level4", 1);
		PlayerPrefs.SetInt("char2", 1);
		Do("click MainButton", "click Level04", "click ButtonsControl", "click NextCharacter", "click GotoRide_Selection",
			"click NextRide", "click PlayFunction", "wait 3");
		Assert.Equal(1, Application.loadedLevel);
		// Level 4 allows 30 seconds, and only its own start point, its own finish and the picked
		// character and ride are in use.
		Assert.Equal(30f, GameObject.Find("LevelTimer").GetComponent<UnityEngine.UI.Slider>().maxValue);
		Assert.Equal(GameObject.Find("Start4").transform.position.x, GameObject.Find("Player").transform.position.x);
		Assert.True(Shown("Finish4"));
		Assert.False(Shown("Finish1") || Shown("Character1") || Shown("Ride1"));
		Assert.True(Shown("Character2") && Shown("Ride2"));
		Assert.Equal("board", GameObject.Find("Banda2").GetComponent<Animation>().playing);
	}

	[Fact]
	public void Job06_Failing()
	{
		Play(1, 1);
		Do("wait 19.9");
		// Level 1 allows 20 seconds, so after 19.9 the slider holds about 0.1 and the fail panel
		// has not appeared yet.
		Assert.InRange(Value("LevelTimer"), 0.05f, 0.15f);
		Assert.False(Shown("BeforeFailPanel"));
		Do("wait 0.2");
		Assert.Equal("3", Text("FailTimer"));
		Do("wait 2.7");
		// The countdown began at 20 s, so the failed screen is absent at 22.8 s and present at
		// 23.2 s. An ad still shows one wait later, although timeScale is 0.
		Assert.False(Shown("FailedUI"));
		Do("wait 0.4");
		Assert.True(Shown("FailedUI"));
		Assert.Equal(0f, Time.timeScale);
		Do("wait 1");
		Assert.Single(Ads());
	}

	[Fact]
	public void Job07_Finishing()
	{
		Play(1, 1);
		Do("speed 70", "wait 1", "speed 0", "touch Finish1");
		Assert.True(Shown("CompleteUI"));
		// One second at speed 70 earns a speed bonus of 5.10, and with no air time the total is
		// the time saved plus 5.10.
		Assert.Equal("5.10", Text("SpeedBonus"));
		Assert.Equal("0.00", Text("AirBonus"));
		float total = float.Parse(Text("TimeSaved"), System.Globalization.CultureInfo.InvariantCulture) + 5.1f;
		Assert.Equal(total.ToString("F2"), Text("TotalPoints"));
		Do("wait 1");
		// Money starts at 0, so it becomes the rounded total; ScoringFunction stores the unrounded
		// total under level1points.
		Assert.Equal(Mathf.RoundToInt(total), PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
		Assert.Single(Ads());
		Do("click ScoringFunction");
		Assert.Equal(total, PlayerPrefs.GetFloat("level1points"), 2);
	}

	[Fact]
	public void Job08_PauseAndLevelMenus()
	{
		Play(2);
		Do("click PauseButton");
		Assert.True(Shown("PauseUI"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Single(Ads());
		Do("click ResumeButton", "wait 1");
		Assert.False(Shown("PauseUI"));
		// Scene 2's timer starts at 50 seconds and paused time is not counted, so one running
		// second leaves about 49; Restart brings it back to 50.
		Assert.InRange(Value("LevelTimer"), 48.9f, 49.1f);
		Do("key Escape");
		Assert.True(Shown("QuitUI"));
		Assert.Equal(0f, Time.timeScale);
		Do("click QuitNoButton");
		Assert.True(Shown("PauseUI") && !Shown("QuitUI"));
		Do("click RestartButton");
		Assert.False(Shown("PauseUI"));
		Assert.InRange(Value("LevelTimer"), 49.9f, 50f);
		Do("click NextButton");
		Assert.True(Shown("LevelsUI") && !Shown("MainUi"));
		Play(2);
		Do("click MainMenuButton");
		// The main menu button passes through the loading scene, 10, which reaches scene 0 after 3
		// seconds.
		Assert.Equal(10, Application.loadedLevel);
		Do("wait 3.1");
		Assert.Equal(0, Application.loadedLevel);
		Play(2);
		Do("click QuitYesButton");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Job09_AirTimeAndSpeedingBonus()
	{
		Play(3);
		Do("speed 70", "wait 1");
		// As in Job07, one second at speed 70 reads 5.10, and the radial blur stays on only while
		// speeding.
		Assert.True(GameObject.Find("MainCamera").GetComponent<CameraFilterPack_Blur_Radial_Fast>().enabled);
		Assert.Equal("5.10", Text("SpeedingText"));
		Do("speed 0");
		Assert.False(GameObject.Find("MainCamera").GetComponent<CameraFilterPack_Blur_Radial_Fast>().enabled);
		Do("leave Ground", "wait 1");
		Assert.Equal("5.10", Text("AirtimeText"));
		Do("touch Ground");
		Assert.False(Shown("AirtimeUi") || Shown("SpeedingUi"));
		Do("touch Finish");
		Assert.Equal("5.10", Text("AirBonus"));
		Assert.Equal("5.10", Text("SpeedBonus"));
		Play(4);
		Do("leave Ground", "wait 1");
		Assert.False(Shown("AirtimeUi"));
	}

	[Fact]
	public void Job10_ShockWavePickup()
	{
		Play(2);
		CameraFilterPack_Distortion_ShockWave shockWave = GameObject.Find("MainCamera").GetComponent<CameraFilterPack_Distortion_ShockWave>();
		Do("touch ShockWave", "wait 0.9");
		// The shock wave effect and the pickup last about one second: both are still on at 0.9 s
		// and gone by 1.1 s.
		Assert.True(shockWave.enabled && Shown("ShockWave"));
		Do("wait 0.2");
		Assert.False(shockWave.enabled || Shown("ShockWave"));
	}

	[Fact]
	public void Job11_SpinningObjects()
	{
		Play(2);
		Do("wait 0.5");
		Assert.Equal(130f, GameObject.Find("Spinner").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void Job12_CameraFollow()
	{
		Play(1, 2);
		Do("wait 5");
		// The player stands at (100, 0, 0) facing +x, so the cameras end 10 behind and 5 above.
		foreach (string name in new[] { "MainCamera", "FollowCamera" })
		{
			Transform camera = GameObject.Find(name).transform;
			// Player x 100 minus 10 gives x 90, facing +x is a yaw of 90, and looking down 5 over
			// 10 gives a pitch of atan(5/10) ≈ 26.57 degrees.
			Assert.Equal(90f, camera.position.x, 1);
			Assert.Equal(5f, camera.position.y, 1);
			Assert.Equal(0f, camera.position.z, 1);
			Assert.Equal(90f, camera.eulerAngles.y, 1);
			Assert.Equal(26.57f, camera.eulerAngles.x, 1);
		}
	}

	[Fact]
	public void Job13_TimedObjects()
	{
		Do("click MainButton", "wait 60.1");
		// After 60.1 seconds on the levels panel, the panel has closed and the main menu is back.
		Assert.True(Shown("MainUi") && !Shown("LevelsUI"));
		Play(2);
		Do("wait 2.1");
		// The checks are timed from the level start: placeholder 1 is there at 2.1 s, placeholder
		// 2 is gone by 4.1 s, the debris is replaced by its parts by 5.1 s, and placeholder 3 is
		// gone by 6.1 s.
		Assert.True(Shown("Placeholder1"));
		Do("wait 2");
		Assert.False(Shown("Placeholder2"));
		Do("wait 1");
		Assert.False(Shown("Debris"));
		Assert.True(Shown("DebrisPart"));
		Assert.True(Shown("Placeholder3"));
		Do("wait 1");
		Assert.False(Shown("Placeholder3"));
	}
}
