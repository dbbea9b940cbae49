using UnityEngine;

public class DoneCondition : MonoBehaviour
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
    /// Overridable action hook. The base version does nothing, so subclasses supply the effect.
    /// </summary>
    public virtual void Execute()
    {
        return;
    }
}
