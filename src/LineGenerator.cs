using UnityEngine;


public class LineGenerator : MonoBehaviour
{

    //The line needs to be generated for a certain "path" by the player --> Collider2D has to follow the line

    //Use Program Logic to generate line path

    public LineRenderer lineUp;
    public LineRenderer lineBottom;
    public LineRenderer lineInside;

    public MoveLine moveLine;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    //The Difficulty parameter as an int for giving more opportunity for developers to make adaptive chaneges
    public void GenerateLine(int difficulty)
    {

        //default values, used for any difficulty without its own case
        float collideWidthStart = 1.0f; //so that the Player is unable to "cheat" the mini-game (e.g: remove one point and jump or press different keys)
        float collideWidthEnd = 1.5f; 
        float offsetMinStart = -0.5f;
        float offsetMaxStart = 0.5f;
        float lengthMinStart = 5f;
        float lengthMaxStart = 7f;
        float moveSpeedStart = 2f;

        switch (difficulty) //Change the Parameters for every different difficulty
        {
            case 0:
                collideWidthStart = 1.0f; 
                collideWidthEnd = 1.5f;
                offsetMinStart = -0.5f;
                offsetMaxStart = 0.5f;
                lengthMinStart = 15f;
                lengthMaxStart = 20f;
                moveSpeedStart = 4f;
                break;
            case 1:
                collideWidthStart = 1.0f;
                collideWidthEnd = 1.5f;
                offsetMinStart = -0.75f;
                offsetMaxStart = 0.75f;
                lengthMinStart = 20f;
                lengthMaxStart = 30f;
                moveSpeedStart = 4.5f;
                break;
            case 2:
                collideWidthStart = 1.0f;
                collideWidthEnd = 1.5f;
                offsetMinStart = -1f;
                offsetMaxStart = 1f;
                lengthMinStart = 30f;
                lengthMaxStart = 40f;
                moveSpeedStart = 4.5f;
                break;

            default:
                break;
        }


        //Calculate the length of the line depending on the difficulty
        int actualLength = (int)Mathf.Round(Random.Range(lengthMinStart, lengthMaxStart));
        Debug.Log("ActualLength: " + actualLength);
        Vector3[] lineDots = new Vector3[actualLength];

        //generate line randomly depending on the number of length
        for (int i = 0; i < actualLength; i++)
        {
            float startXOffset = 0f;
            float startYOffset = 0f;
            //only for i > 0 so that the start is always recognizing

            if (i != 0)
            {
                startXOffset = lineDots[i - 1].x + Random.Range(collideWidthStart, collideWidthEnd); //X-Offset for making the "width" of the columns between the dots
                // Y is drawn fresh for each dot, not relative to the previous one, so the path
                // stays within the offset band around zero.
                startYOffset = Random.Range(offsetMinStart, offsetMaxStart); //Y-Offset for making different collisions for every dot of the line
            }


            lineDots[i] = new Vector3(startXOffset, startYOffset, 0f);
        }

        // All three renderers get the same dots; only their width and collider tell them apart.
        lineUp.positionCount = actualLength;
        lineUp.SetPositions(lineDots);

        lineBottom.positionCount = actualLength;
        lineBottom.SetPositions(lineDots);

        lineInside.positionCount = actualLength;
        lineInside.SetPositions(lineDots);

        moveLine.moveVel = moveSpeedStart;

        // Colliders must be rebuilt after SetPositions, as they read the points back from the
        // renderer.
        lineUp.GetComponent<SetColliderLineRenderer>().SetCollider();
        lineBottom.GetComponent<SetColliderLineRenderer>().SetCollider();
    }
}
