/*
 * Once setTimeSec seconds have passed, starts one DOTween scale shake and removes this component,
 * so the shake fires only once.
 */
using UnityEngine;
using DG.Tweening;

public class DOTweenShakeScale : MonoBehaviour
{
    public float setTimeSec;
    public float duration;
    public float strength;
    public int vibrato;
    private float timer;

    private void Update()
    {
        timer += RealTime.deltaTime;
        if (timer >= setTimeSec)
        {
            transform.DOShakeScale(duration, strength, vibrato);
            Destroy(GetComponent("DOTweenShakeScale"));
        }
    }
}
