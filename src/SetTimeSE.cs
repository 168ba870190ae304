/*
 * Plays the hit clip from Resources once, setTime scaled seconds after the object starts. The clip
 * is loaded at the moment it plays.
 */
using System.Collections;
using UnityEngine;

public class SetTimeSE : MonoBehaviour
{
    AudioSource seAudioSource;

    public float setTime;

    IEnumerator Start()
    {
        seAudioSource = GetComponent<AudioSource>();

        yield return new WaitForSeconds(setTime);

        seAudioSource.PlayOneShot(Resources.Load<AudioClip>("SE/hit"));
    }
}
