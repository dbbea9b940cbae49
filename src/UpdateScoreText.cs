using UnityEngine;
using TMPro;

public class UpdateScoreText : MonoBehaviour
{
    private MiniGameManager miniGameManager;
    private TextMeshPro scoreText;
    // Start is called before the first frame update
    void Start()
    {
        miniGameManager = MiniGameManager.Instance;
        scoreText = GetComponent<TextMeshPro>();
    }

    // Update is called once per frame
    void Update()
    {
        // Writes the health value every frame, not a score.
        scoreText.text = miniGameManager.GetHealth().ToString();
    }

}
