using UnityEngine;

public class SetColliderLineRenderer : MonoBehaviour
{
    public PolygonCollider2D collider;
    public LineRenderer line;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Builds a closed outline: bottom edge left to right, then top edge right to left, so the
    /// polygon never crosses itself. With 3 dots: bottom 0,1,2 then top 2,1,0.
    /// </summary>
    public void SetCollider()
    {
        
        //initalize side-variables
        Vector3[] lineDots = new Vector3[line.positionCount];
        Vector2[] collideArray = new Vector2[line.positionCount * 2];
        // Half the start width on each side; any taper set on the renderer's end width is ignored.
        float lineWidth = line.startWidth / 2;

        line.GetPositions(lineDots);

        for (int i = 0; i < line.positionCount; i++) //fill the collideArray with the upper and lower edge points of the line
        {
            collideArray[line.positionCount * 2 - i - 1] = new Vector2(lineDots[i].x, lineDots[i].y + lineWidth);
            collideArray[i] = new Vector2(lineDots[i].x, lineDots[i].y - lineWidth);
        }


        collider.SetPath(0, collideArray);
    }
}
