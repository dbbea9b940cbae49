using UnityEngine;

public class FetchQuest : Quest
{
    public string itemName;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Marks the quest done once the inventory holds itemName. Nothing here sets it back to false.
    /// </summary>
    public override void Check()
    {
        if (itemName == null)
        {
            return;
        }

        if(QuestManager.Instance.CheckForInventory(itemName))
        {
            setDone(true);
        }
    }
}
