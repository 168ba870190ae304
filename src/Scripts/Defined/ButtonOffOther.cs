/*
 * On click, disables the collider of the assigned button object and tints that object's sprite
 * with setColor.
 */
using UnityEngine;

public class ButtonOffOther : MonoBehaviour
{
    public GameObject button;
    public Color setColor = new Color(0.55f, 0.27f, 0f, 1f);

    private void OnClick()
    {
        button.GetComponent<BoxCollider2D>().enabled = false;
        button.GetComponent<UISprite>().color = setColor;
    }
}
