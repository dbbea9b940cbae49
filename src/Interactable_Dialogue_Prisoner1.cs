/*
 * Picks one of this prisoner's two dialogues from whether a condition quest is finished, flags an
 * enabled talk quest as talked to, and passes the dialogue to the scene's DialogueManager, which
 * also handles clearing and advancing sentences.
 */
using UnityEngine;

public class Interactable_Dialogue_Prisoner1 : Interactable_Dialogue
{
    public Quest conditionQuest;
    public TalkQuest setTalkQuest;
    public int di;

    public Dialogue[] questDialogues = new Dialogue[2];

    // Start is called before the first frame update
    public void Start()
    {

    }

    public override void TriggerDialogue() {


        Debug.Log("Triggered Dialog");
       if(conditionQuest != null)
        {
            Debug.Log("TEst");
            // Index 0 plays while the condition quest is missing or unfinished and index 1 once it
            // is done, so questDialogues needs two entries.
            if(!conditionQuest.isDone)
            {
                di = 0;
            } else
            {
                di = 1;
            }
        } else
        {
            di = 0;
        }
        if (setTalkQuest != null && setTalkQuest.enabled)
        {
            setTalkQuest.talkedTo = true;
        }
        FindObjectOfType<DialogueManager>().StartDialogue(questDialogues[di]);
    }

    public void UnTriggerDialogue()
    {
        Debug.Log("Untriggered Dialog");
        FindObjectOfType<DialogueManager>().sentences.Clear();
    }

    public void TriggerNextSentence()
    {
        FindObjectOfType<DialogueManager>().DisplayNextSentence();
    }
}
