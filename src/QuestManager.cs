using System.Collections.Generic;
using UnityEngine;

public class QuestManager : MonoBehaviour
{
    private static QuestManager _instance;
    public static QuestManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<QuestManager>();

            }
            return _instance;
        }
    }

    //as a container for all active and inactive quests, can also be set at start
    public List<Quest> quests;
    public List<string> inventory; 

    // Start is called before the first frame update
    void Start()
    {
        if(quests == null)
        {
            quests = new List<Quest>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Every listed quest is checked each frame, whether or not its component is enabled.
        foreach(Quest q in quests)
        {
            q.Check();
        }
    }

    public bool CheckForInventory(string name)
    {
        // Exact, case-sensitive match against the inventory strings.
        if (inventory.Contains(name))
        {
            return true;
        }

        return false;
    }
}
