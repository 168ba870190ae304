/*
 * Turns off this object's selected colliders, chosen by the four flags, either on click or setTime
 * seconds after start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AutoDisableTri : MonoBehaviour
{
    /// <summary>
    /// When true the colliders go off on click; when false Start schedules the timed shut-off and
    /// clicks do nothing.
    /// </summary>
    public bool needClick;
    public float setTime;

    /// <summary>
    /// Each flag both fetches that collider type in Start and disables it later; a flag set without
    /// the matching component leaves that field null.
    /// </summary>
    public bool box;
    public bool box2D;
    public bool sphere;
    public bool circle2D;

    private BoxCollider boxTri;
    private BoxCollider2D box2DTri;
    private SphereCollider sphereTri;
    private CircleCollider2D circle2DTri;

    private void Start()
    {
        if (box == true)
            boxTri = GetComponent<BoxCollider>();
        if (box2D == true)
            box2DTri = GetComponent<BoxCollider2D>();
        if (sphere == true)
            sphereTri = GetComponent<SphereCollider>();
        if (circle2D == true)
            circle2DTri = GetComponent<CircleCollider2D>();

        if (needClick == false)
            StartCoroutine(DontNeedClick());
    }

    private void OnClick()
    {
        if (needClick == true)
        {
            if (box == true)
                boxTri.enabled = false;
            if (box2D == true)
                box2DTri.enabled = false;
            if (sphere == true)
                sphereTri.enabled = false;
            if (circle2D == true)
                circle2DTri.enabled = false;
        }
    }

    /// <summary>
    /// Runs once from Start; the flags are read again after the wait, so changes made to them
    /// during the wait still apply.
    /// </summary>
    private IEnumerator DontNeedClick()
    {
        yield return new WaitForSeconds(setTime);

        if (box == true)
            boxTri.enabled = false;
        if (box2D == true)
            box2DTri.enabled = false;
        if (sphere == true)
            sphereTri.enabled = false;
        if (circle2D == true)
            circle2DTri.enabled = false;
    }
}
