/*
 * Fades a full-screen Image in and back out to show the day number. FadeIn raises alpha at speed
 * per second. At alpha 1, FadeOut is scheduled half a second later, and when alpha falls back to 0
 * the fade stops and done turns true. The "Day N" text shows while alpha is 0.5 or more.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelFader : MonoBehaviour
{
    public Image panel;
    public int day = 1;
    public int fading;
    public float speed;
    public float currentAlpha;
    public bool fadedIn;
    public bool done;
    public Text text;

    // Start is called before the first frame update
    void Start()
    {
        panel = GetComponent<Image>();
        text = GetComponentInChildren<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha is not clamped, so one frame can push it past 1 or below 0. The >= and <= checks
        // below still catch those values.
        currentAlpha = panel.color.a;
        Color newColor = panel.color;
        if(fading != 0)
        {
            currentAlpha += fading * Time.deltaTime * speed;
        }

        newColor.a = currentAlpha;
        panel.color = newColor;

        if (currentAlpha >= 0.5)
        {
            text.text = "Day " + day;
            text.enabled = true;
        }
        else
        {
            text.enabled = false;
        }

        if (currentAlpha >= 1 && !fadedIn)
        {
            fadedIn = true;
            // fadedIn is set before the Invoke so this branch schedules FadeOut only once per
            // fade.
            Invoke("FadeOut", 0.5f);
        }

        if (currentAlpha <= 0 && fadedIn)
        {
            StopFade();
            done = true;
        }
    }

    public void FadeIn()
    {
        fading = 1;
        fadedIn = false;
        currentAlpha = 0;
        done = false;
    }

    void FadeOut()
    {
        fading = -1;
        fadedIn = true;
    }

    void StopFade()
    {
        fading = 0;
    }
}
