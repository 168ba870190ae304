/*
 * Keeps this object across scene loads and sets 50 fps, no screen sleep and 540x960 fullscreen.
 */
using UnityEngine;

public class InitialSet : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);

        Application.targetFrameRate = 50;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.SetResolution(540, 960, true);
    }
}
