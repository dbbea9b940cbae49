/*
 * A quest-giving NPC. It plays questDialogues[1] once conditionQuest is done and questDialogues[0]
 * otherwise. When today and that index match setTalkQuest, it marks that quest as talked to. If
 * shouldDisappear is set, it hides itself after the dialogue finishes, starts the game timer and
 * enables the door.
 */
using UnityEngine;

public class Interactable_Dialogue_Demon1 : Interactable_Dialogue
{
    public Dialogue[] questDialogues = new Dialogue[2];
    public Quest conditionQuest;
    public TalkQuest setTalkQuest;

    public int di;
    private bool talkedTo;
    public bool shouldDisappear = true;

    public bool dialogOnSpawn;
    public Interactable_Game door;
    public void Start()
    {
        if (dialogOnSpawn)
        {
            TriggerDialogue();
            // With dialogOnSpawn, the dialogue opens at once and the Player_Interact under the
            // object named viking is pointed at this NPC.
            GameObject.Find("viking").GetComponentInChildren<Player_Interact>().interactibleDialogue = GetComponent<Interactable_Dialogue>();
        }
    }

    public override void TriggerDialogue()
    {
        Debug.Log("Triggered Dialog");
        day = GameManager.Instance.day;

        if (conditionQuest != null && conditionQuest.isDone)
        {
            di = 1;
        }
        else
        {
            di = 0;
        }
        if(setTalkQuest != null && day == setTalkQuest.dayIndex && setTalkQuest.dialogIndex == di)
        {
            setTalkQuest.talkedTo = true;
        }

        FindObjectOfType<DialogueManager>().StartDialogue(questDialogues[di]);
        talkedTo = true;
    }
    private void Update()
    {
        // Deactivating the object stops this Update, so starting the timer and enabling the door
        // happen once.
        if(talkedTo && shouldDisappear && FindObjectOfType<DialogueManager>().dialogFinished)
        {
            gameObject.SetActive(false);
            GameManager.Instance.startTimer();
            door.enabled = true;
        }
    }
    public void UnTriggerDialogue()
    {
        Debug.Log("Untriggered Dialog");
        // Only the queue is emptied here; the canvas and isInDialogue stay as they are.
        FindObjectOfType<DialogueManager>().sentences.Clear();
    }
    public void TriggerNextSentence()
    {
        
        FindObjectOfType<DialogueManager>().DisplayNextSentence();
    }
}
