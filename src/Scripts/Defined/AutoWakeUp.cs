/*
 * After waiting time seconds from start, activates whichever of the three objects are assigned,
 * skipping empty slots; this happens only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AutoWakeUp : MonoBehaviour
{
    public float time;
    public GameObject obj_1;
    public GameObject obj_2;
    public GameObject obj_3;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(time);
        
        if (obj_1 != null)
            obj_1.SetActive(true);
        if (obj_2 != null)
            obj_2.SetActive(true);
        if (obj_3 != null)
            obj_3.SetActive(true);
    }
}
