/*
 * Sets this label once at start to the app version reported by MobileNative.
 */
using UnityEngine;

public class VersionLabel : MonoBehaviour
{
    void Start()
    {
        GetComponent<UILabel>().text = MobileNative.appVersion;
    }
}
