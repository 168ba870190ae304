/*
 * Each click writes its camera-shake and sound-effect numbers into the shared static requests.
 */
using UnityEngine;

public class ClickSkillAudio : MonoBehaviour
{
    public int shakeNumber;
    public int soundEffectNumber;

    void OnClick()
    {
        FeedbackControl.shakeCamera = shakeNumber;
        MusicControl.seCall = soundEffectNumber;
    }
}
