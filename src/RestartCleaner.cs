/*
 * Checks every 0.1 seconds and destroys this object once GameControl.enemyTimer drops below zero.
 */
using UnityEngine;

public class RestartCleaner : MonoBehaviour
{
    void Start()
    {
        InvokeRepeating("Cleaner", 0, 0.1f);
    }

    void Cleaner()
    {
        if (GameControl.enemyTimer < 0)
        {
            Destroy(this.gameObject);
        }
    }
}
