/*
 * Types the label's existing text into textComp one letter at a time and makes the OK button
 * interactable near the end. okButton hides the objective panel and the cutscene objectives.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class objectiveScript4 : MonoBehaviour {
    private string message;
    public Text textComp;
    private int letterCount;
    public int i = 0;
    public bool flag;
    public Button ok;
    public GameObject objectivePanel;
    public GameObject cutSceneObjectives;
    public float letterPause = 0.05f;
    // Use this for initialization
    void Start()
    {
        objectivePanel.SetActive(true);
        i = 0;
        flag = true;
        // The text set on the label in the scene is captured before the label is cleared for
        // typing.
        message = textComp.text;
        textComp.text = string.Empty;
        letterCount = message.Length;
        StartCoroutine(TypeText());

    }

    void Update()
    {
        if (flag == true)
        {
            // For a 20-letter text this matches after the 19th letter, so OK opens one letter
            // early. An empty text gives -1 and never matches. flag then stops further checks.
            if (i == letterCount - 1)
            {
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
            // Each letter waits one frame plus letterPause.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }

    public void okButton()
    {
        objectivePanel.SetActive(false);
        cutSceneObjectives.SetActive(false);      
    }
}
