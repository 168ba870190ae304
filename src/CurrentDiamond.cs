/*
 * Rewrites the label with the stored diamond count every 0.1 seconds, so a change written by any
 * script shows up within that interval.
 */
using UnityEngine;

public class CurrentDiamond : MonoBehaviour
{
    UILabel uiLabel;

    void Start()
    {
        uiLabel = GetComponent<UILabel>();
        InvokeRepeating("Display", 0, 0.1f);
    }

    void Display()
    {
        uiLabel.text = "" + PlayerPrefs.GetInt("CurrentDiamond");
    }
}
