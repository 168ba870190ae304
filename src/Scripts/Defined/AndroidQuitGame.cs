/*
 * Quits the application when this object receives an NGUI click.
 */
using UnityEngine;

public class AndroidQuitGame : MonoBehaviour
{
    private void OnClick()
    {
        Application.Quit();
    }
}
