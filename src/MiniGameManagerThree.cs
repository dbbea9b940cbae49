/*
 * Runs a timed hold-out minigame: the player wins by lasting until the countdown ends and loses if
 * mistakes reported through AddMistake reach maxMistakes. EnableMiniGame resets the state and
 * shows the UI. Update starts the clock on the first arrow key and ends the game, and callers read
 * the outcome through GetResult. Only the first instance to run Start keeps its parent object,
 * which persists across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MiniGameManagerThree : MonoBehaviour
{

    public bool miniGameEnabled = false;
    public GameObject miniGameParent;
    public int maxMistakes;
    public float gameDuration;

    private bool started = false;
    private bool gameResult;    // false = lost     , true = held

    private bool scoringReady = false;

    private int mistakes;


    private float actualTime;

    public static int id;
    private int actualID;




    //singleton
    private static MiniGameManagerThree _instance;

    public static MiniGameManagerThree Instance { 
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MiniGameManagerThree>();                
            }
            return _instance;
        }
    }

    void Start(){

        miniGameEnabled = false;
        miniGameParent.SetActive(false);
        scoringReady = false;
        gameResult = false;
        started = false;
        actualTime = gameDuration; 

        DontDestroyOnLoad(transform.parent.gameObject); // questo rende il minigame persistente dall utilimo in poi
        // id is shared by all instances, so actualID is 0 only for the first one to run Start.
        actualID = id;
        id++;

        // essendoci degli oggetti replicati possono sovrapporsi nel corso delle scene, c'è bisogno di eliminare manualmente ogni oggetto che non sia il primo minigame
        if (actualID >0){

            Destroy(transform.parent.gameObject);

        }

    }

    void Update(){

        if (miniGameEnabled){
            
            if(Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.LeftArrow) ||Input.GetKeyDown(KeyCode.RightArrow)){
                started = true;
            }
            


            // The countdown waits for the first arrow key, so no time is spent before the player
            // moves.
            if (started){

                actualTime -= Time.deltaTime;
                
                if(actualTime <= 0){

                    DisableMiniGame();
                    gameResult = true;

                }


            }

            // Also checked in the same frame as a timeout, because the enabled test above ran only
            // once; reaching the limit then overrides the result to false. With maxMistakes at 0,
            // the game ends in the first enabled frame.
            if(mistakes>=maxMistakes){

                DisableMiniGame();
                gameResult = false;

            }



        }


        
    }   



    /// <summary>
    /// Call this for each new round: it restores the full duration, clears mistakes and waits again
    /// for the first arrow key.
    /// </summary>
    public void EnableMiniGame(){

        
        miniGameEnabled = true;
        miniGameParent.SetActive(true);
        scoringReady = false;
        started = false;
        mistakes = 0;
        actualTime = gameDuration;

    }

    public void DisableMiniGame(){

        
        miniGameEnabled = false;
        miniGameParent.SetActive(false);
        scoringReady = true;

    }

    /// <summary>
    /// Counts even while the minigame is disabled. EnableMiniGame clears it.
    /// </summary>
    public void AddMistake(){

        mistakes++;

    }

    public int GetMistakes(){

        return mistakes;

    }

    public bool GetResult(){

        return gameResult;

    }

    public void SetResult(bool res){

        gameResult = res;
        
    }

    public bool IsStarted(){

        return started;
        
    }



}
