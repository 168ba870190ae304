/*
 * On start, optionally slows time briefly, then after setTime seconds posts its sound-effect and
 * camera-shake numbers to the shared requests.
 */
using System.Collections;
using UnityEngine;

public class SkillEffect : MonoBehaviour
{
    public bool slowMotion;
    public int shakeNum;
    public int seNum;
    public float setTime;

    IEnumerator Start()
    {
        if (slowMotion)
        {
            StartCoroutine(SlowMotion());
        }

        yield return new WaitForSeconds(setTime);

        MusicControl.seCall = seNum;
        FeedbackControl.shakeCamera = shakeNum;
    }

    IEnumerator SlowMotion()
    {
        Time.timeScale = 0.2f;
        // WaitForSeconds runs on scaled time, so at 0.2 speed this pause lasts about 0.75 real
        // seconds. The setTime wait is stretched while it lasts.
        yield return new WaitForSeconds(0.15f);
        Time.timeScale = 1;
    }
}
