using UnityEngine;

public class CountViableNPCs : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Counts direct children whose PersuationScore is at least 10. Children without the component
    /// are skipped, and grandchildren are never visited.
    /// </summary>
    public int CountPrisoner()
    {
        int prisonerCount = 0;
        for(int i = 0; i < transform.childCount; i++)
        {
            GameObject go = transform.GetChild(i).gameObject;
            if(go.GetComponent<PersuationScore>() != null && go.GetComponent<PersuationScore>().getScore() >= 10)
            {
                prisonerCount++;
            }
        }
        return prisonerCount;

    }
}
