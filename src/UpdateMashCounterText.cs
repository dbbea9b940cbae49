using UnityEngine;
using TMPro;

public class UpdateMashCounterText : MonoBehaviour
{

    private MiniGameManagerTwo miniGameManagerTwo;
    private TextMeshPro mashText;
    public bool timer;
    public bool masher;


    // Start is called before the first frame update
    void Start()
    {
        miniGameManagerTwo = MiniGameManagerTwo.Instance;
        mashText = GetComponent<TextMeshPro>();
    }

    // Update is called once per frame
    void Update()
    {
        // If both flags are set, the timer text overwrites the mash count.
        if(masher)
        {
            mashText.text = miniGameManagerTwo.GetMashKeys().ToString();
        }

        if(timer)
        {
            mashText.text = miniGameManagerTwo.GetActualTime().ToString();
        }
        
    }


}
