/*
 * When an Enemy-tagged collider other than one named Minion02(Clone) enters the crystal's trigger,
 * a CrystalPower particle is spawned at the crystal's position.
 */
using UnityEngine;

public class Crystal : MonoBehaviour
{
    GameObject crystalPowerParticle;

    void Start()
    {
        crystalPowerParticle = Resources.Load<GameObject>("Particle/CrystalPower");
    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "Enemy" && obj.name != "Minion02(Clone)")
        {
            Instantiate(crystalPowerParticle, this.transform.position, Quaternion.identity);
        }
    }
}
