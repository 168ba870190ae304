/*
 * Disables this button's collider for 0.5 seconds after each click, so further clicks in that
 * window are ignored.
 */
using System.Collections;
using UnityEngine;

public class PreventMultipleClick : MonoBehaviour
{
    BoxCollider2D buttonTrigger;

    void OnClick()
    {
        // The collider is fetched on the first click and cached. Both branches start the lock only
        // while the collider is still enabled.
        if (buttonTrigger == null)
        {
            buttonTrigger = GetComponent<BoxCollider2D>();

            if (buttonTrigger.enabled)
            {
                StartCoroutine(ButtonLock());
            }
        }
        else
        {
            if (buttonTrigger.enabled)
            {
                StartCoroutine(ButtonLock());
            }
        }
    }

    IEnumerator ButtonLock()
    {
        buttonTrigger.enabled = false;
        // This wait runs on scaled time, so with Time.timeScale at 0.2 the lock lasts about 2.5
        // real seconds.
        yield return new WaitForSeconds(0.5f);
        buttonTrigger.enabled = true;
    }
}
