/*
 * Keeps the player out of an area. On the first overlap it freezes the player for setFreezingTime,
 * moves them to setPosition, plays the expel and freezing effects and deactivates itself, so it
 * acts once.
 */
using UnityEngine;

public class ProtectedArea : MonoBehaviour
{
    [SerializeField] public float setFreezingTime = 3;
    [SerializeField] public Vector3 setPosition = new Vector3(0, -3, 0);
    [SerializeField] public string expelPath = "Particle/Enemy/Boss01/Boss01Expel";
    [SerializeField] public string freezingPath = "Particle/Enemy/Boss01/Boss01Freezing";
    private PlayerControl target;
    private GameObject expelParticle, freezingParticle;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
        expelParticle = Resources.Load<GameObject>(expelPath);
        freezingParticle = Resources.Load<GameObject>(freezingPath);
    }

    void OnTriggerStay2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "Player")
        {
            Instantiate(expelParticle, target.transform.position, Quaternion.identity);
            target.freezingTime = setFreezingTime;
            // After the move the position equals setPosition, so the area switches off here and
            // the freezing effect appears at the collider's new position.
            target.transform.position = setPosition;
            if (target.transform.position == setPosition)
            {
                gameObject.SetActive(false);
                Instantiate(freezingParticle, obj.transform.position, Quaternion.identity);
            }
        }
    }
}
