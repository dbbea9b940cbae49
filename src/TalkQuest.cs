using UnityEngine;

public class TalkQuest : Quest
{
    public bool talkedTo;

    //index in areas Array
    public int dayIndex;
    public int dialogIndex;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Done mirrors talkedTo each check, so it can also switch back to not done.
    /// </summary>
    public override void Check()
    {
        setDone(talkedTo);
    }

}
