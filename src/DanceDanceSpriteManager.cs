using UnityEngine;

public class DanceDanceSpriteManager : MonoBehaviour
{
    public int state;

    public GameObject[] sprites;
    // Start is called before the first frame update
    void Start()
    {
        state = 0;
    }

    private void Awake()
    {
        state = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Only the sprite at index state is shown. A state outside the array hides every sprite.
        for(int i = 0; i < sprites.Length; i++)
        {
            if(i == state)
            {
                sprites[i].SetActive(true);
            }
            else
            {
                sprites[i].SetActive(false);
            }
        }
    }
}
