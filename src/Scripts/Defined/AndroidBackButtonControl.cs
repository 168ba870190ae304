/*
 * Sets the shared back-button mode to modeIn when this object starts and to modeOut when it is
 * clicked.
 */
using UnityEngine;

public class AndroidBackButtonControl : MonoBehaviour
{
    public int modeIn;
    public int modeOut;

	private void Start ()
    {
        AndroidBackButton.backButtonMode = modeIn;
    }

    private void OnClick()
    {
        AndroidBackButton.backButtonMode = modeOut;
    }
}
