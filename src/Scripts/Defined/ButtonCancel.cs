/*
 * On click, disables the collider of each assigned button so they no longer receive clicks;
 * unassigned slots are skipped.
 */
using UnityEngine;

public class ButtonCancel : MonoBehaviour
{
    public BoxCollider2D button01;
    public BoxCollider2D button02;
    public BoxCollider2D button03;

    private void OnClick()
    {
        if (button01 != null)
            button01.enabled = false;
        if (button02 != null)
            button02.enabled = false;
        if (button03 != null)
            button03.enabled = false;
    }
}
