/*
 * Drives the player's fire spell during gameplay. Start finds the objects tagged Player and fire,
 * hides the fire, and sets a per-level spell allowance. doMagic plays the cast animation and
 * schedules timed callbacks: fireSpellOn shows the fire and spends a spell, magicAnimOff restores
 * the animator, and fireSpellOff hides the fire and re-enables the button. runOn and runOff only
 * change the animator speed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class magicScript : MonoBehaviour {

    public GameObject player;
    public GameObject magicButton;
    public GameObject fireSpell;
    public int magicCount;
    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        fireSpell =GameObject.FindGameObjectWithTag("fire");
        fireSpell.SetActive(false);
        
        // Levels 1, 2 and 6 allow 4 spells and levels 3 to 5 and 7 to 10 allow 5. An unknown
        // levelName keeps the Inspector value.
        if (PlayerPrefs.GetString("levelName") == "1")
        {
            magicCount = 4;
        }
        if (PlayerPrefs.GetString("levelName") == "2")
        {
            magicCount = 4;
        }
        if (PlayerPrefs.GetString("levelName") == "3")
        {
            magicCount = 5;
        }
        if (PlayerPrefs.GetString("levelName") == "4")
        {
            magicCount = 5;
        }
        if (PlayerPrefs.GetString("levelName") == "5")
        {
            magicCount = 5;
        }
        if (PlayerPrefs.GetString("levelName") == "6")
        {
            magicCount = 4;
        }
        if (PlayerPrefs.GetString("levelName") == "7")
        {
            magicCount = 5;
        }
        if (PlayerPrefs.GetString("levelName") == "8")
        {
            magicCount = 5;
        }
        if (PlayerPrefs.GetString("levelName") == "9")
        {
            magicCount = 5;
        }
        if (PlayerPrefs.GetString("levelName") == "10")
        {
            magicCount = 5;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void doMagic()
    {
        player.GetComponent<Animator>().speed = 1.5f;
        player.GetComponent<Animator>().SetBool("magicAnim",true);
        magicButton.GetComponent<Button>().interactable = false;
        // The fire appears at 0.9 s and the cast animation ends at 1 s. The button stays disabled
        // until fireSpellOff runs at about 1.9 s.
        Invoke("fireSpellOn", 0.9f);
        
        Invoke("magicAnimOff",1);     
    }

    void magicAnimOff()
    {
        player.GetComponent<Animator>().speed = 1f;
        player.GetComponent<Animator>().SetBool("magicAnim", false);
    }
    void fireSpellOn()
    {
        // With magicCount at 0 no fire is shown and fireSpellOff is not scheduled, so the button
        // stays non-interactable after the cast.
        if (magicCount != 0)
        {
            magicCount--;
            fireSpell.SetActive(true);
            Animation anim = fireSpell.GetComponent<Animation>();
            // Plays the clip named fireAnimation at 0.4 times speed while the fire object is
            // active.
            anim["fireAnimation"].speed = 0.4f;   
             Invoke("fireSpellOff",1);
            print("A");
        }
    }


    void fireSpellOff()
    {
        fireSpell.SetActive(false);
        magicButton.GetComponent<Button>().interactable = true;
    }

    public void runOn()
    {
        player.GetComponent<Animator>().speed = 2;
    }

    public void runOff()
    {
        player.GetComponent<Animator>().speed = 1;
    }
}
