/*
 * Runs a turn-based fight between a line of prisoners and a line of demons, each fighter with a
 * random strength. SetUpFight fills both lines and must run before rounds are played. EnableFight
 * shows the UI, and each key press in Update then resolves one round in FightRound. Other code
 * reads the remaining counts, the current strengths, the last round's deaths and the won code
 * through the getters.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class FightManager : MonoBehaviour
{
    /// <summary>
    /// Strength of each prisoner. A higher value makes that fighter likelier to die in a round, and
    /// fighters are used from the last index down.
    /// </summary>
    private float[] prisoner;
    private float[] demons;



    /// <summary>
    /// Index of the fighter now fighting. It drops by one on each death and reaches -1 when that
    /// line is empty.
    /// </summary>
    private int currentDemon;
    private int currentPrisoner;



    public Vector2 demonProbability;
    public Vector2 prisonerProbability;
    //singleton
    private static FightManager _instance;
    //Gestione fine fight
    private int won = 0;
    private bool fightEnabled = false;

    public GameObject parent;

    private bool lastFightPrisonerDead;
    private bool lastFightDemonDead;

    public static FightManager Instance 
    { 
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FightManager>();                
            }
            return _instance;
        }
    }

    void Start(){

        
        won=0;
        DisableFight();        

    }

    void Update(){

        if (fightEnabled){

            
            // While won is 0, a key plays a round. Once won is set, the next key hides the fight
            // and quits the application.
            if(Input.anyKeyDown && won == 0){

                FightRound();

            }else if(Input.anyKeyDown){

                DisableFight();

                Application.Quit();
            }

        }


        
    }   



    public void EnableFight(){

        fightEnabled = true;
        parent.SetActive(true);
        won = 0;
    }

    public void DisableFight(){

        fightEnabled = false;
        parent.SetActive(false);

    }

    /// <summary>
    /// Replaces both lines with new random strengths, each picked between the x and y bounds of the
    /// matching Vector2, and puts the last fighter of each line in play.
    /// </summary>
    public void SetUpFight(int demons, int prisoner){

        this.demons = new float[demons];
        this.prisoner = new float[prisoner];

        for (int i = 0; i < demons; i++)
        {
            this.demons[i] = Random.Range(demonProbability.x, demonProbability.y);


        }

        for (int i = 0; i < prisoner; i++){

            this.prisoner[i] = Random.Range(prisonerProbability.x, prisonerProbability.y);

        }

        currentDemon = demons -1;
        currentPrisoner = prisoner-1;

    }

    private void FightRound(){

        bool demonDied = false;
        bool prisonerDied = false;


        // The roll is an integer from 1 to 10. Strength 0.35 gives 3.5, which kills on rolls 1 to
        // 3, a 30% chance. Both fighters can die in the same round.
        demonDied = demons[currentDemon]*10 >= Random.Range(1, 11);
        prisonerDied = prisoner[currentPrisoner]*10 >= Random.Range(1, 11);

        if(demonDied){
            currentDemon --; 

        }
        if(prisonerDied){
            currentPrisoner --;
        }

        lastFightPrisonerDead = prisonerDied;
        lastFightDemonDead = demonDied;

        // Checked first, so if both lines empty in the same round, won is 1.
        if(currentPrisoner < 0){

            won = 1;

        }
        else if(currentDemon < 0){

            won = 2;
            
        }
    }

    /// <summary>
    /// Indices count down from the last slot, so index plus one is the number still alive.
    /// </summary>
    public int GetDemonAmount(){

        return currentDemon+1;

    }

    public int GetPrisonerAmount(){

        return currentPrisoner+1;

    }


    public bool GetPrisonerDied(){

        return lastFightPrisonerDead;

    }

    public bool GetDemonDied(){

        return lastFightDemonDead;

    }

    public int GetWon(){

        return won;

    }

    /// <summary>
    /// Returns 0 when the fight is off or the line is empty, instead of reading index -1.
    /// </summary>
    public float GetPrisonerStrength(){

        if (fightEnabled && currentPrisoner >=0){
            return prisoner[currentPrisoner];

        }
        else{

            return 0f;

        }
    }

    public float GetDemonStrength(){

        if (fightEnabled && currentDemon >= 0){

            return demons[currentDemon];

        }else{

            return 0f;

        }

    }


}
