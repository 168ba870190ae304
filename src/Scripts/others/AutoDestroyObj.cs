/*
 * Destroys this whole GameObject setTime seconds after it starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class AutoDestroyObj : MonoBehaviour
{
    public float setTime;

	private IEnumerator Start ()
    {
        yield return new WaitForSeconds(setTime);

        Destroy(gameObject);
	}
}
