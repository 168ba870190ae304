/*
 * Every frame, sets the label to the string for the stored CurrentLanguage and the running
 * platform: the iOS text on iPhone, the Android text anywhere else.
 */
using UnityEngine;

public class NGUIPaltformLabel : MonoBehaviour
{
    public string en_US_Android;
    public string zh_TW_Android;
    public string zh_CN_Android;

    public string en_US_iOS;
    public string zh_TW_iOS;
    public string zh_CN_iOS;

    UILabel label;

    void Start()
    {
        label = GetComponent<UILabel>();
    }

    void Update()
    {
        bool iOS = Application.platform == RuntimePlatform.IPhonePlayer;
        if (PlayerPrefs.GetString("CurrentLanguage") == "en") //English
        {
            // Each @ becomes a line break, so "A@B" shows on two lines. A language not matched
            // here leaves the label's text as it was.
            label.text = (iOS ? en_US_iOS : en_US_Android).Replace("@", "\n");
        }
        else if (PlayerPrefs.GetString("CurrentLanguage") == "zh-CHT") //繁体中文
        {
            label.text = (iOS ? zh_TW_iOS : zh_TW_Android).Replace("@", "\n");
        }
        else if (PlayerPrefs.GetString("CurrentLanguage") == "zh-CHS") //简体中文
        {
            label.text = (iOS ? zh_CN_iOS : zh_CN_Android).Replace("@", "\n");
        }
    }
}
