/*
 * One toggle serves either sound effects or background music, picked by isSE. Start mirrors the
 * current mute flag in MusicControl. A click flips that flag, stores it as 1 or 0 under SeMute or
 * BgmMute, and updates the look: muted shows the turnOFF overlay on a dark background, unmuted
 * hides it on a bright one.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class VolumeSwitch : MonoBehaviour
{
    /// <summary>
    /// FormerlySerializedAs loads inspector values saved under bgmFseT into this field, so existing
    /// scenes keep their setting.
    /// </summary>
    [FormerlySerializedAs("bgmFseT")] public bool isSE;
    public GameObject turnOFF;
    UISprite bg;

    void Start()
    {
        bg = GetComponent<UISprite>();

        if (isSE)
        {
            if (MusicControl.seOFF)
            {
                turnOFF.SetActive(true);
                bg.color = new Color(0.39f, 0.12f, 0.16f, 1f);
            }
            else
            {
                turnOFF.SetActive(false);
                bg.color = new Color(1f, 0.36f, 0.45f, 1f);
            }
        }
        else
        {
            if (MusicControl.bgmOFF)
            {
                turnOFF.SetActive(true);
                bg.color = new Color(0.39f, 0.12f, 0.16f, 1f);
            }
            else
            {
                turnOFF.SetActive(false);
                bg.color = new Color(1f, 0.36f, 0.45f, 1f);
            }
        }
    }

    void OnClick()
    {
        if (isSE)
        {
            if (!MusicControl.seOFF)
            {
                MusicControl.seOFF = true;
                PlayerPrefs.SetInt("SeMute", 1);
                turnOFF.SetActive(true);
                bg.color = new Color(0.39f, 0.12f, 0.16f, 1f);
            }
            else
            {
                MusicControl.seOFF = false;
                PlayerPrefs.SetInt("SeMute", 0);
                turnOFF.SetActive(false);
                bg.color = new Color(1f, 0.36f, 0.45f, 1f);
            }
        }
        else
        {
            if (!MusicControl.bgmOFF)
            {
                MusicControl.bgmOFF = true;
                PlayerPrefs.SetInt("BgmMute", 1);
                turnOFF.SetActive(true);
                bg.color = new Color(0.39f, 0.12f, 0.16f, 1f);
            }
            else
            {
                MusicControl.bgmOFF = false;
                PlayerPrefs.SetInt("BgmMute", 0);
                turnOFF.SetActive(false);
                bg.color = new Color(1f, 0.36f, 0.45f, 1f);
            }
        }
    }
}
