using UnityEngine;

public class AndroidBackButton : MonoBehaviour
{
    private GameObject uiTemp;

    public static int backButtonMode;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (backButtonMode != -2)
                MusicControl.seCall = 18;

            if (backButtonMode == -1)
            {
                backButtonMode = 0;
                uiTemp = GameObject.Find("/UI Root/UI Quit(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 0)
            {
                backButtonMode = -1;
                uiTemp = Instantiate(Resources.Load<GameObject>("Others/UI Quit"), transform.position, Quaternion.identity);
            }
            else if (backButtonMode == 1)
            {
                backButtonMode = 0;
                uiTemp = GameObject.Find("/UI Root/UI Store(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 2)
            {
                backButtonMode = 0;
                uiTemp = GameObject.Find("/UI Root/UI Language(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 3)
            {
                backButtonMode = 0;
                uiTemp = GameObject.Find("/UI Root/UI Info(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 5)
            {
                backButtonMode = 12;
                uiTemp = GameObject.Find("/UI Root/UI Check Player(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 6)
            {
                backButtonMode = 12;
                uiTemp = GameObject.Find("/UI Root/UI Check Player Skill(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 7)
            {
                backButtonMode = 12;
                uiTemp = GameObject.Find("/UI Root/UI Check Rune(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 8)
            {
                backButtonMode = 12;
                uiTemp = GameObject.Find("/UI Root/UI Trophy(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 9)
            {
                backButtonMode = 12;
                uiTemp = GameObject.Find("/UI Root/UI Check Replay(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 10)
            {
                backButtonMode = 12;
                uiTemp = GameObject.Find("/UI Root/UI Certificate(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 11)
            {
                backButtonMode = 12;
                uiTemp = GameObject.Find("/UI Root/UI Uncertificated(Clone)");
                Destroy(uiTemp);
            }
            else if (backButtonMode == 12)
            {
                backButtonMode = 1;
                GameObject.Find("/UI Root/UI Store(Clone)").GetComponent<ChangePanel>().buttonDown = 0;
            }
        }
    }
}
