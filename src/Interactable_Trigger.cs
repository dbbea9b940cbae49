using UnityEngine;

/// <summary>
/// Has no behaviour; the empty trigger callback does nothing.
/// </summary>
public class Interactable_Trigger : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D other)
    {
    }
}
