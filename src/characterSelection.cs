/*
 * Runs the character selection screen. One character and its camera are active at a time, chosen
 * by index i and moved by the left and right buttons. Update polls every frame, refreshing the
 * score text and the lock image and buttons for whichever character is active. Characters 1 and 2
 * are bought with score through unlock, which marks ownership as 2 in the number and number1
 * preferences.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class characterSelection : MonoBehaviour
{
    public GameObject[] players;
    /// <summary>
    /// Index into players and cams; Start sets it to 0, and left and right keep it between 0 and 2.
    /// </summary>
    public int i = 0;

    public Animation[] myAnims;
    Animation spiderCamAnim;
    Animation superCamAnim;
    Animation hulkCamAnim;

    public GameObject[] cams;
    public GameObject lockImage;
    public Button selectChar;
    public Button unlockButton;
    public bool flag;
    public Text score;
    public Text price;
    public GameObject buttonSound;


    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 50),
				admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
        }
        if (PlayerPrefs.GetString("sound") == "off")
        {
            AudioListener.volume = 0;
        }
        // Only index 0 is activated here; the other characters keep whatever active state the
        // scene gave them.
        i = 0;
        flag = true;
        players[0].SetActive(true);
        cams[0].SetActive(true);
        spiderCamAnim = cams[0].GetComponent<Animation>();
        // Slows each camera's animation clip to a tenth of normal speed.
        spiderCamAnim["spiderAnim"].speed = 0.1f;
        superCamAnim = cams[1].GetComponent<Animation>();
        superCamAnim["superAnim2"].speed = 0.1f;
        hulkCamAnim = cams[2].GetComponent<Animation>();
        print(PlayerPrefs.GetInt("number"));
        print(PlayerPrefs.GetInt("number1"));
        hulkCamAnim["hulkAnim"].speed = 0.1f;

    }

    // Update is called once per frame
    void Update()
    {
        // Polling every frame keeps the shown score current right after unlock spends it.
        score.text = "$" + PlayerPrefs.GetInt("score").ToString();
        if (players[0].activeInHierarchy)
        {
            lockImage.SetActive(false);
            selectChar.interactable = true;
            unlockButton.gameObject.SetActive(false);
        }
        // A value of 2 marks character 1 as bought; any other value, including an unset key, shows
        // it as locked with its price.
        if (players[1].activeInHierarchy && PlayerPrefs.GetInt("number") == 2)
        {
            lockImage.SetActive(false);
            selectChar.interactable = true;
            unlockButton.gameObject.SetActive(false);
            price.text = "$2000";



        }
        else if (players[1].activeInHierarchy)
        {
            price.text = "$2000";
            lockImage.SetActive(true);
            selectChar.interactable = false;
            unlockButton.gameObject.SetActive(true);
        }

        if (players[2].activeInHierarchy && PlayerPrefs.GetInt("number1") == 2)
        {

            lockImage.SetActive(false);
            price.text = "$4000";
            selectChar.interactable = true;
            unlockButton.gameObject.SetActive(false);

        }
        else if (players[2].activeInHierarchy)
        {
            price.text = "$4000";
            lockImage.SetActive(true);
            selectChar.interactable = false;
            unlockButton.gameObject.SetActive(true);
        }
    }

    public void selectButton()
    {
        buttonSound.SetActive(true);
        // Saves the chosen character's GameObject name in the player preference before loading
        // level selection.
        PlayerPrefs.SetString("player", players[i].name);
        Application.LoadLevel("Level Selection");

    }


    public void backtButton()
    {
        buttonSound.SetActive(true);
        Application.LoadLevel("Main Menu");
    }
    public void right()
    {
        buttonSound.SetActive(true);
        // Hides the click sound object again after 0.7 seconds, so the next press can activate it
        // anew.
        Invoke("buttonOff", 0.7f);
        // Stops at index 2: with i at 1 it moves to 2, and at 2 nothing happens.
        if (i <= 1)
        {
            if (players[i].name == PlayerPrefs.GetString("player1") ||
               players[i].name == PlayerPrefs.GetString("player2"))
            {
                if (players[i].activeInHierarchy)
                {

                    lockImage.SetActive(false);
                    selectChar.interactable = true;
                    unlockButton.gameObject.SetActive(false);
                }
            }
            i++;
            players[i].SetActive(true);
            cams[i].SetActive(true);
            // The new character and camera are shown before the old pair is hidden.
            cams[i - 1].SetActive(false);
            players[i - 1].SetActive(false);
        }
    }
    public void left()
    {
        buttonSound.SetActive(true);
        Invoke("buttonOff", 0.7f);
        if (i > 0)
        {
            if (players[i].name == PlayerPrefs.GetString("player1") ||
                players[i].name == PlayerPrefs.GetString("player2"))
            {
                if (players[i].activeInHierarchy)
                {

                    lockImage.SetActive(false);
                    selectChar.interactable = true;
                    unlockButton.gameObject.SetActive(false);
                }
            }
            players[i].SetActive(false);
            cams[i].SetActive(false);
            i--;

            players[i].SetActive(true);
            cams[i].SetActive(true);
        }
    }


    public void unlock()
    {

        // Charges only for the character on screen, and only when the score covers the price. With
        // 2500 on character 1, the score drops to 500 and number becomes 2. With 1500, nothing
        // changes.
        if (players[1].activeInHierarchy && PlayerPrefs.GetInt("score") >= 2000)
        {
            PlayerPrefs.SetInt("number", 2);
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 2000);
        }
        if (players[2].activeInHierarchy && PlayerPrefs.GetInt("score") >= 4000)
        {
            PlayerPrefs.SetInt("number1", 2);
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 4000);
        }


    }
    /// <summary>
    /// Target of the Invoke calls in left and right.
    /// </summary>
    void buttonOff()
    {
        buttonSound.SetActive(false);
    }

}
