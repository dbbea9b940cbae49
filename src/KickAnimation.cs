/*
 * Plays a short kick effect. Kick sets showKick; each frame after that, the sprite is shown and
 * actualTime counts down from animTime. The object sits below-left of startPosRef, offset upward
 * and scaled up in proportion to the time left, so it sinks and shrinks toward its rest pose. At
 * zero it snaps to rest, reloads the timer and hides.
 */
using UnityEngine;

public class KickAnimation : MonoBehaviour
{
    public SpriteRenderer sRenderer;
    public bool showKick;
    public GameObject startPosRef;

    public float animTime;
    public float translationFactor;
    public float scaleFactor;


    private float actualTime;
    private Vector3 startScale;

    public AudioSource audio;

    // Start is called before the first frame update
    void Start()
    {
        actualTime = animTime;
        startScale = transform.localScale;
        sRenderer.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (showKick)
        {
            if (!audio.isPlaying)
            {
                audio.Play();
            }
            sRenderer.enabled = true;
            actualTime -= Time.deltaTime;

            transform.position = startPosRef.transform.position + new Vector3(-2.2f, -1.5f, 0) + new Vector3(0, actualTime * translationFactor, 0);
            // With animTime 0.5 and scaleFactor 2, the first frames add about 1 to each scale
            // axis, falling to 0 at the end.
            transform.localScale = startScale + new Vector3(actualTime * scaleFactor, actualTime * scaleFactor, actualTime * scaleFactor);

            if (actualTime <= 0)
            {
                actualTime = animTime;
                transform.position = startPosRef.transform.position + new Vector3(-2.2f, -1.5f, 0);
                transform.localScale = startScale;
                showKick = false;
            }
        }
        else
        {
            sRenderer.enabled = false;
        }
    }

    public void Kick()
    {
        // A kick already playing is not restarted; the call is ignored.
        if (!showKick)
        {
            showKick = true;
        }
    }
}
