/*
 * On click, disables this button's collider and tints its sprite with setColor.
 */
using UnityEngine;

public class ButtonOff : MonoBehaviour
{
    public Color setColor = new Color(0.55f, 0.27f, 0f, 1f);

    private void OnClick()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<UISprite>().color = setColor;
    }
}
