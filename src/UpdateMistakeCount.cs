using UnityEngine;
using TMPro;

public class UpdateMistakeCount : MonoBehaviour
{
    private TextMeshPro text;
    private MiniGameManagerThree miniGameManagerThree;
    // Start is called before the first frame update
    void Start()
    {
        miniGameManagerThree = MiniGameManagerThree.Instance;
        text = GetComponent<TextMeshPro>();
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame from the manager.
        text.text = miniGameManagerThree.GetMistakes().ToString();
    }
}
