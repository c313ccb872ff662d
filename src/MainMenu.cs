/*
 * Drives the menu scene. Start chooses between the main panel and the level list, clears leftover
 * native banners and initializes each ad network. Update applies the volume slider, handles Escape
 * and hides the lock of every level whose unlock key is 1. Level buttons set Leveltoload, plus
 * Levels_Script.levelNo for scene 1, then open the controls panel. A controls button sets the
 * steering mode and loads build index 11.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;
using System;

public class MainMenu : MonoBehaviour
{
    public GameObject MainUi;
    public GameObject LevelsUI;
    public GameObject SettingsUI;
    public GameObject ControlsUI;
    public GameObject QuitUi;

    /// <summary>
    /// Build index for Loading_Script to load: 1 for levels 1 to 5, 2 to 9 for levels 6 to 13, and
    /// 0 for the menu.
    /// </summary>
    public static int Leveltoload;

    public Slider volume;

    #region GameObjects for locks in the end
    /// <summary>
    /// Each lock covers the button of the level with the same number; level 1 has no lock and is
    /// always selectable.
    /// </summary>
    public GameObject lock2;
    public GameObject lock3;
    public GameObject lock4;
    public GameObject lock5;
    public GameObject lock6;
    public GameObject lock7;
    public GameObject lock8;
    public GameObject lock9;
    public GameObject lock10;
    public GameObject lock11;
    public GameObject lock12;
    public GameObject lock13;
    #endregion
    void Start()
    {
        Time.timeScale = 1;
        #region advertsiements start here
        // next is true only after General.NextButton, so returning from a finished level lands on
        // the level list and skips the main-panel banner.
        if (General.next == true)
        {
            MainUi.SetActive(false);
            LevelsUI.SetActive(true);
            admob.Admob.Instance().removeNativeBanner("main");
        }
        else
        {
            MainUi.SetActive(true);
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 150), admob.AdPosition.MIDDLE_RIGHT, 0, "YOUR_ADMOB_NATIVE_MAIN_ID", "main");
        }
        #endregion
        #region disabling na
        // Resets volume to full on every menu load; Update copies it into AudioListener.volume
        // each frame.
        volume.value = 1;
        admob.Admob.Instance().removeNativeBanner("panel");
        admob.Admob.Instance().removeNativeBanner("char");
        admob.Admob.Instance().removeNativeBanner("loading");
        #endregion
        #region start all the aid networks
        // Each network is started and an ad is preloaded here so that one can be ready when later
        // scenes check.
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        admob.Admob.Instance().loadInterstitial();

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
        HZInterstitialAd.Fetch();

        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.loadAd();

        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();

        // Vungle.init takes the placement IDs as a string array, so the dictionary's keys are
        // copied into an array sized to their count.
        var placements = new Dictionary<string, bool>()
        {
            {"YOUR_VUNGLE_PLACEMENT_ID", false}
        };
        var placementKeys = new string[placements.Keys.Count];
        placements.Keys.CopyTo(placementKeys, 0);
        Vungle.init("YOUR_VUNGLE_APP_ID", placementKeys);

        Vungle.loadAd("YOUR_VUNGLE_PLACEMENT_ID");
        #endregion

        StartApp.StartAppWrapper.showSplash();
    }

    void Update()
    {
        #region keydown back
        // Escape tries a Vungle ad, or a StartApp one if none is available, then opens the quit
        // prompt without pausing time.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Vungle.isAdvertAvailable("YOUR_VUNGLE_PLACEMENT_ID"))
            {
                Vungle.playAd("YOUR_VUNGLE_PLACEMENT_ID");
            }
            else
            {
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
            }

            QuitUi.SetActive(true);
        }
        #endregion
        #region Global volume
        AudioListener.volume = volume.value;
        #endregion
        #region Levels locks sorting

        // Checked every frame so a lock disappears as soon as its key becomes 1; nothing here
        // shows a lock again.
        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            lock2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            lock3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            lock4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            lock5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            lock6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            lock7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            lock8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            lock9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            lock10.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            lock11.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level12") == 1)
        {
            lock12.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level13") == 1)
        {
            lock13.SetActive(false);
        }
        #endregion
    }

    #region Targeting buttons
    public void MainButton()
    {
        admob.Admob.Instance().removeNativeBanner("main");
        MainUi.SetActive(false);
        LevelsUI.SetActive(true);
    }

    public void SettingsButton()
    {
        admob.Admob.Instance().removeNativeBanner("main");
        SettingsUI.SetActive(true);
    }

    public void RateUsButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hoverboardrush");
    }

    public void MorebyusButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID&hl=en");
    }

    public void PrivacyPolicyButton()
    {
        Application.OpenURL("https://privacy.example/privacy-policy/");
    }

    public void QuitYesbButton()
    {
        admob.Admob.Instance().removeNativeBanner("main");
        Application.Quit();
    }

    public void QuitNoButton()
    {
        QuitUi.SetActive(false);
    }

    /// <summary>
    /// Levels 1 to 5 share scene 1 and set levelNo, so Levels_Script and General pick the right
    /// start point and timer.
    /// </summary>
    public void Level01()
    {
        Levels_Script.levelNo = 1;
        Leveltoload = 1;
        ControlsUI.SetActive(true);
    }

    public void Level02()
    {
        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            Levels_Script.levelNo = 2;
            Leveltoload = 1;
            ControlsUI.SetActive(true);
        }
    }

    public void Level03()
    {
        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            Levels_Script.levelNo = 3;
            Leveltoload = 1;
            ControlsUI.SetActive(true);
        }
    }

    public void Level04()
    {
        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            Levels_Script.levelNo = 4;
            Leveltoload = 1;
            ControlsUI.SetActive(true);
        }
    }

    public void Level05()
    {
        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            Levels_Script.levelNo = 5;
            Leveltoload = 1;
            ControlsUI.SetActive(true);
        }
    }

    /// <summary>
    /// Levels 6 to 13 each have their own scene, so only Leveltoload changes: level 6 is build
    /// index 2 and level 13 is index 9. levelNo keeps its last value, which General and
    /// Levels_Script read only in scene 1.
    /// </summary>
    public void Level06()
    {
        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            Leveltoload = 2;
            ControlsUI.SetActive(true);
        }
    }

    public void Level07()
    {
        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            Leveltoload = 3;
            ControlsUI.SetActive(true);
        }
    }

    public void Level08()
    {
        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            Leveltoload = 4;
            ControlsUI.SetActive(true);
        }
    }

    public void Level09()
    {
        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            Leveltoload = 5;
            ControlsUI.SetActive(true);
        }
    }

    public void Level10()
    {
        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            Leveltoload = 6;
            ControlsUI.SetActive(true);
        }
    }

    public void Level11()
    {
        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            Leveltoload = 7;
            ControlsUI.SetActive(true);
        }
    }

    public void Level12()
    {
        if (PlayerPrefs.GetInt("Level12") == 1)
        {
            Leveltoload = 8;
            ControlsUI.SetActive(true);
        }
    }

    public void Level13()
    {
        if (PlayerPrefs.GetInt("Level13") == 1)
        {
            Leveltoload = 9;
            ControlsUI.SetActive(true);
        }
    }
    #endregion

    #region backButtons Targeting
    public void SettingsBack()
    {
        SettingsUI.SetActive(false);
    }

    /// <summary>
    /// Shows a full-screen ad before going back to the main panel, an admob interstitial if one is
    /// ready and StartApp otherwise.
    /// </summary>
    public void LevelsBack()
    {
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();            
        }
        else
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }

        LevelsUI.SetActive(false);
        MainUi.SetActive(true);
    }

    /// <summary>
    /// The three control buttons set the two RCC_Settings steering flags to one of three
    /// combinations, with both off for buttons, then load build index 11; the earlier level
    /// button's Leveltoload decides the scene after that.
    /// </summary>
    public void ButtonsControl()
    {
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;

        Application.LoadLevel(11);
    }

    public void SteeringsControls()
    {
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = true;

        Application.LoadLevel(11);
    }

    public void AccelerometerControls()
    {
        RCC_Settings.Instance.useAccelerometerForSteering = true;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;

        Application.LoadLevel(11);
    }

    public void ControlsBack()
    {
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }
        else
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }

        ControlsUI.SetActive(false);
    }
    #endregion
}
