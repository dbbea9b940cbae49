/*
 * While MiniGameManagerThree reports started, spawns danceArrowPrefab as a child every
 * spawnCooldown seconds. Once the game stops, it destroys every child, so a new round starts
 * empty.
 */
using UnityEngine;

public class DanceArrowSpawner : MonoBehaviour
{
    public GameObject danceArrowPrefab;
    public float spawnCooldown;

    float actualTime;

    MiniGameManagerThree miniGameManager;
    // Start is called before the first frame update
    void Start()
    {
        miniGameManager = MiniGameManagerThree.Instance;
        // Starting at 0 makes the first arrow appear on the first started frame.
        actualTime = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (miniGameManager.IsStarted())
        {
            actualTime -= Time.deltaTime;
            if (actualTime <= 0)
            {
                actualTime = spawnCooldown;
                Instantiate(danceArrowPrefab, transform);
            }
        }
        else
        {
            // Destroy takes effect after the frame, so childCount stays the same during this loop
            // and each index reaches a child.
            for (int i = 0; i < transform.childCount; i++)
            {
                Destroy(transform.GetChild(i).gameObject);
            }

        }

    }
}
