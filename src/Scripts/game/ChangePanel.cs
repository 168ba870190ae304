/*
 * Shows one of five panel prefabs as a child of this object, chosen by buttonDown, which other
 * scripts set. Start loads the prefabs and polls CheckPanel every 0.1 seconds; when the chosen
 * panel is missing, the poll destroys the other panel that exists and instantiates the chosen one.
 * For example, changing buttonDown from 0 to 2 makes the next poll destroy the kingdom panel and
 * create the quests panel.
 */
using UnityEngine;
using DG.Tweening;

public class ChangePanel : MonoBehaviour
{
    /// <summary>
    /// Each prefab pairs with a Temp field that holds its live instance, or null while it isn't
    /// shown.
    /// </summary>
    private GameObject kingdomPanel;
    private GameObject kingdomPanelTemp;

    private GameObject guardianPanel;
    private GameObject guardianPanelTemp;

    private GameObject questsPanel;
    private GameObject questsPanelTemp;

    private GameObject diamondPanel;
    private GameObject diamondPanelTemp;

    private GameObject runePanel;
    private GameObject runePanelTemp;

    /// <summary>
    /// 0 to 4 pick kingdom, guardian, quests, diamond and rune; any other value makes the poll
    /// change nothing.
    /// </summary>
    public int buttonDown;

    private void Start()
    {
        kingdomPanel = Resources.Load<GameObject>("Others/UI Kingdom");
        guardianPanel = Resources.Load<GameObject>("Others/UI Guardian");
        questsPanel = Resources.Load<GameObject>("Others/UI Quests");
        diamondPanel = Resources.Load<GameObject>("Others/UI Diamond");
        runePanel = Resources.Load<GameObject>("Others/UI Rune");

        // Because of polling, a new buttonDown value takes effect up to 0.1 seconds later, and a
        // shown panel destroyed elsewhere is rebuilt on the next poll.
        InvokeRepeating("CheckPanel", 0f, 0.1f);
    }

    private void CheckPanel()
    {
        if (buttonDown == 0)
        {
            // A destroyed instance compares equal to null under Unity's equality, so this also
            // catches a panel removed by other code, such as UnlockChange's Refresh.
            if (kingdomPanelTemp == null)
            {
                // Only the first live panel in this order is destroyed; since every switch here
                // removes the previous panel before creating the next, at most one other is alive.
                if (guardianPanelTemp != null)
                    Destroy(guardianPanelTemp);
                else if (questsPanelTemp != null)
                    Destroy(questsPanelTemp);
                else if (diamondPanelTemp != null)
                    Destroy(diamondPanelTemp);
                else if (runePanelTemp != null)
                    Destroy(runePanelTemp);

                kingdomPanelTemp = Instantiate(kingdomPanel, transform.position, Quaternion.identity);
                // Parenting under this object ties the panel's lifetime to it, so destroying this
                // object destroys the panel too.
                kingdomPanelTemp.transform.parent = transform; 
            }  
        }
        else if (buttonDown == 1)
        {
            if (guardianPanelTemp == null)
            {
                if (kingdomPanelTemp != null)
                    Destroy(kingdomPanelTemp);
                else if (questsPanelTemp != null)
                    Destroy(questsPanelTemp);
                else if (diamondPanelTemp != null)
                    Destroy(diamondPanelTemp);
                else if (runePanelTemp != null)
                    Destroy(runePanelTemp);

                guardianPanelTemp = Instantiate(guardianPanel, transform.position, Quaternion.identity);
                guardianPanelTemp.transform.parent = transform;
            }
        }
        else if (buttonDown == 2)
        {
            if (questsPanelTemp == null)
            {
                if (kingdomPanelTemp != null)
                    Destroy(kingdomPanelTemp);
                else if (guardianPanelTemp != null)
                    Destroy(guardianPanelTemp);
                else if (diamondPanelTemp != null)
                    Destroy(diamondPanelTemp);
                else if (runePanelTemp != null)
                    Destroy(runePanelTemp);

                questsPanelTemp = Instantiate(questsPanel, transform.position, Quaternion.identity);
                questsPanelTemp.transform.parent = transform;
            }
        }
        else if (buttonDown == 3)
        {
            if (diamondPanelTemp == null)
            {
                if (kingdomPanelTemp != null)
                    Destroy(kingdomPanelTemp);
                else if (guardianPanelTemp != null)
                    Destroy(guardianPanelTemp);
                else if (questsPanelTemp != null)
                    Destroy(questsPanelTemp);
                else if (runePanelTemp != null)
                    Destroy(runePanelTemp);

                diamondPanelTemp = Instantiate(diamondPanel, transform.position, Quaternion.identity);
                diamondPanelTemp.transform.parent = transform;
            }
        }
        else if (buttonDown == 4)
        {
            if (runePanelTemp == null)
            {
                if (kingdomPanelTemp != null)
                    Destroy(kingdomPanelTemp);
                else if (guardianPanelTemp != null)
                    Destroy(guardianPanelTemp);
                else if (questsPanelTemp != null)
                    Destroy(questsPanelTemp);
                else if (diamondPanelTemp != null)
                    Destroy(diamondPanelTemp);

                runePanelTemp = Instantiate(runePanel, transform.position, Quaternion.identity);
                runePanelTemp.transform.parent = transform;
            }
        }
    }
}
