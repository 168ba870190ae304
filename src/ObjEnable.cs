/*
 * After a click and a setTime delay, activates the target object, or deactivates it when isDisable
 * is set.
 */
using System.Collections;
using UnityEngine;

public class ObjEnable : MonoBehaviour
{
    public bool isDisable;
    public float setTime;
    public GameObject obj;

    GameObject pathObj;
    /// <summary>
    /// The default "/" means no lookup. Any other path is resolved once in Start, and the object
    /// found there takes priority over obj.
    /// </summary>
    public string path = "/";

    void Start()
    {
        if (path != "/")
        {
            // GameObject.Find returns only active objects, so a target that is inactive at Start
            // is not found and obj is used instead.
            pathObj = GameObject.Find(path);
        }
    }

    void OnClick()
    {
        StartCoroutine(Do());
    }

    IEnumerator Do()
    {
        yield return new WaitForSeconds(setTime);

        if (!isDisable)
        {
            if (pathObj == null)
            {
                if (obj != null)
                {
                    obj.SetActive(true);
                }
            }
            else
            {
                pathObj.SetActive(true);
            }
        }
        else
        {
            if (pathObj == null)
            {
                if (obj != null)
                {
                    obj.SetActive(false);
                }
            }
            else
            {
                pathObj.SetActive(false);
            }
        }
    }
}
