/*
 * Drives the player's cursor in the first mini-game, following MiniGameManager.started each frame.
 * While started, the Rigidbody2D falls under its stored gravity, W and S push it up or down with
 * maxForce, and X stays locked. While stopped, the body is kinematic and frozen on both axes. If
 * the manager's reset flag is also set, the cursor snaps to 5 units left of startPosRef.
 */
using UnityEngine;

public class CursorControl : MonoBehaviour
{
    Rigidbody2D rB;

    public float maxForce;//max Force

    public bool started;
    float gravityScale;

    MiniGameManager miniGameManager;

    float lastYPos;

    public GameObject startPosRef;
    // Start is called before the first frame update
    void Start()
    {
        rB = GetComponent<Rigidbody2D>();
        // The inspector gravity is kept here because the stopped branch sets gravityScale to 0 and
        // the started branch has to restore it.
        gravityScale = rB.gravityScale;
        miniGameManager = MiniGameManager.Instance;
        lastYPos = (startPosRef.transform.position + new Vector3(-3, 0, 0)).y;
    }

    // Update is called once per frame
    void Update()
    {
        // The manager owns the started state; this copy is refreshed every frame, so the cursor
        // only reacts to it and never starts a round itself.
        started = miniGameManager.started;

        if (started)
        {
            rB.isKinematic = false;
            rB.gravityScale = gravityScale;
            rB.constraints = RigidbodyConstraints2D.FreezePositionX;
            if (Input.GetKey(KeyCode.W))
            {
                rB.AddForce(new Vector2(0, maxForce));
            }
            if (Input.GetKey(KeyCode.S))
            {
                rB.AddForce(new Vector2(0, -maxForce));
            }
            lastYPos = transform.position.y;
        }else
        {
            rB.isKinematic = true;
            rB.gravityScale = 0;
            rB.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
            if (miniGameManager.reset)
            {
                transform.position = startPosRef.transform.position + new Vector3(-5, 0, 0);
            }
        }
    }

    public void ResetPosition()
    {
        transform.position = startPosRef.transform.position + new Vector3(-5, 0, 0);
    }
}
