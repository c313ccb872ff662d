/*
 * Shows an interstitial and a native banner tagged loading, waits three seconds, then loads the
 * build index in MainMenu.Leveltoload. Start sets the time scale to 1 first because the countdown
 * relies on deltaTime.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Loading_Script : MonoBehaviour
{

    float timer;
    
	void Start ()
    {
        Time.timeScale = 1;
        timer = 3f;

        admob.Admob.Instance().removeNativeBanner("panel");
        admob.Admob.Instance().removeNativeBanner("char");

        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(500, 260), admob.AdPosition.TOP_CENTER, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "loading");
        }
        else
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
            admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(500, 260), admob.AdPosition.TOP_CENTER, 0, "YOUR_ADMOB_NATIVE_PANEL_ID", "loading");
        }       

    }

	void Update ()
    {

        if(timer > 0)
        {
            timer -= Time.deltaTime;            
        }        

        // Calls the load on every frame until the new scene replaces this one; Leveltoload must
        // already hold the target index.
        if(timer <= 0)
        {
            Application.LoadLevel(MainMenu.Leveltoload);
        }
    }
}
