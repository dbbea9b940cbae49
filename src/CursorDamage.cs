/*
 * Turns cursor contact into mini-game damage. Touching a MiniGameLine collider calls TakeDamage at
 * most once per damageCooldown seconds and plays a sound. Entering a MiniGameKillable trigger
 * calls KillCursor.
 */
using UnityEngine;

public class CursorDamage : MonoBehaviour
{
    public float damage;
    public float damageCooldown;
    public AudioSource audio;
    
    float actualTime;
    bool timerStarted;

    MiniGameManager miniGameManager;
    // Start is called before the first frame update
    void Start()
    {
        miniGameManager = MiniGameManager.Instance;
        actualTime = damageCooldown;
        timerStarted = false;
    }

    // Update is called once per frame
    void Update()
    {
        // After a hit, actualTime counts down from damageCooldown and then reloads. With a 0.5 s
        // cooldown, staying on the line deals damage about every 0.5 s.
        if (timerStarted)
        {
            actualTime -= Time.deltaTime;
            if (actualTime <= 0)
            {
                timerStarted = false;
                actualTime = damageCooldown;
            }
        }
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("MiniGameLine") && !timerStarted)
        {
            miniGameManager.TakeDamage(damage);
            timerStarted = true;
            audio.Play();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("MiniGameKillable"))
        {
            miniGameManager.KillCursor();
        }
    }
}
