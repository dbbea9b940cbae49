/*
 * Holds a quest's id and its done and active flags; Check is empty here, and subclasses such as
 * TalkQuest override it to decide when the quest is done.
 */
using UnityEngine;

[System.Serializable]
public class Quest : MonoBehaviour
{
    public int id;
    public bool isDone;
    public bool isActive;
    public DoneCondition doneCondition;

    public void setDone(bool b)
    {
        if(b)
        {
            isDone = true;
            // The done condition runs on every call with true, even when the quest was already
            // done.
            if(doneCondition != null)
            {
                doneCondition.Execute(); //If quest has a condition called at its end
            }
        }
        else
        {
            isDone = false;
        }

    }

    public void setActive(bool b)
    {
        if(b)
        {
            isActive = true;
        }
        else
        {
            isActive = false;
        }
    }

    public virtual void Check()
    {

    }

}
