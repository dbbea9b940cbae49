/*
 * Each frame, copies FightManager's state onto world-space TextMeshPro labels. It shows demon and
 * prisoner counts, their strengths, -1 or 0 per side depending on whether one died, and the fight
 * state.
 */
using UnityEngine;
using TMPro;

public class FightTextUpdater : MonoBehaviour
{
    public TextMeshPro demoncount, prisonercount, demondmg, prisonerdmg, prisonerstrength, demonstrength,fightstate;
    private FightManager fM;
    // Start is called before the first frame update
    void Start()
    {
        fM = FightManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        demoncount.text = fM.GetDemonAmount() + " Demons";
        prisonercount.text = fM.GetPrisonerAmount() + " Prisoner";
        if (fM.GetPrisonerDied())
        {
            prisonerdmg.text = "-1";
        }
        else
        {
            prisonerdmg.text = "0";
        }

        if (fM.GetDemonDied())
        {
            demondmg.text = "-1";
        }
        else
        {
            demondmg.text = "0";
        }
        // GetWon codes are 0 fighting, 1 defeat and 2 victory. Any other value leaves the previous
        // text in place.
        switch (fM.GetWon())
        {
            case 0:
                fightstate.text = "Fighting";
                break;
            case 1:
                fightstate.text = "Defeat";
                break;
            case 2:
                fightstate.text = "Victory";
                break;
        }

        prisonerstrength.text = "Strength: " + fM.GetPrisonerStrength();
        demonstrength.text = "Strength: " + fM.GetDemonStrength();
    }
}
