/*
 * Runs one gameplay scene's timer display and end states. Start resets the static flags, turns on
 * the character and ride saved in PlayerPrefs and clears leftover native banners. Update then
 * copies Levels_Script.leveltimer into the slider and text on every frame. Setting the static
 * complete or failed field ends a run; Levels_Script and Obstacle set failed. Update then shows
 * the result panel, or pays out and unlocks on completion, or runs a three-second countdown before
 * FailedForSure on failure. Full-screen ads are tried in a fixed order, and the shared ad flag
 * lets the complete and fail paths show at most one per scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;


public class General : MonoBehaviour
{
    public GameObject player;

    /// <summary>
    /// Found again by tag in Start when a known character is chosen; Update plays one of its clips
    /// on every frame, so it must be set by then.
    /// </summary>
    public Animation Banda;

    public GameObject PauseUI;
    public GameObject CompleteUI;
    public GameObject FailedUI;
    public GameObject Quitui;
    public GameObject beforeFailPanel;

    /// <summary>
    /// Its maxValue is set once per level in Update and its value follows the live countdown.
    /// </summary>
    public Slider LevelTimer;

    public Text Remainingtime;

    /// <summary>
    /// Set once the slider maximum matches the level, so the per-level switch in Update runs only
    /// until it succeeds; Start clears it on each scene load.
    /// </summary>
    bool once;

    /// <summary>
    /// These flags are static, so they outlive the component. Start must reset all three, or a flag
    /// left from the last run would end or redirect the new one at once. NextButton sets next for
    /// MainMenu to read after the menu scene loads.
    /// </summary>
    public static bool complete;
    public static bool failed;
    public static bool next;

    /// <summary>
    /// Shared by the completion and fail paths; once it is true, neither of them shows another
    /// full-screen ad in this scene load.
    /// </summary>
    bool ad;

    public Text timeSaved;
    public Text SpeedBonus;
    public Text Airtimeer;
    public Text TotalPoints;
    /// <summary>
    /// Remaining time plus air and speed bonus, recomputed on every frame while complete;
    /// ScoringFunction compares it with the stored best.
    /// </summary>
    float points;

    /// <summary>
    /// Seconds left on the pre-fail panel; Start resets it to 3, and it counts down only while
    /// failed is true.
    /// </summary>
    public float beforefailtimer;
    public Text failtimer;

    /// <summary>
    /// Indexed 0 to 3 by the char preference minus one, so the array needs four entries whenever
    /// that preference is 1 to 4.
    /// </summary>
    public GameObject[] Characters;
    public GameObject[] Rides;

    /// <summary>
    /// Guards the money payout, because the completion block runs again on every frame after
    /// complete is set.
    /// </summary>
    bool moneyOnce;

    

    void Start()
    {
        // A previous scene may have left time frozen at 0 by pausing or ending, so it is restored
        // before anything else moves.
        Time.timeScale = 1;

        moneyOnce = false;

        once = false;

        complete = false;
        failed = false;
        next = false;

        ad = false;

        beforefailtimer = 3;

        player = GameObject.FindGameObjectWithTag("Player");

        // The char preference picks the active character, 1 for Characters[0] through 4 for
        // Characters[3]. Banda is looked up by tag only after activation, because tag searches
        // skip inactive objects. Any other value, including the 0 that GetInt returns for an unset
        // key, keeps the scene's own setup and the inspector's Banda.
        switch (PlayerPrefs.GetInt("char"))
        {
            case 1:
                Characters[0].SetActive(true);
                Characters[1].SetActive(false);
                Characters[2].SetActive(false);
                Characters[3].SetActive(false);
                Banda = GameObject.FindGameObjectWithTag("Banda").GetComponent<Animation>();
                break;
            case 2:
                Characters[0].SetActive(false);
                Characters[1].SetActive(true);
                Characters[2].SetActive(false);
                Characters[3].SetActive(false);
                Banda = GameObject.FindGameObjectWithTag("Banda").GetComponent<Animation>();
                break;
            case 3:
                Characters[0].SetActive(false);
                Characters[1].SetActive(false);
                Characters[2].SetActive(true);
                Characters[3].SetActive(false);
                Banda = GameObject.FindGameObjectWithTag("Banda").GetComponent<Animation>();
                break;
            case 4:
                Characters[0].SetActive(false);
                Characters[1].SetActive(false);
                Characters[2].SetActive(false);
                Characters[3].SetActive(true);
                Banda = GameObject.FindGameObjectWithTag("Banda").GetComponent<Animation>();
                break;
        }

        // The ride preference switches between the two Rides; values other than 1 or 2 leave both
        // as placed in the scene.
        switch (PlayerPrefs.GetInt("ride"))
        {
            case 1:
                Rides[0].SetActive(true);
                Rides[1].SetActive(false);
                break;
            case 2:
                Rides[1].SetActive(true);
                Rides[0].SetActive(false);
                break;
        }

        // Clears native banners tagged panel and loading that earlier scenes may have left up;
        // Loading_Script is the one that shows the loading banner.
        admob.Admob.Instance().removeNativeBanner("panel");
        admob.Admob.Instance().removeNativeBanner("loading");       
    }


    void Update()
    {
        // Animation.Play on a clip that is already playing does not rewind it, so calling it every
        // frame simply holds the pose: board for ride 2, idle otherwise.
        if(PlayerPrefs.GetInt("ride") == 2)
        {
            Banda.Play("board");
        }
        else
        {
            Banda.Play("idle");
        }

        // F0 rounds to a whole number, so 2.6 seconds left shows 3 and 0.4 shows 0.
        failtimer.text = beforefailtimer.ToString("F0");

        #region Keydown back button
        // Escape pauses by freezing time and opens the quit prompt; QuitNoButton then returns to
        // the pause panel rather than resuming.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 0;
            Quitui.SetActive(true);
        }
        #endregion

        #region Set Level timers
        // Build index 1 hosts levels 1 to 5, chosen by Levels_Script.levelNo, while indexes 2 to 9
        // each hold one level. These maxima must match the starting values in Levels_Script.Start,
        // because a Slider clamps value to maxValue, so a larger start would just show a full bar.
        if (Application.loadedLevel == 1)
        {
            if (!once)
            {
                // Level 1 gets 20 seconds and levels 2 to 5 get 30. An unlisted levelNo leaves
                // once false, so this switch is retried every frame.
                switch (Levels_Script.levelNo)
                {
                    case 1:
                        LevelTimer.maxValue = 20;
                        Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                        once = true;
                        break;
                    case 2:
                        {
                            LevelTimer.maxValue = 30;
                            Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                            once = true;
                        }
                        break;
                    case 3:
                        {
                            LevelTimer.maxValue = 30;
                            Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                            once = true;
                        }
                        break;
                    case 4:
                        {
                            LevelTimer.maxValue = 30;
                            Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                            once = true;
                        }
                        break;
                    case 5:
                        {
                            LevelTimer.maxValue = 30;
                            Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                            once = true;
                        }
                        break;
                }
            }
        }
        else
        {
            if (!once)
            {
                // Scene 2 gets 50 seconds, scene 4 gets 90, and the rest 60 or 80, mirroring
                // Levels_Script.
                switch (Application.loadedLevel)
                {
                    case 2:
                        LevelTimer.maxValue = 50;
                        Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                        once = true;
                        break;
                    case 3:
                        LevelTimer.maxValue = 60;
                        Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                        once = true;
                        break;
                    case 4:
                        LevelTimer.maxValue = 90;
                        Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                        once = true;
                        break;
                    case 5:
                        LevelTimer.maxValue = 60;
                        Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                        once = true;
                        break;
                    case 6:
                        LevelTimer.maxValue = 60;
                        Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                        once = true;
                        break;
                    case 7:
                        LevelTimer.maxValue = 80;
                        Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                        once = true;
                        break;
                    case 8:
                        LevelTimer.maxValue = 60;
                        Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                        once = true;
                        break;
                    case 9:
                        LevelTimer.maxValue = 80;
                        Remainingtime.text = LevelTimer.maxValue.ToString("F2");
                        once = true;
                        break;
                }
            }
        }

        // Copied every frame, so the bar drains as Levels_Script counts down; once time is frozen
        // both stop at the remaining value.
        LevelTimer.value = Levels_Script.leveltimer;
        Remainingtime.text = LevelTimer.value.ToString("F2");
        #endregion        

        #region Completed
        // Update keeps running while Time.timeScale is 0, so this block repeats on every frame
        // after complete is set. The moneyOnce and ad flags limit payout and ads to one each,
        // while the text updates and unlock writes repeat with the same values.
        if (complete)
        {
            // Levels_Script's countdown stops once time is frozen, so the sum stays stable. For
            // example, 12.4 seconds left plus a 3.0 air bonus and a 4.2 speed bonus gives 19.6
            // points, shown as 19.60.
            points = Levels_Script.leveltimer + Airtime.finalairbonus + Airtime.finalspeedbonus;           

            timeSaved.text = Levels_Script.leveltimer.ToString("F2");

            SpeedBonus.text = Airtime.finalspeedbonus.ToString("F2");

            Airtimeer.text = Airtime.finalairbonus.ToString("F2");

            TotalPoints.text = points.ToString("F2");

            if (!moneyOnce)
            {
                // Adds the rounded points to saved money, so 19.6 adds 20; GetInt gives 0 when
                // money was never saved.
                PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + Mathf.RoundToInt(points));
                moneyOnce = true;
            }

            // Shows the first ready interstitial in turn and falls back to StartApp, which has no
            // readiness check. Each branch also places the native banner tagged panel at top left,
            // 280 by 280, or 280 by 300 in the fallback; the buttons remove it by that tag.
            if (!ad)
            {
                if (admob.Admob.Instance().isInterstitialReady())
                {
                    admob.Admob.Instance().showInterstitial();
                    // Queues the next admob interstitial right after showing this one, so later
                    // readiness checks can succeed.
                    admob.Admob.Instance().loadInterstitial();
                    admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 280), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
                    ad = true;
                }
                else
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 280), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
                    ad = true;
                }
                else
                if (AppLovin.IsIncentInterstitialReady())
                {
                    AppLovin.ShowInterstitial();
                    admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 280), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
                    ad = true;
                }
                else
                {
                    StartApp.StartAppWrapper.showAd();
                    StartApp.StartAppWrapper.loadAd();
                    admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 300), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
                    ad = true;
                }                 
            }  

            // Unlocks the following level's key. Level N in scene 1 sets LevelN+1, and scene k
            // from 2 to 8 sets Level(k+5), so scene 2, level 6, unlocks Level7. MainMenu reads the
            // same keys to hide locks and enable level buttons.
            if (Application.loadedLevel == 1 && Levels_Script.levelNo == 1)
            {
                PlayerPrefs.SetInt("Level2", 1);
            }

            if (Application.loadedLevel == 1 && Levels_Script.levelNo == 2)
            {
                PlayerPrefs.SetInt("Level3", 1);
            }

            if (Application.loadedLevel == 1 && Levels_Script.levelNo == 3)
            {
                PlayerPrefs.SetInt("Level4", 1);
            }

            if (Application.loadedLevel == 1 && Levels_Script.levelNo == 4)
            {
                PlayerPrefs.SetInt("Level5", 1);
            }

            if (Application.loadedLevel == 1 && Levels_Script.levelNo == 5)
            {
                PlayerPrefs.SetInt("Level6", 1);
            }

            if (Application.loadedLevel == 2)
            {
                PlayerPrefs.SetInt("Level7", 1);
            }

            if (Application.loadedLevel == 3)
            {
                PlayerPrefs.SetInt("Level8", 1);
            }

            if (Application.loadedLevel == 4)
            {
                PlayerPrefs.SetInt("Level9", 1);
            }

            if (Application.loadedLevel == 5)
            {
                PlayerPrefs.SetInt("Level10", 1);
            }

            if (Application.loadedLevel == 6)
            {
                PlayerPrefs.SetInt("Level11", 1);
            }

            if (Application.loadedLevel == 7)
            {
                PlayerPrefs.SetInt("Level12", 1);
            }

            if (Application.loadedLevel == 8)
            {
                PlayerPrefs.SetInt("Level13", 1);
            }

            // Freezing time stops the vehicle and Levels_Script's countdown while the completion
            // panel is shown.
            Time.timeScale = 0;
            CompleteUI.SetActive(true);
        }
        #endregion

        // failed stays true once set, so this runs every frame. The panel stays up while the
        // three-second grace timer counts down by deltaTime, which also holds still while paused.
        // After that, FailedForSure is called on every frame, and the ad flag limits those calls
        // to freezing time and showing the panel.
        if (failed)
        {
            if(beforefailtimer > 0)
            {
                beforefailtimer -= Time.deltaTime;
                beforeFailPanel.SetActive(true);
            }

            if(beforefailtimer <= 0)
            {
                FailedForSure();
            }
        }
    }


    

    /// <summary>
    /// This does not check or set the ad flag, so each pause tries a full-screen ad in the same
    /// order as completion before freezing time and opening the pause panel.
    /// </summary>
    public void PauseButton()
    {
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 300), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
        }
        else
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 300), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
        }
        else
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowInterstitial();
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 300), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
        }
        else
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 300), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
        }

        Time.timeScale = 0;
        PauseUI.SetActive(true);
    }

    /// <summary>
    /// Removes the banner the pause added and restores normal time; it is the only handler here
    /// that unfreezes the scene without reloading it.
    /// </summary>
    public void ResumeButton()
    {
        admob.Admob.Instance().removeNativeBanner("panel");
        Time.timeScale = 1;
        PauseUI.SetActive(false);
    }

    /// <summary>
    /// Reloads the current build index, and the new scene's Start methods reset the flags, time
    /// scale and level timer.
    /// </summary>
    public void RestartButton()
    {
        admob.Admob.Instance().removeNativeBanner("panel");
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Sets the static next before loading scene 0, so MainMenu.Start opens the level list instead
    /// of the main panel; General.Start clears it on the next gameplay load.
    /// </summary>
    public void NextButton()
    {
        admob.Admob.Instance().removeNativeBanner("panel");
        next = true;
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Loads build index 10 with Leveltoload at 0; Loading_Script loads whatever Leveltoload holds
    /// when its three-second timer ends.
    /// </summary>
    public void MainMenuButton()
    {
        admob.Admob.Instance().removeNativeBanner("panel");
        MainMenu.Leveltoload = 0;
        Application.LoadLevel(10);
    }

    public void QuitYesButton()
    {
        Application.Quit();
    }

    /// <summary>
    /// Time stays frozen and the pause panel returns, so play goes on only through ResumeButton.
    /// </summary>
    public void QuitNoButton()
    {
        Quitui.SetActive(false);
        PauseUI.SetActive(true);
    }

    /// <summary>
    /// Keeps a best score per level: points replaces the stored float only when it is strictly
    /// greater, and GetFloat gives 0 for a level never scored, so the first positive score is
    /// saved. Scene 1 uses level1points to level5points, and scene k from 2 to 9 uses
    /// level(k+4)points. points is filled in only while complete, so this must run after
    /// completion.
    /// </summary>
    public void ScoringFunction()
    {
        if(Application.loadedLevel == 1)
        {
            if(Levels_Script.levelNo == 1)
            {
                if(points >  PlayerPrefs.GetFloat("level1points"))
                {
                    PlayerPrefs.SetFloat("level1points", points);
                }
            }

            if (Levels_Script.levelNo == 2)
            {
                if (points > PlayerPrefs.GetFloat("level2points"))
                {
                    PlayerPrefs.SetFloat("level2points", points);
                }
            }

            if (Levels_Script.levelNo == 3)
            {
                if (points > PlayerPrefs.GetFloat("level3points"))
                {
                    PlayerPrefs.SetFloat("level3points", points);
                }
            }

            if (Levels_Script.levelNo == 4)
            {
                if (points > PlayerPrefs.GetFloat("level4points"))
                {
                    PlayerPrefs.SetFloat("level4points", points);
                }
            }

            if (Levels_Script.levelNo == 5)
            {
                if (points > PlayerPrefs.GetFloat("level5points"))
                {
                    PlayerPrefs.SetFloat("level5points", points);
                }
            }
        }

        if (Application.loadedLevel == 2)
        {

            if (points > PlayerPrefs.GetFloat("level6points"))
            {
                PlayerPrefs.SetFloat("level6points", points);
            }
        }

        if (Application.loadedLevel == 3)
        {

            if (points > PlayerPrefs.GetFloat("level7points"))
            {
                PlayerPrefs.SetFloat("level7points", points);
            }
        }

        if (Application.loadedLevel == 4)
        {

            if (points > PlayerPrefs.GetFloat("level8points"))
            {
                PlayerPrefs.SetFloat("level8points", points);
            }
        }

        if (Application.loadedLevel == 5)
        {

            if (points > PlayerPrefs.GetFloat("level9points"))
            {
                PlayerPrefs.SetFloat("level9points", points);
            }
        }

        if (Application.loadedLevel == 6)
        {

            if (points > PlayerPrefs.GetFloat("level10points"))
            {
                PlayerPrefs.SetFloat("level10points", points);
            }
        }

        if (Application.loadedLevel == 7)
        {

            if (points > PlayerPrefs.GetFloat("level11points"))
            {
                PlayerPrefs.SetFloat("level11points", points);
            }
        }

        if (Application.loadedLevel == 8)
        {

            if (points > PlayerPrefs.GetFloat("level12points"))
            {
                PlayerPrefs.SetFloat("level12points", points);
            }
        }

        if (Application.loadedLevel == 9)
        {

            if (points > PlayerPrefs.GetFloat("level13points"))
            {
                PlayerPrefs.SetFloat("level13points", points);
            }
        }
    }

    /// <summary>
    /// Ends the grace countdown early; with the timer at 0, Update's failed branch also goes
    /// straight to FailedForSure on later frames.
    /// </summary>
    public void SkipFaltuPanel()
    {
        beforefailtimer = 0;
        beforeFailPanel.SetActive(false);
        FailedForSure();
    }

    /// <summary>
    /// Uses the same ad order as completion except that Heyzap takes the second place. The ad flag
    /// it shares with completion allows one full-screen ad per scene load across both paths.
    /// </summary>
    public void FailedForSure()
    {
        if (!ad)
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
                admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 300), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
                ad = true;
            }
            else
                if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Show();
                admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 300), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
                ad = true;
            }
            else
                if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowInterstitial();
                admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 300), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
                ad = true;
            }
            else
            {
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
                admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 300), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "panel");
                ad = true;
            }
        }

        // Freezing time also stops Levels_Script's countdown and the grace timer, which is already
        // at or below zero by this point.
        Time.timeScale = 0;
        FailedUI.SetActive(true);
    }
}
