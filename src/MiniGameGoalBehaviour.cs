/*
 * When the mini-game cursor enters this goal, it clears the mini-game's started and enabled flags
 * at once, then counts down one second in Update before disabling the mini-game.
 */
using UnityEngine;

public class MiniGameGoalBehaviour : MonoBehaviour
{
    private MiniGameManager miniGameManager;
    private bool timerStarted;
    private float timer;
    private float actualTime;
    // Start is called before the first frame update
    void Start()
    {
        miniGameManager = MiniGameManager.Instance;
        timerStarted = false;
        timer = 1.0f;
        actualTime = timer;
    }

    // Update is called once per frame
    void Update()
    {
        if(timerStarted)
        {
            actualTime -= Time.deltaTime;
            if(actualTime <= 0)
            {
                miniGameManager.DisableMiniGame();
                timerStarted = false;
                // Restoring the countdown lets a later round reach the goal and get the same
                // one-second wait.
                actualTime = timer;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("MiniGameCursor"))
        {
            miniGameManager.started = false;
            miniGameManager.miniGameEnabled = false;
            timerStarted = true;
        }
    }
}
