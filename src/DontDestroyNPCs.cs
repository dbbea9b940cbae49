using UnityEngine;

public class DontDestroyNPCs : MonoBehaviour
{

    public static int id = 0;
    public int actualID = 0;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        actualID = id;
        id++;

        // Only the first instance ever created keeps id 0 and persists across scene loads; later
        // ones destroy themselves.
        if (actualID > 0)
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
