/*
 * Shows a level's objective as typed text and then hands control to gameplay. Awake writes the
 * briefing for the stored levelName into textComp. Start moves that text into message, clears the
 * label and starts the TypeText coroutine. Update watches the letter counter i to enable OK and
 * stop the typing sound. okButton hides the objective panels, enables timerScript and the gameplay
 * objects, and turns on every HUD Image and the time Text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class objectiveScript : MonoBehaviour {
    private string message;
    public Text textComp;
    private int letterCount;
    /// <summary>
    /// i counts the letters TypeText has added so far. Update compares it with letterCount, which
    /// is message.Length captured in Start.
    /// </summary>
    public int i = 0;
    /// <summary>
    /// flag stays true until the OK button has been enabled, so that step and turning off the
    /// typing sound happen only once.
    /// </summary>
    public bool flag;
    public Button ok;
    public GameObject objectivePanel;
    public GameObject healthOuter;
    public GameObject healthInner;
    public GameObject miniMapInner;
    public GameObject joystickOuter;
    public GameObject joystickInner;
    public GameObject pauseButton;
    public GameObject lockButton;
    public GameObject magicButton;
    public GameObject jumpButton;
    public GameObject attackButton;
    public GameObject powerInner;
    public GameObject powerOuter;
    public GameObject timer;
    public GameObject heart;
    public GameObject runButton;
    public GameObject tpsAssets;
    public GameObject cutSceneObjectives;
    public GameObject typingSound;
    public GameObject gamePlaySound;
    public GameObject timeText;
    public timerScript timeScr;
    /// <summary>
    /// Seconds to wait after each letter, on top of the single frame TypeText also yields.
    /// </summary>
    public float letterPause = 0.05f;

    /// <summary>
    /// Awake runs before Start, so the text set here is what Start captures as message. An unknown
    /// levelName leaves whatever text the label already had.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.GetString("levelName") == "1")
        {
            textComp.text = "Robbers are harrasing the people in the city and planning to rob a bank. Go to that place and kill all the robbers.";
        }
        if (PlayerPrefs.GetString("levelName") == "2")
        {
            textComp.text = "They robbed a bank and now they are planning to deliver all the money to their Boss. Find, and kill them before they leave the city.";
        }
        if (PlayerPrefs.GetString("levelName") == "3")
        {
            textComp.text = "Their boss is about to takeoff on his helicopter, kill him before he escapes.";
        }
        if (PlayerPrefs.GetString("levelName") == "4")
        {
            textComp.text = "Criminals are going to kidnap a little girl, go the crime spot and save the girl from kidnappers.";
        }
        if (PlayerPrefs.GetString("levelName") == "5")
        {
            textComp.text = "Criminals are standing outside the bank and planning to robbed this bank, use your super power and save the bank from robbery.";
        }
        if (PlayerPrefs.GetString("levelName") == "6")
        {
            textComp.text = "They robbed the bank and now they are ready to escape by their car. Stop and fight with them to get money back from them.";
        }
        if (PlayerPrefs.GetString("levelName") == "7")
        {
            textComp.text = "Fortunately a citizen stopped their way, now go to that place and save the citizen.";
        }
        if (PlayerPrefs.GetString("levelName") == "8")
        {
            textComp.text = "A gangster is calling his friend to save his life. Fight with them and save the city from a criminal disaster.";
        }
        if (PlayerPrefs.GetString("levelName") == "9")
        {
            textComp.text = "They got fear and now they are planning to escape from the city.";
        }
        if (PlayerPrefs.GetString("levelName") == "10")
        {
            textComp.text = "Good job! You've caught all the robbers, now kill all the robbers.";
        }
        
        
    }
    // Use this for initialization
    void Start()
    {
        objectivePanel.SetActive(true);
        typingSound.SetActive(true);
        i = 0;
        flag = true;
        // message must be read before the label is cleared, or the coroutine would type an empty
        // string.
        message = textComp.text;
        textComp.text = string.Empty;
        letterCount = message.Length;
        StartCoroutine(TypeText());

    }

    void Update()
    {
        if (flag == true)
        {
            // This matches when one letter is still to come. With a 100-letter message, OK becomes
            // clickable after the 99th letter. An empty message gives -1 and never matches.
            if(i == letterCount - 1)
            {
                typingSound.SetActive(false);
                ok.interactable = true;
                flag = false;
            }
        }
    }

    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {
            textComp.text += letter;
            i = i + 1;
            // Each letter waits one frame plus letterPause, so at the default 0.05 s 100 letters
            // take a little over 5 s.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }

    public void okButton()
    {
        objectivePanel.SetActive(false);
        cutSceneObjectives.SetActive(false);
        // timerScript schedules its countdown in Start, which runs only once the component is
        // enabled. So the level clock starts here, after OK.
        timeScr.enabled = true;
        tpsAssets.SetActive(true);
        gamePlaySound.SetActive(true);
        // Only the Image components are enabled for the HUD elements; the GameObjects' own active
        // state is left unchanged.
        healthOuter.GetComponent<Image>().enabled = true;
        healthInner.GetComponent<Image>().enabled = true;
        miniMapInner.GetComponent<Image>().enabled = true;
        joystickOuter.GetComponent<Image>().enabled = true;
        joystickInner.GetComponent<Image>().enabled = true;
        runButton.GetComponent<Image>().enabled = true;
        pauseButton.GetComponent<Image>().enabled = true;
        jumpButton.GetComponent<Image>().enabled = true;
        attackButton.GetComponent<Image>().enabled = true;
        magicButton.GetComponent<Image>().enabled = true;
        lockButton.GetComponent<Image>().enabled = true;
        powerInner.GetComponent<Image>().enabled = true;
        powerOuter.GetComponent<Image>().enabled = true;
        heart.GetComponent<Image>().enabled = true;
        timer.GetComponent<Image>().enabled = true;
        timeText.GetComponent<Text>().enabled = true;
    }
}
