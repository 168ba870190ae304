/*
 * While the game is effectively paused (timeScale under 0.01), advances the particle system and
 * its children by real frame time, continuing from their current state, so they keep animating.
 */
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour
{
    ParticleSystem particle;

    void Start()
    {
        particle = GetComponent<ParticleSystem>();
    }

    void Update()
    {
        if (Time.timeScale < 0.01f)
        {
            particle.Simulate(Time.unscaledDeltaTime, true, false);
        }
    }
}
