using UnityEngine;

public class AutoRotationFixed : MonoBehaviour 
{
    public Transform fixedTarget;

    private void FixedUpdate()
    {
        transform.rotation = Quaternion.Euler(-fixedTarget.rotation.x, -fixedTarget.rotation.y, -fixedTarget.rotation.z);
    }
}
