/*
 * Shows a Dialogue on a UI canvas. StartDialogue opens the canvas, sets the name, and refills the
 * sentence queue without showing a line. Each DisplayNextSentence call then dequeues one sentence
 * and types it out letter by letter. When the queue is empty, the canvas closes and dialogFinished
 * turns true one second later. The static Interactable_Dialogue.isInDialogue flag is true while
 * the canvas is open.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Dialogue
{
    public string name;

    [TextArea]
    public string[] sentences;
}

public class DialogueManager : MonoBehaviour
{
    public GameObject canvasParent;
    public TextMeshProUGUI npcName;
    public TextMeshProUGUI dialogueText;
    public bool dialogFinished;
    public Queue<string> sentences;

    void Start()
    {
        sentences = new Queue<string>();
    }

    public void StartDialogue(Dialogue dialogue)
    {
        dialogFinished = false;
        canvasParent.SetActive(true);
        Interactable_Dialogue.isInDialogue = true;
        Debug.Log("StartDialogue");
        Debug.Log("Talking with " + dialogue.name);
        npcName.text = dialogue.name;

        // The queue is also created here in case StartDialogue runs before this component's Start.
        if(sentences == null)
        {
            sentences = new Queue<string>();
        }
        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
    }

    public void DisplayNextSentence()
    {
        Debug.Log("DisplayNextSentence");

        if (sentences.Count == 0)
        {
            // The one-second delay means dialogFinished becomes true well after the canvas has
            // closed. Interactable_Dialogue_Demon1 polls it.
            Invoke("FinishDialog", 1);
            EndDialogue();
            return;
        }

        string sentence = sentences.Dequeue();
        // Stopping running coroutines keeps a sentence that is still typing from writing into the
        // same text as the new one.
        StopAllCoroutines();
        StartCoroutine(SpellSentence(sentence));
    }

    IEnumerator SpellSentence(string sentence)
    {
        dialogueText.text = "";
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            // Each letter waits at least one frame, so typing speed is capped by the frame rate as
            // well as by the 0.01 s delay.
            yield return new WaitForSeconds(0.01f);
        }
    }

    public void EndDialogue()
    {
        canvasParent.SetActive(false);
        Debug.Log("Dialogue Ended");
        Interactable_Dialogue.isInDialogue = false;
    }

    public void FinishDialog()
    {
        dialogFinished = true;
    }
}
