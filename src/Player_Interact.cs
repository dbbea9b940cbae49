using UnityEngine;
using TMPro;


/// <summary>
/// Routes the left click to whatever tagged object the trigger currently overlaps, and routes keys
/// to the open dialogue.
/// </summary>
public class Player_Interact : MonoBehaviour
{
    public Collider2D interactionCollider;
    private bool isColliding;
    private string collidingTag;
    private GameObject collidingObject;
    public GameObject canvas; //Canvas for display Information (used for readable text)
    public Interactable_Dialogue interactibleDialogue;
    private TextMeshProUGUI tmpro;

    public void Start()
    {
        tmpro = canvas.GetComponentInChildren<TextMeshProUGUI>();
    }
    private void Update()
    {
        //If Player presses left Mouse-Button
        if (Input.GetMouseButtonDown(0))
        {
            // Clicks are ignored while a dialogue is open, so a new dialogue can't start on top of
            // the running one.
            if (isColliding && !Interactable_Dialogue.isInDialogue)
            {
                if (collidingTag == "Interactable_Game") //Check if one of the interactible objects that triggers a Mini-Game
                {
                    collidingObject.GetComponent<Interactable_Game>().Interact();
                }
                if (collidingTag == "Interactable_Text")
                {
                    Debug.Log("Interacted with Objects that displays Text");
                    interactibleDialogue = collidingObject.GetComponent<Interactable_Dialogue>();
                    interactibleDialogue.TriggerDialogue();
                }
                
            }
        }

        //If Player presses any keys except left Mouse-Button
        if (Input.anyKeyDown)
        {
            // The same frame's left click counts as a key too, so the mouse check separates "next
            // sentence" from any other key, which ends the dialogue.
            if (Interactable_Dialogue.isInDialogue && !Input.GetMouseButtonDown(0))
            {
                interactibleDialogue.UnTriggerDialogue();
            }
            else if (Interactable_Dialogue.isInDialogue && Input.GetMouseButtonDown(0))
            {
                interactibleDialogue.TriggerNextSentence();
            }
        }
    }
    /// <summary>
    /// Only the last overlapping tagged object is kept; leaving any tagged object clears the state,
    /// even if another is still overlapped.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        //when ever a collider 2D sets off the trigger AND that game object has a specific Tag then activate
        if (other.tag == "Interactable_Text" || other.tag == "Interactable_Game")
        {
            isColliding = true;
            collidingTag = other.tag;
            collidingObject = other.gameObject;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Interactable_Text" || other.tag == "Interactable_Game")
        {
            isColliding = false;
            collidingTag = null;
            collidingObject = null;
        }
    }
}
