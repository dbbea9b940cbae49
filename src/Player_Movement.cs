using UnityEngine;

//Simple 8 Directional Movement and Mouse-Controlled Rotation Script for the Player

public class Player_Movement : MonoBehaviour
{

    private Rigidbody2D rb_player;

    private float horizontal;
    private float vertical;

    private Vector2 mouseToWorld2; //calculate the mouse position to a Vector on the world

    
    //Rotation Variables
    private Vector2 mouseReferencePoint; //get Vector2 of player Position
    private Vector2 direction; //get actual Direction of player towards mouseposition on the world

    private float angle; //for the rotation calculation

    public int speed;

    //n-Tag
    private float manipulatedSpeed;


    // Start is called before the first frame update
    void Start()
    {
        rb_player = GetComponent<Rigidbody2D>(); //call the Rigidbody2D Item from the player (its the same script)
        manipulatedSpeed = speed;
    }

    // Update is called once per frame
    void Update()
    {
       horizontal = Input.GetAxis("Horizontal"); //get the Input value for horizontal
       vertical = Input.GetAxis("Vertical");

       // Mouse position converted into world space for the facing angle.
       mouseToWorld2 = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);

        //rotation part
        mouseReferencePoint = rb_player.position;
        // Direction points from the mouse to the player, so the angle faces away from the cursor
        // unless the sprite is drawn reversed.
        direction = (mouseReferencePoint - mouseToWorld2);                                                               //get the direction both Vectors point together
        angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;                        //get the angle value for the rotation later on
    }

    private void FixedUpdate() //interacts with the physic system, moves independent of frames sending information
    {
        //n-Tag
        manipulatedSpeed = speed; //stay in default value if not pressing any other key next

        //Diagonal Walking -> slow speed to 70% of its speed val.
        if (horizontal != 0 && vertical != 0)
        {
            manipulatedSpeed = speed * 0.7f;
        }

        if (Input.GetKey(KeyCode.LeftShift))
        {
            Debug.Log("SHIFT");
            // Sprint multiplies after the diagonal cut, e.g. speed 10 gives 10.5 diagonally while
            // sprinting.
            manipulatedSpeed = manipulatedSpeed * 1.5f;
        }

        rb_player.velocity = new Vector2(horizontal * manipulatedSpeed, vertical * manipulatedSpeed);

        rb_player.rotation = angle;

    }
}
