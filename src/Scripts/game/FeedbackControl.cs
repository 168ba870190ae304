/*
 * Turns static requests into camera and UI feedback. Other scripts set shakeCamera to 1–4 or
 * scoreFeedback to true, and Update consumes and clears each request, shaking this object or the
 * score label. It also snaps the camera back to (0, 0, -10) once it has been off that spot for
 * 0.25 s, and returns Time.timeScale to 1 after 0.3 s of scaled time.
 */
using UnityEngine;
using DG.Tweening;

public class FeedbackControl : MonoBehaviour
{
    [System.NonSerialized] public static int shakeCamera;
    [System.NonSerialized] public static bool scoreFeedback;

    Transform scoreTransform;
    float timer_Fixed;
    float timer_SlowMotion;

    void Update()
    {
        // The score label is looked up only once GameControl.enemyTimer exceeds 20, and is then
        // cached.
        if (scoreTransform == null) { if (GameControl.enemyTimer > 20) { scoreTransform = GameObject.Find("/UI Root/UI Game(Clone)/Score").GetComponent<Transform>(); } }
        // Strength grows from code 1 to 3 (0.2, 0.3 and 0.5 for both duration and strength), while
        // 4 is the lightest at 0.1; any other value stays set until it is overwritten.
        if (shakeCamera == 1)
        {
            shakeCamera = 0;
            transform.DOShakePosition(0.2f, 0.2f, 20, 90, false, true);
        }
        else if (shakeCamera == 2)
        {
            shakeCamera = 0;
            transform.DOShakePosition(0.3f, 0.3f, 30, 90, false, true);
        }
        else if (shakeCamera == 3)
        {
            shakeCamera = 0;
            transform.DOShakePosition(0.5f, 0.5f, 50, 90, false, true);
        }
        else if (shakeCamera == 4) // 死亡特效
        {
            shakeCamera = 0;
            transform.DOShakePosition(0.1f, 0.1f, 10, 90, false, true);
        }
        if (transform.position != new Vector3(0, 0, -10)) // 固定視角
        {
            timer_Fixed += Time.deltaTime;
            if (timer_Fixed >= 0.25f)
            {
                timer_Fixed = 0;
                transform.position = new Vector3(0, 0, -10);
            }
        }
        else { timer_Fixed = 0; }

        if (scoreFeedback) { scoreFeedback = false; scoreTransform.DOShakeScale(0.15f, 2f, 5, 90, true); scoreTransform.DOScale(new Vector3(1, 1, 1), 0.15f); } // 分數
        if (Time.timeScale != 1) // 慢動作恢復
        {
            timer_SlowMotion += Time.deltaTime;
            // Time.deltaTime is scaled, so at a timeScale of 0.2 this takes 1.5 real seconds.
            if (timer_SlowMotion >= 0.3f)
            {
                timer_SlowMotion = 0;
                Time.timeScale = 1;
            }
        }
        else { timer_SlowMotion = 0; }
    }
}
