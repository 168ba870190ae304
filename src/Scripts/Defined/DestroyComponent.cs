/*
 * Removes the assigned component, not its GameObject, setTime seconds after this object starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DestroyComponent : MonoBehaviour
{
    public Component component;
    public float setTime;

    private IEnumerator Start ()
    {
        yield return new WaitForSeconds(setTime);
     
        Destroy(component);
	}
}
