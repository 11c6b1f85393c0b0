/*
 * Plays the same cast animation and fire effect with no spell count. doMagic disables the button,
 * shows the fire from 0.8 s to about 1.8 s, and at 1 s restores the animator and the button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class magicTuturial : MonoBehaviour {

    public GameObject player;
    public GameObject magicButton;
    public GameObject fireSpell;
    public int a; 
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void doMagic()
    {
        player.GetComponent<Animator>().speed = 1.5f;
        player.GetComponent<Animator>().SetBool("magicAnim",true);
        magicButton.GetComponent<Button>().interactable = false;
        Invoke("fireSpellOn", 0.8f);
        Invoke("magicAnimOff",1);
    }

    void magicAnimOff()
    {
        player.GetComponent<Animator>().speed = 1f;
        player.GetComponent<Animator>().SetBool("magicAnim",false);
        // Unlike magicScript, the button returns here at 1 s, before the fire hides, so a new cast
        // can start while the fire is still visible.
        magicButton.GetComponent<Button>().interactable = true;
    }
    void fireSpellOn()
    {          
    
            fireSpell.SetActive(true);
            Animation anim = fireSpell.GetComponent<Animation>();
            anim["fireAnimation"].speed = 0.4f;
        Invoke("fireSpellOff", 1);
        
    }


    void fireSpellOff()
    {
        fireSpell.SetActive(false);
    }

}
