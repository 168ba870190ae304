/*
 * Fills this NGUI label with one of three assigned strings picked by the stored CurrentLanguage
 * value, turning each "@" into a line break.
 */
using UnityEngine;

public class AutoLanguageLabel : MonoBehaviour
{
    public bool needUpdate;
    public string en_US;
    public string zh_TW;
    public string zh_CN;

    private UILabel label;

    private void Start()
    {
        label = GetComponent<UILabel>();

        // Only "en", "zh-CHT" and "zh-CHS" are matched; any other value, including an unset key,
        // leaves the label's existing text.
        if (PlayerPrefs.GetString("CurrentLanguage") == "en")
            label.text = en_US.Replace("@", "\n");
        else if (PlayerPrefs.GetString("CurrentLanguage") == "zh-CHT")
            label.text = zh_TW.Replace("@", "\n");
        else if (PlayerPrefs.GetString("CurrentLanguage") == "zh-CHS")
            label.text = zh_CN.Replace("@", "\n");
    }

    private void Update()
    {
        // Re-reads the preference every frame so a language change shows without reloading the
        // scene.
        if (needUpdate == true)
        {
            if (PlayerPrefs.GetString("CurrentLanguage") == "en")
                label.text = en_US.Replace("@", "\n");
            else if (PlayerPrefs.GetString("CurrentLanguage") == "zh-CHT")
                label.text = zh_TW.Replace("@", "\n");
            else if (PlayerPrefs.GetString("CurrentLanguage") == "zh-CHS")
                label.text = zh_CN.Replace("@", "\n");
        }
    }
}
