/*
 * Forces this object's local position, Euler rotation in degrees and scale to the set values, each
 * part switched by its own flag.
 */
using UnityEngine;

public class FixedTransform : MonoBehaviour
{
    /// <summary>
    /// False applies the values once in Start; true reapplies them every frame in Update,
    /// overriding any other change to those parts.
    /// </summary>
    public bool useSuperFixed;              

    public bool usePositionFixed;
    public float positionX;
    public float positionY;
    public float positionZ;

    public bool useRotationFixed;
    public float rotationX;
    public float rotationY;
    public float rotationZ;

    public bool useScaleFixed;
    /// <summary>
    /// Scale defaults to 1 so enabling scale fixing without editing keeps unit scale, unlike
    /// position and rotation, which default to zero.
    /// </summary>
    public float scaleX = 1;
    public float scaleY = 1;
    public float scaleZ = 1;

    private void Start()
    {
        if (useSuperFixed == false)
        {
            if (usePositionFixed == true)
                transform.localPosition = new Vector3(positionX, positionY, positionZ);

            if (useRotationFixed == true)
                transform.localRotation = Quaternion.Euler(rotationX, rotationY, rotationZ);

            if (useScaleFixed == true)
                transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
        }
    }

    private void Update()
    {
        if(useSuperFixed == true)
        {
            if (usePositionFixed == true)
                transform.localPosition = new Vector3(positionX, positionY, positionZ);

            if (useRotationFixed == true)
                transform.localRotation = Quaternion.Euler(rotationX, rotationY, rotationZ);

            if (useScaleFixed == true)
                transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
        }
    }
}
