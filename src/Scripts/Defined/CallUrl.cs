/*
 * Opens url with the system handler when this object is clicked.
 */
using UnityEngine;

public class CallUrl : MonoBehaviour
{
    public string url = "http://";
    
    private void OnClick()
    {
        Application.OpenURL(url);
    }
}
