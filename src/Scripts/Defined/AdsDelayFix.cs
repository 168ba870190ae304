/*
 * Setting protectStartup to true from outside makes the next Update clear it and start a coroutine
 * that turns off this object's BoxCollider2D for three seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdsDelayFix : MonoBehaviour
{
    public bool protectStartup;

    private void Update()
    {
        if (protectStartup == true)
        {
            protectStartup = false;

            StartCoroutine(AdsDelayProtect());
        }
    }

    private IEnumerator AdsDelayProtect()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(3);
        GetComponent<BoxCollider2D>().enabled = true;
    }
}
