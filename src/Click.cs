/*
 * Every click sets the shared sound-effect request to whichSE and, unless dontNeedParticle is set,
 * spawns the click particle at the button.
 */
using UnityEngine;

public class Click : MonoBehaviour
{
    public bool dontNeedParticle;
    public int whichSE = 1;

    GameObject particleClick;

    void OnClick()
    {
        MusicControl.seCall = whichSE;

        if (particleClick == null)
        {
            // Loaded on the first click and then cached, even when dontNeedParticle means it is
            // never spawned.
            particleClick = Resources.Load<GameObject>("Particle/UI/ClickParticle");
        }

        if (!dontNeedParticle)
        {
            Instantiate(particleClick, this.transform.position, Quaternion.identity);
        }
    }
}
