/*
 * Runs a level's in-game flow: pausing and resuming, scheduling the win and loss panels, and
 * leaving for other scenes, with banner and interstitial ads placed around each step. Start
 * applies the saved sound setting, resets the time scale and reads the level number. complete and
 * failed only schedule their panels two seconds later through Invoke. The Ads flag limits the
 * panel interstitial to one per scene load. Score, unlocks and sound live in PlayerPrefs keys that
 * the menu and selection screens also read or write.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameStat : MonoBehaviour
{

    public GameObject pause_Panel;
    public GameObject failed_Panel;
    public GameObject complete_Panel;
    public Slider mySlider;
    public GameObject camScr;
    int level;
    /// <summary>
    /// Set once a panel has tried an interstitial, so a later panel in the same scene skips it; a
    /// fresh scene load resets it to the inspector value.
    /// </summary>
    public bool Ads;
    /// <summary>
    /// Static, so it survives scene loads; home sets it whenever it shows an interstitial on the
    /// way to the menu.
    /// </summary>
    public static bool AdmobSplash = false;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner,
				admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
        }

        // Any value other than "off", including an unset key, turns sound on.
        if(PlayerPrefs.GetString("sound")=="off")
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
        // Needed because pause leaves timeScale at 0, and loading a scene does not reset it.
        Time.timeScale = 1;
        // int.Parse throws if the stored levelName is not a number, so that preference must hold
        // digits.
        level=int.Parse(PlayerPrefs.GetString("levelName"));
        print("A" + level);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void pause()
    {
        AudioListener.volume = 0;
        // Freezes physics and scaled-time Invoke calls until resume sets the scale back to 1.
        Time.timeScale = 0;
        pause_Panel.SetActive(true);
        print("Paused");
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().removeBanner("defaultBanner");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle,
				admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
            // Tries the providers in turn and shows at most one interstitial; if none is ready,
            // nothing is shown.
            if (Advertisement.IsReady())
            {
				Advertisement.Show ();
			}
            else if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.fetch();
                Heyzap.HZInterstitialAd.show();
            }
            else if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
        }
        
    }
    public void complete()
    {
        // Each completion adds 500, even when replaying a level already beaten.
        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 500);
        Invoke("showCompletePanel", 2);
        // Unlocks only when this is the newest reachable level: with level 3 and unlockLevels 2,
        // it becomes 3; replaying level 2 afterwards leaves it at 3.
        if (PlayerPrefs.GetInt("unlockLevels") == level - 1)
        {
            PlayerPrefs.SetInt("unlockLevels", PlayerPrefs.GetInt("unlockLevels") + 1);
        }
    }
    public void failed()
    {
        // Invoke counts scaled time, so the two-second delay does not run out while the game is
        // paused.
        Invoke("showFailedPanel", 2);
    }
    public void resume()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner,
				admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
        }
        if (PlayerPrefs.GetString("sound") == "off")
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
        Time.timeScale = 1;
        pause_Panel.SetActive(false);
    }
    public void home()
    {
        // Code after the load request still runs in this call, so the ad calls below take effect.
        Application.LoadLevel("Main Menu");
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle,
				admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
                AdmobSplash = true;
            }
            else
            {
                StartApp.StartAppWrapper.init();
                StartApp.StartAppWrapper.showSplash();
            }
        }
    }
    public void restart()
    {
        if (PlayerPrefs.GetString("sound") == "off")
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
        // Reloads the current scene by index; a fresh GameStat then runs Start, which resets the
        // time scale, and the Ads flag returns to its inspector value.
        Application.LoadLevel(Application.loadedLevel);
       
    }
    public void next()
    {
        Application.LoadLevel("Level Selection");
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle,
				admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
        }
    }
    void showCompletePanel()
    {
        complete_Panel.SetActive(true);
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().removeBanner("defaultBanner");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle,
				admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
            
            if (!Ads)
            {
                if (Advertisement.IsReady())
                {
					Advertisement.Show ();
				}
                else if (Heyzap.HZInterstitialAd.IsAvailable())
                {
                    Heyzap.HZInterstitialAd.fetch();
                    Heyzap.HZInterstitialAd.show();
                }
                else if (admob.Admob.Instance().isInterstitialReady())
                {
                    admob.Admob.Instance().showInterstitial();
                    admob.Admob.Instance().loadInterstitial();
                }
                // Set even when no provider was ready, so this scene makes no second attempt.
                Ads = true;
            }
        }
    }

    void showFailedPanel()
    {
        failed_Panel.SetActive(true);
        if (!Ads)
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.fetch();
                Heyzap.HZInterstitialAd.show();
            }
            else if (Advertisement.IsReady())
            {
				Advertisement.Show ();
			}
            else if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
            admob.Admob.Instance().removeBanner("defaultBanner");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle,
				admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
            Ads = true;

        }
       
    }
}
