/*
 * Each frame, hides the player while any of the three mini-game managers has its game enabled, and
 * shows the player otherwise. When mini-game two or three reports a win, it destroys the object
 * registered in destroyOnWin and clears both results, so one win removes one object.
 */
using UnityEngine;

public class GameModeManager : MonoBehaviour
{
    private static GameModeManager _instance;
    public GameObject player;
    public GameObject destroyOnWin;
    private bool miniGameEnabled;
    /// <summary>
    /// The first access finds the scene's instance. The property returns null if there is none.
    /// </summary>
    public static GameModeManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameModeManager>();

            }
            return _instance;
        }

    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        miniGameEnabled = MiniGameManager.Instance.miniGameEnabled || MiniGameManagerTwo.Instance.miniGameEnabled || MiniGameManagerThree.Instance.miniGameEnabled;

        if (miniGameEnabled)
        {
            player.SetActive(false);
        }
        else
        {
            player.SetActive(true);
        }

        if(destroyOnWin != null)
        {
            if(MiniGameManagerTwo.Instance.GetResult() || MiniGameManagerThree.Instance.GetResult())
            {
                Destroy(destroyOnWin);
                // Clearing the field keeps this block idle until Interactable_Game registers
                // another object.
                destroyOnWin = null;
                MiniGameManagerTwo.Instance.SetResult(false);
                MiniGameManagerThree.Instance.SetResult(false);
            }
        }
    }
}
