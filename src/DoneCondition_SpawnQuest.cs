/*
 * Enables the assigned Quest component when Execute is called.
 */
using UnityEngine;

public class DoneCondition_SpawnQuest : DoneCondition
{
    public Quest quest;

    public override void Execute()
    {
        quest.enabled = true;
    }
}
