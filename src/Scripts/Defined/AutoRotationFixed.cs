/*
 * Each physics step sets this object's world rotation to the inverse of fixedTarget's rotation.
 */
using UnityEngine;

public class AutoRotationFixed : MonoBehaviour 
{
    public Transform fixedTarget;

    private void FixedUpdate()
    {
        transform.rotation = Quaternion.Inverse(fixedTarget.rotation);
    }
}
