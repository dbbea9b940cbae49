using UnityEngine;

public class DoneCondition_SpawnDan : DoneCondition
{
    public GameObject dan;
    public Dialogue dia;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Activates dan and replaces its first quest dialogue with dia. Clearing shouldDisappear keeps
    /// it active after that talk finishes.
    /// </summary>
    public override void Execute()
    {
        dan.SetActive(true);
        Interactable_Dialogue_Demon1 interactable_Dialogue_Demon1 = dan.GetComponent<Interactable_Dialogue_Demon1>();
        interactable_Dialogue_Demon1.questDialogues[0] = dia;
        interactable_Dialogue_Demon1.shouldDisappear = false;
    }
}
