/*
 * Base for talking NPCs. TriggerDialogue picks the Dialogue for the current game day and hands it
 * to the scene's DialogueManager. The other methods forward end and next-sentence requests to that
 * manager.
 */
using UnityEngine;
using TMPro;

public class Interactable_Dialogue : MonoBehaviour
{
    public Dialogue[] dialogues;
    /// <summary>
    /// Static, so one flag is shared by every instance. DialogueManager sets and clears it.
    /// </summary>
    public static bool isInDialogue;
    public int day;

    // Start is called before the first frame update
    public void Start()
    {
        isInDialogue = false;
    }

    public virtual void TriggerDialogue()
    {
        Debug.Log("Triggered Dialog");
        day = GameManager.Instance.day;
        // With no entry for today, the array is replaced. For example, day 3 with two dialogues
        // gives four slots, and slot 3 gets a single "..." sentence.
        if(dialogues.GetLength(0) <= day)
        {
            dialogues = new Dialogue[day + 1];
            dialogues[day] = new Dialogue();
            dialogues[day].sentences = new string[1];
            dialogues[day].sentences[0] = "...";
        }
        FindObjectOfType<DialogueManager>().StartDialogue(dialogues[day]);
    }

    public void UnTriggerDialogue()
    {
        Debug.Log("Untriggered Dialog");
        FindObjectOfType<DialogueManager>().EndDialogue();
    }

    public void TriggerNextSentence()
    {
        FindObjectOfType<DialogueManager>().DisplayNextSentence();
    }

    public virtual Quest getQuest()
    {
        return new Quest();
    }

}
