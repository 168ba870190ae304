/*
 * Turns on this object's first Collider2D setTime seconds after it starts.
 */
using System.Collections;
using UnityEngine;

public class TriggerON : MonoBehaviour
{
    [SerializeField]
    float setTime;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(setTime);
        GetComponent<Collider2D>().enabled = true;
    }
}
