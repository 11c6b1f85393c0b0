/*
 * Runs the level-select menu. On start it shows a banner ad when ADSUNLOCK is 0, mutes all audio
 * when sound is "off", and unlocks level buttons up to the stored unlockLevels index. selectLevel
 * may show an ad, stores the clicked button's name as levelName and loads the gameplay scene,
 * while back returns to character selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;
using admob;

public class levelScript : MonoBehaviour
{
    // List to store all levels
    public GameObject[] levels;
    public GameObject[] lockedLevels;
    public GameObject loading_panel;
    // Sound of button
    public GameObject buttonSound;
    // Use this for initialization
    void Start()
    {
        if(PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0,"defaultBanner");
        }
        if (PlayerPrefs.GetString("sound") == "off")
        {
            AudioListener.volume = 0;
        }
        int i = PlayerPrefs.GetInt("unlockLevels");
        print("Player Prefs Value " + i);
        // The bound is inclusive: unlockLevels 2 unlocks indices 0, 1 and 2. Both arrays need at
        // least i + 1 entries; an unset key reads as 0 and opens only the first level.
        for (int j = 0; j <= i; j++)
        {
            levels[j].GetComponent<Button>().interactable = true;
            lockedLevels[j].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void selectLevel()
    {
        if(PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            // A ready AdMob interstitial is shown and the next one requested; otherwise a StartApp
            // ad is loaded and shown.
            if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
            }
            else
            {
                StartApp.StartAppWrapper.loadAd();
                StartApp.StartAppWrapper.showAd();
            }
        }
        buttonSound.SetActive(true);
        // The clicked button's GameObject name becomes levelName, which the gameplay scripts
        // compare with "1" to "10". So buttons must be named with those numbers.
        var name = EventSystem.current.currentSelectedGameObject.name;
        print(name);
        Application.LoadLevel("MainLevel");
        PlayerPrefs.SetString("levelName",name);
        loading_panel.SetActive(true);
    }

    public void back()
    {
        buttonSound.SetActive(true);
        Application.LoadLevel("Character Selection");
    }

}
