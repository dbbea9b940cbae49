/*
 * Runs the key-mashing minigame. EnableMiniGame shows the field and resets the press count and the
 * timer. While it is enabled, the timer runs down only once presses have begun. Reaching
 * mashKeysToWin wins, and a timer at or below 0 loses; both hide the field. GetResult reports the
 * outcome, and SetResult can overwrite it.
 */
using UnityEngine;

public class MiniGameManagerTwo : MonoBehaviour
{

    public bool miniGameEnabled = false;
    public GameObject miniGameParent;
    public float gameDuration;
    public int mashKeysToWin;
    public KickAnimation kick;

    private bool started = false;
    private bool gameResult;    // false = lost     , true = won

    private int mashKeys;

    private float actualTime;


    //singleton
    private static MiniGameManagerTwo _instance;

    public static MiniGameManagerTwo Instance { 
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MiniGameManagerTwo>();                
            }
            return _instance;
        }
    }

    void Start(){

        miniGameEnabled = false;
        miniGameParent.SetActive(false);
        gameResult = false;
        started = false;
        actualTime = gameDuration;

    }

    void Update(){

        if (miniGameEnabled){

            // Each press of the mash key counts and kicks; the countdown starts at the first one.
            if(Input.GetKeyDown(KeyCode.Space)){
                started = true;
                mashKeys++;
                kick.Kick();
            }

            if (started){

                actualTime -= Time.deltaTime;

            }

            // The win test comes first, so a press that reaches the target on the same frame the
            // time runs out still wins.
            if(mashKeys >= mashKeysToWin){

                DisableMiniGame();
                gameResult = true;

            }
            else if(actualTime <= 0){

                DisableMiniGame();
                gameResult = false;

            }

        }

    }

    public void EnableMiniGame(){

        miniGameEnabled = true;
        miniGameParent.SetActive(true);
        started = false;
        mashKeys = 0;
        // gameResult is not cleared here; it keeps the last outcome until the next end or a
        // SetResult call.
        actualTime = gameDuration;

    }

    public void DisableMiniGame(){

        miniGameEnabled = false;
        miniGameParent.SetActive(false);

    }

    public int GetMashKeys(){

        return mashKeys;

    }

    public float GetActualTime(){

        return actualTime;

    }

    public bool GetResult(){

        return gameResult;

    }

    public void SetResult(bool res){

        gameResult = res;
        
    }

}
