/*
 * On click, loads the player-skill check panel prefab from Resources and, at the end of the frame,
 * spawns a copy at this button's position. Every click spawns another copy.
 */
using System.Collections;
using UnityEngine;

public class CallSkillPanel : MonoBehaviour
{
    public UIGuardian uiGuardian;

    GameObject something;

    void OnClick()
    {
        StartCoroutine(Call());
    }

    IEnumerator Call()
    {
        something = Resources.Load<GameObject>("Others/UI Check/UI Check Player Skill");

        yield return new WaitForEndOfFrame();

        Instantiate(something, this.transform.position, Quaternion.identity);
    }
}
