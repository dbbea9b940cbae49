/*
 * An NPC that starts a mini-game. Interact plays dialogues[0], then StartGame runs half a second
 * later and enables the manager chosen by gameMode (0, 1 or 2). After game 0, Update copies the
 * manager's health into this NPC's PersuationScore once it is readable. Games 1 and 2 instead
 * register this object to be destroyed on a win. Once the score reaches 10, Interact only plays
 * dialogues[1].
 */
using UnityEngine;

public class Interactable_Game : MonoBehaviour
{
    public int difficulty;
    public Dialogue[] dialogues;
    bool readScore = false;

    PersuationScore npcScore;
    public int gameMode;
    MiniGameManager manager;
    MiniGameManagerTwo manager2;
    MiniGameManagerThree manager3;

    // Start is called before the first frame update
    void Start()
    {
        manager = MiniGameManager.Instance;
        manager2 = MiniGameManagerTwo.Instance;
        manager3 = MiniGameManagerThree.Instance;
        npcScore = GetComponent<PersuationScore>();
    }

    // Update is called once per frame
    void Update()
    {
        // If PersuationScore is missing, Update keeps looking for it each frame and skips the rest
        // until it is found.
        if(npcScore == null)
        {
            npcScore = GetComponent<PersuationScore>();
            return;
        }
        if(readScore && manager.scoreReadable)
        {
            // Health is truncated to an int, so 12.7 becomes 12. SetScore only raises the score,
            // so a weaker replay keeps the old value.
            npcScore.SetScore((int) manager.GetHealth());
            readScore = false;
        }
    }

    public void Interact()
    {

        if (npcScore != null && npcScore.score >= 10)//we already played
        {
            if (dialogues != null && dialogues.Length > 1 && dialogues[1] != null)
            {
                FindObjectOfType<DialogueManager>().StartDialogue(dialogues[1]);
            }
            return;
        }

        if (dialogues != null && dialogues.Length > 0 && dialogues[0] != null)
        {
            FindObjectOfType<DialogueManager>().StartDialogue(dialogues[0]);
        }
        // Invoke calls the method by name, so renaming StartGame would silently stop the game from
        // starting.
        Invoke("StartGame", 0.5f);
    }

    public void StartGame()
    {
        if(gameMode == 0)
        {
            manager.SetGame(difficulty);
            manager.EnableMiniGame();
        }else if(gameMode == 1)
        {
            GameModeManager.Instance.destroyOnWin = gameObject;
            manager2.EnableMiniGame();
        }
        else if (gameMode == 2)
        {
            GameModeManager.Instance.destroyOnWin = gameObject;
            manager3.EnableMiniGame();
        }

        // Only the first mini-game leaves a health for Update to read as the score.
        readScore = gameMode == 0;
    }
}
