/*
 * A dance arrow that picks one of four directions on Awake, turns to match, and slides right at
 * speed units per second.
 */
using UnityEngine;

public class DanceArrow : MonoBehaviour
{
    int direction;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void FixedUpdate()
    {
        transform.position += new Vector3(speed * Time.fixedDeltaTime, 0, 0);
    }

    private void Awake()
    {
        // The integer Range excludes 4, so direction is 0 to 3. Direction 1 gives -90°, a
        // clockwise quarter turn.
        direction = Random.Range(0, 4);
        transform.rotation = Quaternion.Euler(0f, 0f, -90f * direction);
    }

    public int GetDirection()
    {
        return direction;
    }
}
