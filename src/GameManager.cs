using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

//The GameManager Script that Controls the Timer Mechanic and the switch to the next day
public class GameManager : MonoBehaviour
{
    public float maxTime;
    public static float gameTime;
    public GameObject canvas;
    /// <summary>
    /// Static so the timer state and time survive scene loads together with the id counter.
    /// </summary>
    private static bool isCounting = false;
    private TextMeshProUGUI tmpro;
    public static int id = 0;
    private int actualID;
    public int day; //n-Tag : Check which day it is currently in the current game 
    public PanelFader fader;

    public CountViableNPCs counter;
    public bool endScene;
    public Transform startPosition;

    public Player_Movement player;

    private static GameManager _instance;

    public static GameManager Instance //Singelton some functions there that help "activate" / "deactivate" this script
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameManager>(); //search in the scene for this gameobject
            }
            return _instance;
        }
    }

    private void Start()
    {
        //new generated id is saved before i++ in variable actualID  
        actualID = id;
        id++;

        //if actualID is bigger than 0 destroy gameObject that has the same id as the following gameObject in a different scene
        //if actualID is equal to 0 than proceed without change
        if (actualID > 0)
        {
            Destroy(this.gameObject);
            return;
        }

        isCounting = false;
        setCanvas();
        resetTimer();
        fader.FadeIn();

        //n-Tag
        if (day != 0)
        {
            startTimer();
        }
           
    }

    private void Update()
    {
        //(p = prisoner)

        if (day == 3 && !endScene)
        {
            // The plus one adds one required prisoner to the counted ones, e.g. 2 counted gives a
            // fight setup with 3.
            int prisonerCount = counter.CountPrisoner() + 1; //is the number of all neccessary p's (has to be talked to)

            FightManager.Instance.SetUpFight(3, prisonerCount);
            FightManager.Instance.EnableFight(); //Enables the fight you just created before

            endScene = true;
        }
        else if (gameTime < 0f)
        {
            reloadScene();
        }

    }

    public void countDown()
    {
        // Shows minutes and seconds from whole seconds, e.g. 125 gives "2:05"; the display lags
        // one tick since it is written before the decrement.
        tmpro.text = string.Format("{0}:{1:00}", (int)gameTime / 60, (int)gameTime % 60);
        gameTime--;
    }

    public void resetTimer()
    {
        // Cancels the repeating countDown first so restarting never stacks two timers.
        CancelInvoke();
        gameTime = maxTime;
    }

    public void startTimer()
    {
        InvokeRepeating("countDown", 1f, 1f);
        isCounting = true;
    }

    public void pauseTimer()
    {
        CancelInvoke();
        isCounting = false;
    }




    public void reloadScene()
    {
        day++;
        resetTimer();
        startTimer();
        Invoke("ResetPlayer", 0.5f);
        // The fader is shown the day after the new one, so day 1 displays as 2.
        fader.day = day + 1;
        fader.FadeIn();

        if (day > 3)
        {
            Application.Quit();
        }


    }



    public void setCanvas()
    {
        if (canvas == null)
        {
            canvas = GameObject.Find("Timer_Canvas");
        }
        tmpro = canvas.GetComponentInChildren<TextMeshProUGUI>();
    }

    private void ResetPlayer()
    {
        player.transform.position = startPosition.position;
    }
}
