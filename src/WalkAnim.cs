using UnityEngine;

public class WalkAnim : MonoBehaviour
{
    public Rigidbody2D rb;
    [SerializeField] private float maxRotationOffset;
    [SerializeField] private float speed;
    [SerializeField] private float frequency;

    private float vel;
    private float t;

    void Update()
    {
        // The larger axis speed decides whether the body is moving at all.
        vel = Mathf.Max(Mathf.Abs(rb.velocity.x), Mathf.Abs(rb.velocity.y));
        if (vel > float.Epsilon) //if velocity is greater as smallest float values
        {
            // Sway rides on global time, so it keeps its phase while stopped and freezes at the
            // last angle instead of reset.
            float zOffset = Mathf.Sin(frequency * Time.time) * maxRotationOffset; //compute the Sinus over the time for making it as an "oscillated" one - robot swirling from side to side
            transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, zOffset)); //since it is a 2D-game we only need to set the (local) z-Axis
        }
    }
}
