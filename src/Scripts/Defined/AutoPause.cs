/*
 * When Unity sends the application pause message, opens the pause UI once, but only while
 * GameControl.enemyTimer is positive, crystalHP equals 1 and Time.timeScale isn't 0; pauseTemp
 * stops a second copy.
 */
using UnityEngine;
using DG.Tweening;

public class AutoPause : MonoBehaviour
{
    private GameObject pause;
    private GameObject pauseTemp;

    private void Start()
    {
        pause = Resources.Load<GameObject>("Others/UI Pause");
    }

    private void OnApplicationPause()
    {
        if(pauseTemp == null && GameControl.enemyTimer > 0 && GameControl.crystalHP == 1 && Time.timeScale != 0)
        {
            pauseTemp = Instantiate(pause, transform.position, Quaternion.identity);
        }
    }
}
