using UnityEngine;

public class SetGoalBetweenLines : MonoBehaviour
{
    public LineRenderer lineTop;
    public LineRenderer lineBottom;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //Setting the end Goal of every level of the mini-game (finish it)
    public void SetGoalPos()
    {
        // Adds the renderer's transform position to the last dot, so this is correct only without
        // rotation or scale and with positions in local space.
        Vector3 uLine = lineTop.gameObject.transform.position + lineTop.GetPosition(lineTop.positionCount - 1); //gets the local position of the final dot the line uses (adds the initial positon to get the actual position of the lines end)
        Vector3 lLine = lineBottom.gameObject.transform.position + lineBottom.GetPosition(lineBottom.positionCount - 1);

        transform.position = lLine; //sets the goal exactly to the end of the line (bottom one)
        // Moves the goal up by half the gap between both line ends, centring it vertically.
        transform.position += new Vector3(0f, (uLine.y - lLine.y) / 2, 0f); //adds to the bottom part of the line a part of the length of the remaining line to set the goal object inbetween the lines
    }
}
