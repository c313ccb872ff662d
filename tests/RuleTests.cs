/*
 * Checks the rules behind the jobs: prices and the no-money panel, level locks and their scene
 * mapping, per-level time limits, unlocks and scores, the pre-fail countdown, and the order in
 * which ad networks are used.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void UnlockingTakesTheShownPriceElseTheNoMoneyPanelShowsFor3Seconds()
	{
		PlayerPrefs.SetInt("money", 700);
		Do("click MainButton", "click Level01", "click ButtonsControl", "click NextCharacter", "click NextCharacter", "click UnlockFuction");
		// From 700, the third character costs 500, leaving 200; the fourth costs more than that,
		// so it stays locked and the panel shows for 3 seconds.
		Assert.Equal(200, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("char3"));
		Do("click NextCharacter", "click UnlockFuction");
		Assert.True(Shown("NoMoneyPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("char4"));
		Do("wait 2.9");
		Assert.True(Shown("NoMoneyPanel"));
		Do("wait 0.2");
		Assert.False(Shown("NoMoneyPanel"));
		// A locked character is not saved as the one to play.
		Do("click PlayFunction");
		// char keeps its default 0, while ride 1 is still saved.
		Assert.Equal(0, PlayerPrefs.GetInt("char"));
		Assert.Equal(1, PlayerPrefs.GetInt("ride"));
		// Loading scene 11 directly reopens character selection, where the second character's 200
		// takes money to 0.
		Engine.Load(11);
		Engine.Step();
		Do("click NextCharacter", "click UnlockFuction");
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("char2"));
		Ads();
		Do("click BacktoMain");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("ad: AdMob interstitial", Ads()[0]);
	}

	[Fact]
	public void EachLevelButtonOpensOnlyOnceUnlockedAndPicksItsScene()
	{
		Do("click MainButton");
		for (int level = 2; level <= 13; level++)
		{
			Do("click Level" + level.ToString("D2"));
			Assert.False(Shown("ControlsUI"));
			PlayerPrefs.SetInt("Level" + level, 1);
			Do("click Level" + level.ToString("D2"));
			Assert.False(Shown("lock" + level));
			Assert.True(Shown("ControlsUI"));
			// Levels 2 to 5 load scene 1 with their own number. From level 6 on, the scene is
			// level - 4 and levelNo stays at 5, so Level09 gives scene 5.
			Assert.Equal(level <= 5 ? 1 : level - 4, MainMenu.Leveltoload);
			Assert.Equal(level <= 5 ? level : 5, Levels_Script.levelNo);
			Do("click ControlsBack");
		}
	}

	[Fact]
	public void EachLevelHasItsTimeLimitUnlocksTheNextAndScoresUnderItsOwnKey()
	{
		float[] limits = { 20, 30, 30, 30, 30, 50, 60, 90, 60, 60, 80, 60, 80 };
		for (int level = 1; level <= 13; level++)
		{
			// Touching the finish at once scores about the whole limit as time saved and unlocks
			// the next level (none after 13). The unlocked count across Level2..Level13 grows to
			// min(level, 12).
			Play(level <= 5 ? 1 : level - 4, level);
			Assert.Equal(limits[level - 1], GameObject.Find("LevelTimer").GetComponent<UnityEngine.UI.Slider>().maxValue);
			Assert.InRange(Value("LevelTimer"), limits[level - 1] - 0.05f, limits[level - 1]);
			Do("touch " + (level <= 5 ? "Finish" + level : "Finish"), "click ScoringFunction");
			Assert.Equal(level < 13 ? 1 : 0, PlayerPrefs.GetInt("Level" + (level + 1)));
			Assert.Equal(System.Math.Min(level, 12), Enumerable.Range(2, 12).Count(n => PlayerPrefs.GetInt("Level" + n) == 1));
			Assert.InRange(PlayerPrefs.GetFloat("level" + level + "points"), limits[level - 1] - 0.1f, limits[level - 1]);
		}
	}

	[Fact]
	public void ScoringKeepsTheBestTotal()
	{
		Play(1, 2);
		Do("touch Finish2", "click ScoringFunction");
		float best = PlayerPrefs.GetFloat("level2points");
		Play(1, 2);
		// Waiting 5 seconds lowers the total, so the stored best stays the first run's.
		Do("wait 5", "touch Finish2", "click ScoringFunction");
		Assert.Equal(best, PlayerPrefs.GetFloat("level2points"));
	}

	[Fact]
	public void PreFailCountdownHoldsWhilePausedAndCanBeSkipped()
	{
		Play(2);
		Do("hit Obstacle", "wait 1", "click PauseButton", "wait 5", "click ResumeButton");
		// The countdown drops from 3 to 2 after one second, and the 5 paused seconds do not count.
		Assert.Equal("2", Text("FailTimer"));
		Assert.False(Shown("FailedUI"));
		Do("click SkipFaltuPanel");
		Assert.True(Shown("FailedUI"));
		Assert.False(Shown("BeforeFailPanel"));
	}

	/// <summary>
	/// Plays scene 2, optionally uses up AdMob's interstitial first, and returns the one ad shown a
	/// second after the commands.
	/// </summary>
	static string AdAfter(bool admobUsedUp, params string[] commands)
	{
		Play(2);
		if (admobUsedUp)
		{
			admob.Admob.Instance().showInterstitial();
		}
		Ads();
		Do(commands);
		Do("wait 1");
		return Ads().Single();
	}

	[Fact]
	public void AdNetworksAreTriedInTheirOrderOncePerRun()
	{
		Do("key Escape", "key Escape");
		Assert.Equal(new[] { "ad: Vungle video YOUR_VUNGLE_PLACEMENT_ID", "ad: StartApp interstitial" }, Ads());
		string[][] runs = { new[] { "touch Finish" }, new[] { "hit Obstacle", "click SkipFaltuPanel" } };
		string[][] orders =
		{
			new[] { "AdMob interstitial", "Unity Ads video", "AppLovin interstitial", "StartApp interstitial" },
			new[] { "AdMob interstitial", "Heyzap interstitial", "AppLovin interstitial", "StartApp interstitial" }
		};
		for (int run = 0; run < 2; run++)
		{
			// The menu readies every network again.
			Engine.Load(0);
			Engine.Step();
			// Each network gives one ad per menu load: AdMob is used up by hand, and the earlier
			// passes used up the networks before, so pass i shows the i-th network. Finishing and
			// failing differ only in the second network.
			for (int i = 0; i < 4; i++)
			{
				Assert.Equal("ad: " + orders[run][i], AdAfter(i > 0, runs[run]));
			}
		}
	}
}
