/*
 * Scores hits in the dance mini-game. An arrow entering this trigger sets the key to press: 0 Up,
 * 1 Right, 2 Down, 3 Left. Pressing that key destroys the arrow, plays a sound unless one is
 * already playing, and sets the sprite manager's state to direction + 1.
 */
using UnityEngine;

public class DanceArrowChecker : MonoBehaviour
{
    GameObject currentObject;
    KeyCode currentCode;
    int lastDirection;
    public AudioSource audio;

    public DanceDanceSpriteManager spriteManager;
    // Start is called before the first frame update
    void Start()
    {
        // Escape marks that no arrow has arrived yet, so Update ignores all keys until the first
        // trigger.
        currentCode = KeyCode.Escape;
    }

    // Update is called once per frame
    void Update()
    {
        if (currentCode != KeyCode.Escape && Input.GetKeyDown(currentCode))
        {
            Destroy(currentObject);
            if (!audio.isPlaying)
            {
                audio.Play();
            }
            // The sprite manager starts at state 0, so the four directions select sprites 1 to 4.
            spriteManager.state = lastDirection + 1;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("DanceArrow"))
        {

            currentObject = collision.gameObject;
            DanceArrow danceArrow = collision.GetComponent<DanceArrow>();
            lastDirection = danceArrow.GetDirection();
            KeyCode key = KeyCode.Escape;
            switch (danceArrow.GetDirection())
            {
                case 0: key = KeyCode.UpArrow; break;

                case 1: key = KeyCode.RightArrow; break;

                case 2: key = KeyCode.DownArrow; break;

                case 3: key = KeyCode.LeftArrow; break;

                default: break;
            }
            currentCode = key;
        }

    }
}
