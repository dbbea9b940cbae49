using UnityEngine;

public class MoveLine : MonoBehaviour
{

    public bool started;

    private Rigidbody2D rB;

    public float moveVel;

    public GameObject startPosRef;

    private MiniGameManager miniGameManager;

    // Start is called before the first frame update
    void Start()
    {
        rB = GetComponent<Rigidbody2D>();
        rB.isKinematic = true;
        miniGameManager = MiniGameManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the manager flag each frame, so movement starts and stops one frame after it
        // changes.
        started = miniGameManager.started;
    }


    void FixedUpdate()
    {
        //check if the actual Game (level 1) is running and if it is then move the line  
        if(started == true)
        {
            // Moves the line left at moveVel units per second, e.g. 4 units per second for
            // difficulty 0.
            transform.position += new Vector3(-moveVel, 0, 0) * Time.fixedDeltaTime; //normalized movement using vector and fixed update (physics calculation)
        }
    }

    public void ResetPosition()
    {
        transform.position = startPosRef.transform.position + new Vector3(1, 0f, 0f); //move the line one unit in front of the beginning for generating new line
    }
}
