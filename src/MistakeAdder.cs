using UnityEngine;

public class MistakeAdder : MonoBehaviour
{
    MiniGameManagerThree miniGameManagerThree;

    public AudioSource audio;
    // Start is called before the first frame update
    void Start()
    {
        miniGameManagerThree = MiniGameManagerThree.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// An arrow reaching this trigger was missed. It counts as one mistake and is destroyed so it
    /// can't count twice.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("DanceArrow"))
        {
            if (!audio.isPlaying)
            {
                audio.Play();
            }
            miniGameManagerThree.AddMistake();
            Destroy(collision.gameObject);
        }
    }
}
