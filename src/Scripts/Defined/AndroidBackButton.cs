/*
 * Handles the Escape key as a back button through one shared static mode that screens set as they
 * open and close. Each press closes the screen the mode names, or opens the quit dialog from mode
 * 0, and moves the mode to the state that the next press should handle.
 */
using UnityEngine;

public class AndroidBackButton : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and set from elsewhere, such as AndroidBackButtonControl; -2
    /// ignores Escape entirely, and values with no branch below only trigger the sound request.
    /// </summary>
    public static int backButtonMode;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Runs before the mode check, so the sound request fires even when the branches below
            // find nothing to do.
            if (backButtonMode != -2)
                MusicControl.seCall = 18;

            if (backButtonMode == -1)
            {
                backButtonMode = 0;
                Destroy(GameObject.Find("/UI Root/UI Quit(Clone)"));
            }
            else if (backButtonMode == 0)
            {
                backButtonMode = -1;
                Instantiate(Resources.Load<GameObject>("Others/UI Quit"), transform.position, Quaternion.identity);
            }
            else if (backButtonMode == 1)
            {
                backButtonMode = 0;
                Destroy(GameObject.Find("/UI Root/UI Store(Clone)"));
            }
            else if (backButtonMode == 2)
            {
                backButtonMode = 0;
                Destroy(GameObject.Find("/UI Root/UI Language(Clone)"));
            }
            else if (backButtonMode == 3)
            {
                backButtonMode = 0;
                Destroy(GameObject.Find("/UI Root/UI Info(Clone)"));
            }
            else if (backButtonMode == 5)
            {
                // Modes 5 to 11 are sub-screens; closing one sets 12 instead of 0, so the
                // following press goes through the store step below.
                backButtonMode = 12;
                Destroy(GameObject.Find("/UI Root/UI Check Player(Clone)"));
            }
            else if (backButtonMode == 6)
            {
                backButtonMode = 12;
                Destroy(GameObject.Find("/UI Root/UI Check Player Skill(Clone)"));
            }
            else if (backButtonMode == 7)
            {
                backButtonMode = 12;
                Destroy(GameObject.Find("/UI Root/UI Check Rune(Clone)"));
            }
            else if (backButtonMode == 8)
            {
                backButtonMode = 12;
                Destroy(GameObject.Find("/UI Root/UI Trophy(Clone)"));
            }
            else if (backButtonMode == 9)
            {
                backButtonMode = 12;
                Destroy(GameObject.Find("/UI Root/UI Check Replay(Clone)"));
            }
            else if (backButtonMode == 10)
            {
                backButtonMode = 12;
                Destroy(GameObject.Find("/UI Root/UI Certificate(Clone)"));
            }
            else if (backButtonMode == 11)
            {
                backButtonMode = 12;
                Destroy(GameObject.Find("/UI Root/UI Uncertificated(Clone)"));
            }
            else if (backButtonMode == 12)
            {
                // Switches the store's ChangePanel back to panel 0 and sets mode 1, so one more
                // press then closes the store itself.
                backButtonMode = 1;
                GameObject.Find("/UI Root/UI Store(Clone)").GetComponent<ChangePanel>().buttonDown = 0;
            }
        }
    }
}
