/*
 * Holds an NPC's persuasion score and shows it on a TextMeshPro label fixed above the object's
 * starting point. The label's opacity depends on the player's distance. SetScore only ever raises
 * the score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class PersuationScore : MonoBehaviour
{
    public int score;

    public TextMeshProUGUI scoreDisplay;

    IEnumerator coroutine;

    float distance;
    float maxDistance;
    GameObject player;

    Vector2 originalPos;

    // Start is called before the first frame update
    void Start()
    {
        maxDistance = 10f;
        originalPos = scoreDisplay.transform.position;
        // The player may not exist yet; Update retries the lookup until it succeeds.
        player = GameObject.FindGameObjectWithTag("Player");

        score = 0;
    }

    // Update is called once per frame
    void Update()
    {
        scoreDisplay.transform.rotation = Quaternion.identity;
        // originalPos is captured once in Start, so the label stays put even if the NPC moves.
        scoreDisplay.transform.position = originalPos + new Vector2(2, 8);
        scoreDisplay.text = score.ToString();

        if(player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
            return;
        }
        // With d as the distance minus 11, the value becomes d³/2, and alpha is |10 / that × 255|
        // clamped to 0–255. At distance 13, d³/2 is 4 and alpha clamps to 255. At distance 21 it
        // is 500, giving an alpha of about 5. At exactly 11 the division yields infinity, which
        // clamps to 255.
        distance = Vector3.Distance(transform.position, player.transform.position) - 11;
        distance *= distance* (distance/2);


        float alpha = Mathf.Abs(maxDistance / distance * 255);
        if(alpha > 255)
        {
            alpha = 255;
        }
        if(alpha < 0)
        {
            alpha = 0;
        }
        scoreDisplay.faceColor = new Color32(255, 255, 255, (byte)alpha);
        Debug.Log(alpha);


    }

    public void SetScore(int score)
    {
        if (this.score < score)
        {
            this.score = score;
            Debug.Log("Persuation Level: " + score);
        }
    }

    public int getScore() { return score; }
}
