/*
 * Keeps the state of the line minigame and its cursor's health. A caller enables it, which shows
 * the field and sets reset; Update then marks the run started and clears reset. Damage lowers
 * health until it reaches 0, which disables the game and marks the score readable. SetGame
 * rebuilds the line for a difficulty and restores full health.
 */
using UnityEngine;

public class MiniGameManager : MonoBehaviour
{

    public bool miniGameEnabled = false;
    public bool started = false;
    public bool reset = false;
    public bool scoreReadable = false;
    public GameObject miniGameParent;
    public float maxHealth;

    public LineGenerator lineGenerator;
    public MoveLine moveLine;
    public CursorControl cursorControl;
    public SetGoalBetweenLines goal;

    private float health;


    //singleton
    private static MiniGameManager _instance;

    /// <summary>
    /// Found by a scene search on first use and cached; while none exists it yields null and
    /// searches again on the next access.
    /// </summary>
    public static MiniGameManager Instance { 
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MiniGameManager>();                
            }
            return _instance;
        }
    }

    void Start(){

        miniGameEnabled = false;
        miniGameParent.SetActive(false);
        started = false;
        health = maxHealth;

    }

    void Update(){

        // The run starts at the first W or S press, the keys that steer the cursor.
        if (miniGameEnabled && !started){

            if(Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.S)){
                started = true;
                reset = false;
            }

        }

    }

    public void SetGame(int difficulty){

        lineGenerator.GenerateLine(difficulty);
        moveLine.ResetPosition();
        cursorControl.ResetPosition();
        // The goal reads the end of the line, so it is placed once the line is in place.
        goal.SetGoalPos();
        health = maxHealth;

    }

    public void EnableMiniGame(){

        miniGameEnabled = true;
        miniGameParent.SetActive(true);
        started = false;
        scoreReadable = false;
        reset = true;

    }

    public void DisableMiniGame(){

        miniGameEnabled = false;
        miniGameParent.SetActive(false);
        started = false;
        scoreReadable = true;

    }

    public void TakeDamage(float damage){

        health -= damage;

        // With maxHealth 20 and damage 1, the twentieth hit takes health from 1 to 0 and ends the
        // run; a health below 0 ends it too.
        if(health <= 0){

            KillCursor();

        }

    }

    public void KillCursor(){

        // Health is forced to 0 so that callers coming here directly also read 0 from GetHealth.
        health = 0;
        DisableMiniGame();

    }

    public float GetHealth(){

        return health;

    }

}
