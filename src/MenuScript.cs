/*
 * Handles the main menu. Start resets the time scale, applies the saved sound setting and shows
 * the banner. Each public method is a button handler that loads a scene, opens a store page,
 * toggles sound or runs the quit confirmation.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuScript : MonoBehaviour
{
    public GameObject areYouSure;
    public GameObject buttonSound;
    // Use this for initialization
    void Start()
    {
        // Resets the scale in case a paused level left it at 0.
        Time.timeScale = 1;
        if (PlayerPrefs.GetString("sound") == "off")
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle,
				admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void play()
    {
        Application.LoadLevel("Character Selection");
        buttonSound.SetActive(true);
    }

    public void tutorial()
    {
        Application.LoadLevel("Tutorial");
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.superhero.fighter");
        print("Rate Us");
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        print("More Games");
    }

    public void soundOff()
    {
        // Persists the choice so every scene's Start applies it; soundOn writes "on".
        PlayerPrefs.SetString("sound", "off");
        AudioListener.volume = 0;
    }
    public void soundOn()
    {
        PlayerPrefs.SetString("sound", "on");
        AudioListener.volume = 1;
    }
    public void quit()
    {
        // Quitting takes two steps: this shows the confirmation panel, and yes or no settles the
        // choice.
        areYouSure.SetActive(true);
        admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner,
			admob.AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
    }
    public void yes()
    {
        Application.Quit();
    }
    public void no()
    {
        areYouSure.SetActive(false);
        // Restores the banner Start showed, replacing the one quit moved to the bottom center.
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle,
			admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
    }
}
