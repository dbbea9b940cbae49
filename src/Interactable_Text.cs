using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One canvas is shared with Player_Interact, and textBoxIsActive is static, so all instances share
/// one visible state.
/// </summary>
public class Interactable_Text : MonoBehaviour
{
    //Skim Text over a readable area on the screen(via a panel and text)


    private GameObject canvas; //Canvas for display Information (used for readable text)


    //Information, that is displayed once players is near (Test-Function)
    [TextArea] //short textfield that allows writing multiple Textarea (easy editable)
    public List<string> myTextAreaList;

    [HideInInspector]
    public static bool textBoxIsActive;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged Player with a Player_Interact child present at Start, or this
        // throws.
        canvas = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Player_Interact>().canvas; //find the canvas over the player

        textBoxIsActive = false;
        canvas.SetActive(false); //disable canvas if start
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CreateText()
    {
        canvas.SetActive(true); //Activate the Canvas when the function is called
        textBoxIsActive = true;
    }

    public void DisableText()
    {
        Debug.Log("Disabled");
        canvas.gameObject.SetActive(false);
        textBoxIsActive = false;
    }
}
