/*
 * Plays diamond sound effect 5 on a repeating timer and cancels the timer after setStopValue
 * ticks. For example, 3 gives three sounds, the last one on the cancelling tick.
 */
using UnityEngine;

public class GetDiamondsShow : MonoBehaviour
{
    public float setFirstTime;
    public float setRepeatTime;
    public int setStopValue;

    int timer;

    void Start()
    {
        InvokeRepeating("Timer", setFirstTime, setRepeatTime);
    }

    void Timer()
    {
        timer++;

        if (timer == setStopValue)
        {
            CancelInvoke("Timer");
        }

        MusicControl.seCall = 5; // #5 Diamond
    }
}
