/*
 * Activates the assigned object setTime seconds after this component starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class ActivatedSomething : MonoBehaviour
{
    public float setTime;
    public GameObject something;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(setTime);

        something.SetActive(true);
    }
}
